// Stand-in for the Unity engine (UnityEngine), not a rebuild of it: only the members the scripts call, and what
// a host needs to drive them (Engine: register and load scenes, run a frame, press a key, send a message).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (Alive(obj)) Engine.doomed.Add(obj); }
		/// <summary>
		/// Casts to GameObject, so passing a component throws here; Unity accepts a component and
		/// keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour b) Engine.Wake(b);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the plain name only; Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent
		{
			get { return mParent; }
			set { mParent?.children.Remove(this); mParent = value; value?.children.Add(this); }
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		// Runs to the first yield at once.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines() { foreach (var c in Engine.routines) if (c.owner == this) c.dead = true; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool dead;
		object wait;
		int frame;
		double at;

		internal void Step()
		{
			try
			{
				if (!routine.MoveNext()) { dead = true; return; }
			}
			catch (Exception e) { dead = true; Debug.LogException(e); return; }
			wait = routine.Current;
			frame = Time.frameCount;
			at = Engine.time + ((wait as WaitForSeconds)?.seconds ?? 0);
		}

		internal bool Due(bool endOfFrame)
		{
			if (wait is WaitForEndOfFrame) return endOfFrame;
			return !endOfFrame && frame < Time.frameCount && Engine.time >= at - 1e-6;
		}
	}

	public sealed class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame { }

	public class Collider : Component { }
	public class Collision { public Transform transform; }

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		Material shared, own;
		// Reading gives this renderer its own copy, made once; assigning sets what the next read copies.
		public Material material
		{
			get { return own ?? (own = new Material(shared) { name = shared.name + " (Instance)" }); }
			set { shared = value; own = null; }
		}
	}

	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag and plays no sound, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	/// <summary>
	/// Only these keys exist here; Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { None, C, M, R, S, Escape, LeftArrow, RightArrow }

	public static class Input
	{
		internal static readonly Dictionary<KeyCode, int> pressed = new Dictionary<KeyCode, int>();
		public static bool GetKeyDown(KeyCode key) { return pressed.TryGetValue(key, out var f) && f == Time.frameCount; }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.1 s here; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.1f; } }
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// Fixed at 1920 here; Unity reports the real screen width.
	/// </summary>
	public static class Screen { public static int width { get { return 1920; } } }

	public static class Mathf
	{
		// Halves round to even, as in Unity.
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) { return Engine.prefs.TryGetValue(key, out var v) ? v : defaultValue; }
		/// <summary>
		/// Kept in memory only and cleared by Engine.Reset; Unity saves prefs to disk.
		/// </summary>
		public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { LoadLevel(Engine.scenes.FindIndex(s => s.name == name), name); }
		public static void LoadLevel(int index) { LoadLevel(index, "" + index); }
		static void LoadLevel(int index, string asked)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				Debug.LogError("Level '" + asked + "' couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLoad = index;
		}

		/// <summary>
		/// Only prints the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Opened URL " + url); }
		/// <summary>
		/// Only prints and sets Engine.quit, where Unity closes the player.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { internal Type type; public RequireComponent(Type type) { this.type = type; } }

	/// <summary>
	/// The host's side: scenes in build order, the frame loop, input, prefs and what was destroyed.
	/// </summary>
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
		public static bool quit;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static double time;
		internal static int? pendingLoad;
		static bool loading;
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Reset()
		{
			foreach (var o in objects.ToArray()) Kill(o);
			scenes.Clear(); prefs.Clear(); doomed.Clear(); routines.Clear(); Input.pressed.Clear();
			time = 0; Time.frameCount = 0; pendingLoad = null; quit = false;
			Application.loadedLevel = -1; Application.loadedLevelName = "";
		}

		public static void Press(KeyCode key) { Input.pressed[key] = Time.frameCount + 1; }

		// Calls the named message on every script of the object, private ones too; false when none has it.
		public static bool Send(GameObject target, string message, object value = null)
		{
			bool any = false;
			foreach (var b in target.components.OfType<MonoBehaviour>().ToArray()) any |= Call(b, message, value);
			return any;
		}

		public static void Broadcast(string message, object value = null)
		{
			foreach (var o in objects.ToArray()) if (o.activeInHierarchy) Send(o, message, value);
		}

		static bool Call(MonoBehaviour b, string message, object value = null)
		{
			var m = b.GetType().GetMethod(message, Any);
			if (m == null) return false;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (loading) return;
			if (!b.awake) { b.awake = true; Call(b, "Awake"); }
			Call(b, "OnEnable");
		}

		internal static void Activate(GameObject g)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Activate(t.gameObject);
		}

		static MonoBehaviour[] Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static void Each(string message)
		{
			foreach (var b in Live())
			{
				if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
				if (!b.started) { b.started = true; Call(b, "Start"); }
				if (message != null) Call(b, message);
			}
		}

		/// <summary>
		/// One frame: pending Starts, then what the host brings in (input and physics), Update, coroutines,
		/// LateUpdate, end-of-frame coroutines, the destroyed objects, and last a scene load.
		/// </summary>
		public static void Frame(Action physics = null)
		{
			Time.frameCount++;
			time += Time.deltaTime;
			Each(null);
			physics?.Invoke();
			Each("Update");
			Resume(false);
			Each("LateUpdate");
			Resume(true);
			Flush();
			if (pendingLoad is int index) { pendingLoad = null; Load(index); }
		}

		static void Resume(bool endOfFrame)
		{
			foreach (var c in routines.ToArray())
			{
				if (c.dead) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.dead = true;
				else if (c.Due(endOfFrame)) c.Step();
			}
			routines.RemoveAll(c => c.dead);
		}

		static void Flush()
		{
			while (doomed.Count > 0)
			{
				var o = doomed[0];
				doomed.RemoveAt(0);
				if (o is GameObject g) Kill(g);
				else if (!o.destroyed) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			}
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			foreach (var t in g.transform.children.ToArray()) Kill(t.gameObject);
			g.transform.parent = null;
			objects.Remove(g);
		}

		/// <summary>
		/// Destroys what was not kept, builds the scene, wakes it and tells every object, but not on the first load.
		/// </summary>
		public static void Load(int index)
		{
			bool first = Application.loadedLevel < 0;
			foreach (var o in objects.ToArray()) if (!o.kept && o.transform.parent == null) Kill(o);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			loading = true;
			try { scenes[index].build(); }
			finally { loading = false; }
			foreach (var o in objects.ToArray())
				if (o.activeInHierarchy && !o.destroyed)
					foreach (var b in o.components.OfType<MonoBehaviour>().ToArray()) if (!b.awake) Wake(b);
			Flush();
			Console.WriteLine("Loaded scene " + scenes[index].name);
			if (!first) Broadcast("OnLevelWasLoaded", index);
		}
	}
}
