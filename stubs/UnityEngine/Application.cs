// Stand-in for the Unity engine (not Unity's code): the application, its save file, its assets
// and its input, as the phone build sees them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever machine runs it; Unity reports the real platform.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage
		{
			// Only English or Japanese here, with any non-Japanese UI culture read as English;
			// Unity reports many more languages.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		public static string persistentDataPath { get; internal set; }

		public static void Quit() { Player.quitAsked = true; }

		// The renderer stand-in draws nothing: the screenshot is a blank placeholder file.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
		}

		public static void LoadLevel(string name) { Player.sceneAsked = name; }
	}

	// Kept in a file in persistentDataPath by Save, and read back at the next start.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store = new Store();

		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
		}

		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(store)); }

		static void clear(string key)
		{
			store.Ints.Remove(key);
			store.Floats.Remove(key);
			store.Strings.Remove(key);
		}

		public static int GetInt(string key) { return store.Ints.TryGetValue(key, out int v) ? v : 0; }
		public static float GetFloat(string key) { return store.Floats.TryGetValue(key, out float v) ? v : 0f; }
		public static string GetString(string key) { return store.Strings.TryGetValue(key, out string v) ? v : ""; }

		public static void SetInt(string key, int value) { clear(key); store.Ints[key] = value; }
		public static void SetFloat(string key, float value) { clear(key); store.Floats[key] = value; }
		public static void SetString(string key, string value) { clear(key); store.Strings[key] = value; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Player.resources.TryGetValue(path, out Object asset) ? asset : null; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>
	/// Escape is the only key here, unlike Unity's full KeyCode set.
	/// </summary>
	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// On a phone the mouse is the first touch.
	public static class Input
	{
		internal static Touch? touch;
		internal static KeyCode? key;
		static Vector3 lastPosition;

		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch.Value; }
		public static bool GetKeyDown(KeyCode key) { return Input.key == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touch.HasValue && touch.Value.phase == TouchPhase.Began; }

		public static Vector3 mousePosition
		{
			get
			{
				if (touch.HasValue) lastPosition = touch.Value.position;
				return lastPosition;
			}
		}
	}
}
