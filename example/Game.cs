// The host's side of a phone: the boot, then the player's commands as touches, button presses,
// keys and the passing of time.
using System;
using System.Globalization;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Each Frame call advances the clock by this step, and Wait counts seconds in such frames.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	// The boot objects run their first frame (the save is loaded) before Title loads.
	public static void Boot(string saveFolder)
	{
		Scenes.Register();
		Player.Boot(saveFolder, Scenes.Boot);
		Player.Frame(FrameTime);
		// Roots that DontDestroyOnLoad marked survive this load, such as RootManager, whose
		// managers mark it in Awake.
		Player.LoadScene("Title");
		Player.Frame(FrameTime);
	}

	public static void Run(string line)
	{
		// Arguments are read by position, so a command with too few words throws out of Run.
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0])
		{
			case "tap":
				touch(TouchPhase.Began, number(a[1]), number(a[2]));
				touch(TouchPhase.Ended, number(a[1]), number(a[2]));
				break;
			case "drag":
				float x1 = number(a[1]), y1 = number(a[2]), x2 = number(a[3]), y2 = number(a[4]);
				touch(TouchPhase.Began, x1, y1);
				// The ten Moved steps fall at even fractions of the path: from 0,0 to 100,0 they
				// land at 10, 20 and on to 100, with one frame each.
				for (int i = 1; i <= 10; i++) touch(TouchPhase.Moved, x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
				touch(TouchPhase.Ended, x2, y2);
				break;
			case "button":
				GameObject go = GameObject.Find(a[1]);
				if (go == null) Console.WriteLine(a[1] + " not found");
				else if (a.Length > 3) go.SendMessage(a[2], int.Parse(a[3]));
				else go.SendMessage(a[2], SendMessageOptions.RequireReceiver);
				Player.Frame(FrameTime);
				break;
			case "key":
				Player.SetKey(Enum.Parse<KeyCode>(a[1]));
				Player.Frame(FrameTime);
				break;
			case "wait":
				Wait(number(a[1]));
				break;
			case "show":
				// The name is the trimmed line after "show ", spaces included; a bare "show" makes
				// Substring throw.
				Show(line.Trim().Substring(5));
				break;
			case "pause":
				Player.Pause(true);
				break;
			case "resume":
				Player.Pause(false);
				break;
			case "quit":
				Player.Quit();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	public static void Wait(float seconds)
	{
		// Seconds round to whole frames: 0.5 gives 30 and 0.005 gives none. Quitting during the
		// wait ends it.
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Player.HasQuit; i--) Player.Frame(FrameTime);
	}

	static float number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void touch(TouchPhase phase, float x, float y)
	{
		Player.SetTouch(phase, new Vector2(x, y));
		Player.Frame(FrameTime);
	}

	// OBJECT or OBJECT/CHILD: its position, active state, the Ugoki of its animators and its
	// script's Get_ugoki().
	static void Show(string name)
	{
		string[] path = name.Split('/', 2);
		GameObject root = GameObject.Find(path[0]);
		// The root must be active, but Transform.Find also reaches inactive children, which show
		// then reports as inactive.
		Transform t = root == null ? null : path.Length == 1 ? root.transform : root.transform.Find(path[1]);
		if (t == null)
		{
			Console.WriteLine(name + " not found");
			return;
		}
		string text = name + " at " + t.position + (t.gameObject.activeSelf ? " active" : " inactive");
		// The empty name means the object's own Animator, printed as Ugoki; missing children are
		// skipped.
		foreach (string part in new[] { "", "CharSprite", "HukidashiSprite", "Huusen", "Sao2", "Kuruma" })
		{
			Transform part1 = part == "" ? t : t.Find(part);
			Animator animator = part1 == null ? null : part1.GetComponent<Animator>();
			if (animator != null) text += " " + (part == "" ? "Ugoki" : part) + "=" + animator.GetInteger("Ugoki");
		}
		MonoBehaviour script = t.GetComponent<MonoBehaviour>();
		// Only the first script component is asked, and only a public Get_ugoki counts.
		System.Reflection.MethodInfo getUgoki = script == null ? null : script.GetType().GetMethod("Get_ugoki");
		if (getUgoki != null) text += " ugoki=" + getUgoki.Invoke(script, null);
		Console.WriteLine(text);
	}
}
