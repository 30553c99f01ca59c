// A plain stand-in for the Unity engine, so that the game's scripts build and run without Unity:
// no renderer and no physics. It keeps the loaded level's objects, runs their lifecycle, coroutines,
// sounds and level loads frame by frame, and prints a line for each thing a player would see or hear.
// Engine is the host's side of it: Play/ and the tests register levels, run frames and press keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> printed = new List<string>();
		public static bool quit;
		internal static float realTime, scaledTime;
		internal static int nextLevel = -1;
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static bool building;

		public static void Register(int level, Action build) => levels[level] = build;

		// The key is down in the next frame only.
		public static void Press(KeyCode key) => pressed.Add(key);

		// Destroys every object, kept ones too, and forgets levels, PlayerPrefs, time and keys.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) DestroyNow(o);
			levels.Clear(); printed.Clear(); PlayerPrefs.prefs.Clear(); waiting.Clear(); toDestroy.Clear(); pressed.Clear(); down.Clear();
			quit = false; realTime = scaledTime = 0; nextLevel = -1; Time.timeScale = 1;
		}

		// Destroys every object not kept by DontDestroyOnLoad, then makes what the level holds.
		public static void LoadLevel(int level)
		{
			foreach (GameObject o in objects.Where(o => !kept.Contains(o)).ToList()) DestroyNow(o);
			Print("-- level " + level + " --");
			building = true;
			if (levels.TryGetValue(level, out Action build)) build();
			building = false;
		}

		// One frame: Start where it is due, the action (a click), Update, the coroutines and
		// invokes whose scaled time has come, then the destroys and the level load asked for.
		public static void Frame(Action action = null)
		{
			(down, pressed) = (pressed, new HashSet<KeyCode>());
			realTime += frameTime;
			scaledTime += frameTime * Time.timeScale;
			foreach (MonoBehaviour b in Running().Where(b => !b.started).ToList()) { b.started = true; Call(b, "Start"); }
			action?.Invoke();
			foreach (MonoBehaviour b in Running().Where(b => b.started).ToList()) if (b) Call(b, "Update");
			foreach (var w in waiting.Where(w => w.due <= scaledTime).ToList()) { waiting.Remove(w); if (w.owner) Step(w.owner, w.routine); }
			foreach (GameObject o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (nextLevel >= 0) { int level = nextLevel; nextLevel = -1; LoadLevel(level); }
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++) Frame();
		}

		static IEnumerable<MonoBehaviour> Running() =>
			objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

		internal static void Call(object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
				?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);

		// Runs a coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) waiting.Add((owner, routine, scaledTime + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void DestroyNow(GameObject o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			objects.Remove(o);
			kept.Remove(o);
			foreach (Component c in o.components) { c.destroyed = true; if (c is MonoBehaviour) Call(c, "OnDestroy"); }
		}

		internal static void Print(string line)
		{
			if (building) return;
			printed.Add(line);
			Console.WriteLine(line);
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			Engine.Print(o.name + " gone");
			Engine.toDestroy.Add((GameObject)o);
		}

		public static void DestroyImmediate(Object o) => Engine.DestroyNow((GameObject)o);

		public static void DontDestroyOnLoad(Object o) => Engine.kept.Add((GameObject)o);

		// Copies the object and its components with their field values, and wakes the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in ((GameObject)original).components) copy.Add(c.Copy());
			copy.transform.position = position;
			Engine.Print(copy.name + " at " + position);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.Call(c, "Awake");
			return c;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Print(name + (value ? " shown" : " hidden"));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 position;

		// There is no hierarchy here, so each object is its own root.
		public Transform root => this;

		public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public virtual bool enabled
		{
			get => on;
			set { on = value; Engine.Print(gameObject.name + " " + GetType().Name + (value ? " on" : " off")); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		public void Invoke(string method, float time) => StartCoroutine(Later(method, time));

		IEnumerator Later(string method, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, method);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Sprite : Object { }

	// Plays only while enabled; it plays for its clip's length in real time, which a pause does not hold.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end;

		public bool isPlaying => Engine.realTime < end;

		public override bool enabled { set { base.enabled = value; if (!value) Stop(); } }

		public void Play()
		{
			if (!enabled || !clip) return;
			end = Engine.realTime + clip.length;
			Engine.Print("sound: " + clip.name);
		}

		public void Stop() => end = 0;
	}

	public class Canvas : Behaviour { }

	public class Animation : Behaviour
	{
		public void Stop() { }
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key) => prefs.TryGetValue(key, out object value) && value is T t ? t : default;

		public static int GetInt(string key) => Get<int>(key);
		public static float GetFloat(string key) => Get<float>(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void Save() { }
	}

	public static class Application
	{
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) => Engine.nextLevel = index;

		public static void OpenURL(string url) => Engine.Print("open " + url);

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("quit");
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) => random = new System.Random(seed);

		// The max is left out, as Unity's int Range does.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message.ToString());
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public float alpha = 1;

		// Sets the alpha it fades to; nothing is drawn here.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			this.alpha = alpha;
			Engine.Print(gameObject.name + " fades to " + alpha);
		}
	}

	public class RawImage : Graphic { }

	public class Image : Graphic
	{
		Sprite shown;
		public Sprite sprite { get => shown; set { shown = value; Engine.Print(gameObject.name + ": " + value.name); } }
	}

	public class Text : Graphic
	{
		string shown;
		public string text { get => shown; set { shown = value; Engine.Print(gameObject.name + ": " + value); } }
	}

	public class Scrollbar : Behaviour
	{
		float shown;
		public float size { get => shown; set { shown = value; Engine.Print(gameObject.name + ": " + value); } }
	}
}
