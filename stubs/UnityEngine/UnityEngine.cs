// Stand-in for the Unity engine, which is not on this machine: only the members that the game's
// scripts call, plus the part that Unity runs unseen (Engine below). It writes to standard output
// what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }

		// Finds a component on a hidden object too.
		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		// Calls the message method the most derived class declares, as Unity does, whatever its access.
		internal void Call(string method)
		{
			for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) { m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null); return; }
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Say((value ? "shown " : "hidden ") + name);
			if (value && Engine.loaded) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		// Calls the method on every component that has it, the value converted to its parameter.
		public void SendMessage(string methodName, object value = null)
		{
			var received = false;
			foreach (var c in components.ToArray())
			{
				var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				if (m == null) continue;
				var p = m.GetParameters();
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) }, null);
				received = true;
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		// Finds a hidden object too, so that the start can show one.
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.active && o.tag == tag);
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUIStyle { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool muted;

		public bool mute
		{
			get => muted;
			set { muted = value; Engine.Say("sound " + clip.name + (value ? " muted" : " on")); }
		}

		public void Play() => Engine.Say("sound " + clip.name + " played");
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Say("sound " + clip.name + " played");
	}

	public static class AudioListener
	{
		static bool paused;

		public static bool pause
		{
			get => paused;
			set { paused = value; Engine.Say("AudioListener.pause = " + value); }
		}
	}

	public static class Time
	{
		static float scale = 1;

		public static float timeScale
		{
			get => scale;
			set { if (scale != value) Engine.Say("Time.timeScale = " + value); scale = value; }
		}

		// Each frame of the stand-in lasts 0.02 s of real time.
		public static float deltaTime => 0.02f * scale;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	// Kept in memory for the run; a scene load keeps them.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			Engine.Say("PlayerPrefs " + key + " = " + value);
		}

		public static void DeleteAll() => ints.Clear();
	}

	// Stand-in for the achievements service, a sign-in service: it logs the achievement and answers yes.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Say("achievement " + achievementID + " " + progress + "%");
			callback(true);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;
	}

	// Only translation and scale: the GUI's matrices never rotate.
	public struct Matrix4x4
	{
		internal Vector3 position, scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

		// True when this frame's tap, brought back through the matrix, falls inside the button.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Engine.tap is not Vector3 tap) return false;
			float x = (tap.x - matrix.position.x) / matrix.scale.x, y = (tap.y - matrix.position.y) / matrix.scale.y;
			return x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}

		public static void Label(Rect position, string text, GUIStyle style) => Engine.labels.Add(text);
		public static void DrawTexture(Rect position, Texture image) { }
	}

	// What Unity does unseen; the host (the start, the tests) drives it.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool loaded;
		internal static Vector3? tap;
		// The labels of the last frame, and the scene that the game asked to load.
		public static readonly List<string> labels = new List<string>();
		public static string scene;

		internal static void Say(string what)
		{
			if (loaded) Console.WriteLine(what);
		}

		// A scene is built: the objects made from here on are its own.
		public static void Begin()
		{
			objects.Clear();
			loaded = false;
			scene = null;
		}

		// The built scene is loaded: its active objects wake.
		public static void Load()
		{
			loaded = true;
			foreach (var o in objects.Where(o => o.active).ToArray()) Wake(o);
		}

		internal static void Wake(GameObject o)
		{
			foreach (var c in o.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!c.awoken) { c.awoken = true; c.Call("Awake"); }
				c.Call("OnEnable");
			}
		}

		public static void Tap(float x, float y) => tap = new Vector3(x, y, 0);

		public static void Frame()
		{
			labels.Clear();
			var live = objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (var c in live.Where(c => c.enabled && !c.started)) { c.started = true; c.Call("Start"); }
			foreach (var method in new[] { "Update", "OnGUI" })
				foreach (var c in live.Where(c => c.enabled && c.gameObject.active)) c.Call(method);
			tap = null;
		}
	}
}
