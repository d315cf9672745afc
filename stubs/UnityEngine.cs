// Stand-in for the Unity engine: a plain scene of GameObjects and components, with a frame loop
// of its own (Engine) that sends the engine's messages. It renders nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			// Only GameObjects are dropped here, at the end of the frame, and a destroyed
			// component stays attached; Unity removes a destroyed component as well.
			Engine.sDestroyed.Add(obj);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.sObjects.Where(go => go.activeSelf).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object {
		internal List<Component> mComponents = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.sObjects.Add(this);
		}

		public void SetActive (bool value) {
			// No OnEnable or OnDisable is sent here, while Unity sends them when an object's
			// active state changes.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.name = name;
			c.gameObject = this;
			mComponents.Add(c);
			// Awake is sent at once here, even on an inactive object; Unity holds it back until
			// the object first becomes active.
			Engine.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : class {
			return mComponents.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name) {
			return Engine.sObjects.Find(go => go.activeSelf && go.name == name);
		}

		public void SendMessage (string methodName, object value) {
			// An inactive object still gets the message here, and a name that no component has is
			// silently ignored; Unity sends no messages to inactive objects and logs an error when
			// nothing receives one.
			foreach (Component c in mComponents.ToArray()) Engine.Send(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Engine.sInvokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}
	}

	/// <summary>
	/// The frame loop that Unity runs inside itself: the example and the tests drive it.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> sObjects = new List<GameObject>();
		internal static List<Object> sDestroyed = new List<Object>();
		internal static List<Tuple<MonoBehaviour, string, float>> sInvokes = new List<Tuple<MonoBehaviour, string, float>>();
		static HashSet<Component> sStarted = new HashSet<Component>();
		static bool sClicked;

		public static IEnumerable<GameObject> objects { get { return sObjects; } }

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.timeSinceLevelLoad = Time.time;
			Time.frameCount++;
			Input.sMouseDown = sClicked;
			sClicked = false;
			foreach (Component c in Live()) if (sStarted.Add(c)) Send(c, "Start");
			foreach (Component c in Live()) Send(c, "Update");
			foreach (var invoke in sInvokes.Where(i => i.Item3 <= Time.time).ToList()) {
				sInvokes.Remove(invoke);
				Send(invoke.Item1, invoke.Item2);
			}
			GUI.labels.Clear();
			foreach (Component c in Live()) Send(c, "OnGUI");
			foreach (Object obj in sDestroyed) sObjects.Remove(obj as GameObject);
			sDestroyed.Clear();
		}

		public static void Click () {
			sClicked = true;
		}

		public static void Quit () {
			foreach (Component c in sObjects.SelectMany(go => go.mComponents).ToList()) Send(c, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static void Clear () {
			sObjects.Clear();
			sDestroyed.Clear();
			sInvokes.Clear();
			sStarted.Clear();
			GUI.labels.Clear();
			Resources.sLoaded.Clear();
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
		}

		static List<Component> Live () {
			return sObjects.Where(go => go.activeSelf).SelectMany(go => go.mComponents).ToList();
		}

		internal static void Send (Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input {
		internal static bool sMouseDown;

		public static bool GetMouseButtonDown (int button) {
			// Only the left button can ever read as down here; Unity reports the other buttons
			// too.
			return button == 0 && sMouseDown;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}

		public static void LogError (object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Screen {
		/// <summary>
		/// The height is fixed here; Unity gives the current screen height in pixels.
		/// </summary>
		public static int height = 1280;
	}

	public static class GUI {
		public static List<string> labels = new List<string>();

		public static void Label (Rect position, string text, GUIStyle style) {
			labels.Add(text);
		}
	}

	public class GUIStyle { }

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public static class Random {
		static System.Random sRandom = new System.Random();

		public static int Range (int min, int max) {
			return sRandom.Next(min, max);
		}
	}

	public class HideInInspector : Attribute { }

	public class Collision2D { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class TextAsset : Object {
		public string text;
	}

	/// <summary>
	/// Assets are the files under the Resources folder beside the running program, named without
	/// their last extension.
	/// </summary>
	public static class Resources {
		internal static Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

		public static Object Load (string path) {
			if (!sLoaded.ContainsKey(path)) {
				string root = Path.Combine(AppContext.BaseDirectory, "Resources");
				string file = Directory.Exists(root) ? Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
					.FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/') == path) : null;
				if (file == null) return null;
				sLoaded[path] = file.EndsWith(".png") ? new Sprite { name = Path.GetFileNameWithoutExtension(file) }
					: new TextAsset { name = path, text = File.ReadAllText(file) };
			}
			return sLoaded[path];
		}

		public static T Load<T> (string path) where T : Object {
			return Load(path) as T;
		}
	}

	/// <summary>
	/// Kept in a file beside the running program; Save writes it.
	/// </summary>
	public static class PlayerPrefs {
		static string sPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> sPrefs = File.Exists(sPath)
			? File.ReadAllLines(sPath).Select(l => l.Split('\t')).ToDictionary(kv => kv[0], kv => kv[1])
			: new Dictionary<string, string>();

		public static int GetInt (string key, int defaultValue = 0) {
			return sPrefs.ContainsKey(key) ? int.Parse(sPrefs[key]) : defaultValue;
		}

		public static void SetInt (string key, int value) {
			sPrefs[key] = value.ToString();
		}

		public static string GetString (string key, string defaultValue = "") {
			return sPrefs.ContainsKey(key) ? sPrefs[key] : defaultValue;
		}

		public static void SetString (string key, string value) {
			sPrefs[key] = value;
		}

		public static void DeleteAll () {
			sPrefs.Clear();
		}

		public static void Save () {
			File.WriteAllLines(sPath, sPrefs.Select(kv => kv.Key + "\t" + kv.Value));
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			Action mListeners;

			public void AddListener (Action call) {
				mListeners += call;
			}

			public void Invoke () {
				if (mListeners != null) mListeners();
			}
		}
	}
}
