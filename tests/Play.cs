// Runs the player as a phone user would: a fresh save folder, its commands, and what it printed.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected Play()
	{
		Console.SetOut(output);
		Game.Boot(save);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(save, true);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Game.Run(line);
	}

	// What the player printed since the last call.
	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	// Quits, and starts again in the same save folder.
	protected void Restart()
	{
		Run("quit");
		Game.Boot(save);
	}

	// Saves the state that change sets (the opening already seen), starts again and enters the stage.
	protected void Stage(Action change = null)
	{
		DateManager.Story[0] = 1;
		if (change != null) change();
		GameObject.Find("RootManager").GetComponent<DateManager>().DateSaveAll();
		Restart();
		Run("button RootManager ScreenChange 2", "wait 1.2");
	}

	// A tap on the object, with the page buttons bringing it into view first.
	protected void Tap(string name)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		float view = Camera.main.WorldToViewportPoint(at).x;
		if (view < 0 || view > 1) Run("button BtnPage Btn" + (int)Math.Round(at.x / 6.4f), "wait 2");
		Vector3 p = Camera.main.WorldToScreenPoint(at);
		Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
	}

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static int Anim(string name) { return Get<Animator>(name).GetInteger("Ugoki"); }

	protected static float X(string name) { return GameObject.Find(name).transform.position.x; }

	protected static float Y(string name) { return GameObject.Find(name).transform.position.y; }
}
