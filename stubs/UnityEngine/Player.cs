// Stand-in for the Unity engine's host (invented here, not Unity's API): it keeps the scene's
// objects and assets, builds scenes, runs frames in Unity's order, and feeds touches, keys, pause
// and quit. Unity itself is not rebuilt; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
			public int frame;
			public bool endOfFrame;
		}

		// The scene builders by name, as Unity's build settings list its scenes.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static double clock;
		static int frame;
		internal static string sceneAsked;
		internal static bool quitAsked;

		public static bool HasQuit { get; private set; }

		// The name of the scene loaded last.
		public static string Scene { get; private set; }

		// Starts anew: every object, asset and timer of an earlier start is gone, the save is read
		// from dataPath, and the boot objects are built.
		public static void Boot(string dataPath, Action boot)
		{
			foreach (GameObject go in objects.ToArray()) kill(go);
			resources.Clear();
			doomed.Clear();
			invokes.Clear();
			routines.Clear();
			sceneAsked = Scene = null;
			quitAsked = HasQuit = false;
			clock = 0;
			frame = 0;
			Time.time = Time.deltaTime = 0f;
			Input.touch = null;
			Input.key = null;
			AudioListener.volume = 1f;
			Application.persistentDataPath = dataPath;
			Directory.CreateDirectory(dataPath);
			PlayerPrefs.Load();
			Build(boot);
		}

		// A GameObject added here is a prefab: out of the scene, only its clones are in it.
		public static void AddResource(string path, Object asset)
		{
			if (asset is GameObject go) unlist(go);
			resources[path] = asset;
		}

		static void unlist(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) unlist(child.gameObject);
		}

		// Every root object not kept by DontDestroyOnLoad goes, then the scene's builder runs.
		public static void LoadScene(string name)
		{
			if (!Scenes.TryGetValue(name, out Action builder))
			{
				Debug.Log("Scene " + name + " is not in the build");
				return;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.kept) kill(go);
			}
			Scene = name;
			Build(builder);
		}

		// All the builder's objects exist before any Awake runs.
		public static void Build(Action builder)
		{
			building = true;
			try { builder(); }
			finally { building = false; }
			awakeAll();
		}

		public static void SetTouch(TouchPhase phase, Vector2 position) { Input.touch = new Touch { phase = phase, position = position }; }

		public static void SetKey(KeyCode key) { Input.key = key; }

		public static void Pause(bool paused) { broadcast("OnApplicationPause", paused); }

		public static void Quit()
		{
			broadcast("OnApplicationQuit");
			HasQuit = true;
		}

		// One frame in Unity's order; this frame's touch and key are cleared at its end.
		public static void Frame(float deltaTime)
		{
			frame++;
			clock += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)clock;
			awakeAll();
			foreach (MonoBehaviour b in behaviours())
			{
				if (!b.started && usable(b))
				{
					b.started = true;
					call(b, "Start");
				}
			}
			each("Update");
			foreach (Invocation i in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed) call(i.owner, i.method);
			}
			runRoutines(false);
			each("LateUpdate");
			render();
			runRoutines(true);
			// Objects destroyed during the frame go only here, after rendering and after the
			// end-of-frame coroutines. Unity removes them before rendering.
			foreach (Object o in doomed.ToArray()) destroyNow(o);
			doomed.Clear();
			if (sceneAsked != null)
			{
				string scene = sceneAsked;
				sceneAsked = null;
				LoadScene(scene);
			}
			Input.touch = null;
			Input.key = null;
			if (quitAsked && !HasQuit) Quit();
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.activeInHierarchy) yield return go;
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		// A component added outside a builder wakes at once, as in Unity.
		internal static void AwakeNew(GameObject go)
		{
			// awakeAll wakes every live script not yet woken, not just the new component, so one
			// AddComponent can wake scripts elsewhere too. Unity wakes only the added one.
			if (!building && objects.Contains(go)) awakeAll();
		}

		static void awakeAll()
		{
			foreach (MonoBehaviour b in Live().SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray()))
			{
				if (b.awoken || b.destroyed) continue;
				b.awoken = true;
				call(b, "Awake");
			}
		}

		static List<MonoBehaviour> behaviours()
		{
			return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
		}

		static bool usable(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		static void each(string message)
		{
			foreach (MonoBehaviour b in behaviours())
			{
				if (b.started && usable(b)) call(b, message);
			}
		}

		static void broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours())
			{
				if (!b.destroyed) call(b, message, args);
			}
		}

		// OnWillRenderObject for each renderer inside a camera's view, with Camera.current set.
		static void render()
		{
			foreach (Camera cam in Live().Select(go => go.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToList())
			{
				Camera.current = cam;
				foreach (GameObject go in Live())
				{
					Renderer r = go.GetComponent<Renderer>();
					if (r == null || !r.enabled || !cam.Sees(r.bounds)) continue;
					foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
					{
						if (b.started && usable(b)) call(b, "OnWillRenderObject");
					}
				}
			}
			Camera.current = null;
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		static bool call(MonoBehaviour b, string name, params object[] args)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name, args.Length), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				}
				methods[(type, name, args.Length)] = method;
			}
			if (method == null) return false;
			try { method.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
			return true;
		}

		internal static bool Send(GameObject go, string name, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.destroyed) received |= call(b, name, args);
			}
			return received;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = clock + delay });
		}

		// Runs at once up to its first yield, as in Unity.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			step(r);
		}

		static void step(Routine r)
		{
			bool more;
			try { more = r.steps.MoveNext(); }
			catch (Exception e)
			{
				Debug.Log(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			object wait = r.steps.Current;
			r.frame = frame;
			r.endOfFrame = wait is WaitForEndOfFrame;
			r.wake = wait is WaitForSeconds w ? clock + w.seconds : 0;
		}

		static void runRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.endOfFrame == endOfFrame && (endOfFrame || (r.frame < frame && r.wake <= clock + 1e-6))) step(r);
			}
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position)
		{
			GameObject go = clone(original, null);
			go.name = original.name + "(Clone)";
			go.transform.position = position;
			AwakeNew(go);
			return go;
		}

		static GameObject clone(GameObject source, Transform parent)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// Copy duplicates every field, private ones included, and leaves references
				// pointing into the prefab. Unity copies serialized fields and redirects
				// references inside the prefab to the clone.
				Component copy = (Component)c.Copy();
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				go.Attach(copy);
			}
			foreach (Transform child in source.transform.children) clone(child.gameObject, go.transform);
			return go;
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null) doomed.Add(obj);
		}

		static void destroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				kill(go);
			}
			else if (obj is Component c)
			{
				// A Transform is removed here like any other component; Unity refuses to destroy a
				// Transform.
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void kill(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) kill(child.gameObject);
			// Destruction here sends no OnDisable or OnDestroy; Unity calls OnDestroy on the
			// scripts of a destroyed object.
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}
	}
}
