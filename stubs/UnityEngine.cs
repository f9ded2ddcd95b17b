// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the types and members that the
// scripts of src/ call, written from those calls, doing the engine's work in the plainest way.
// Left out: rendering, sound output (the AudioSource prints what it plays), animation clips (Animator.Play
// records the state), the editor, scene files and serialization (the example builds the scenes in code;
// Instantiate copies the public and [SerializeField] fields), and every 3D rotation: this is a 2D game,
// only rotations about z are modelled. Physics 2D is in UnityEngine.Physics2D.cs.
// Engine (at the bottom) is the stand-in's own driver, used by the example and the tests: it runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every GameObject and component in Engine's lists from the moment it is made, and
	/// Engine.Frame advances them in fixed 0.02 s steps: pending Start calls, FixedUpdate,
	/// Physics2D.Step, Update, coroutines, timed destroys, then any scene load that
	/// SceneManager.LoadScene queued. A destroyed object compares equal to null, as in Unity.
	/// Instantiate rebuilds a hierarchy and points copied references at the clones. Objects made
	/// while a scene builder runs get Awake only after the builder returns.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object u ? this == u : o is null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, where Unity adds the type in parentheses after it.
		/// </summary>
		public override string ToString() { return name; }

		// Copies a GameObject with its children and components; fields that point into the copied hierarchy point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localAngle = rotation.z;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			Engine.AwakeTree(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag };
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localScale = source.transform.localScale;
			foreach (var comp in source.components)
			{
				if (comp is Transform) continue;
				var copy = (Component)Activator.CreateInstance(comp.GetType(), true);
				go.Attach(copy);
				map[comp] = copy;
			}
			foreach (var child in source.transform.children)
			{
				var childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParent(go.transform, false);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localAngle = child.localAngle;
				childCopy.transform.localScale = child.localScale;
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o is not null && map.TryGetValue(o, out var m) ? m : o;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			// Values that are neither Unity objects nor arrays, such as a List or an instance of a
			// serializable class, stay shared between original and copy, where Unity's Instantiate
			// gives the copy its own.
			return value;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		/// <summary>
		/// Unity calls OnDestroy on the scripts of what it destroys; this stub sends no message
		/// when it later erases the object.
		/// </summary>
		public static void Destroy(Object obj, float t) { if (obj is not null) Engine.destroys.Add((obj, Time.frameTime + t)); }

		public static Object[] FindObjectsOfType(Type type)
		{
			// Only the exact type matches here; Unity also returns components of types derived
			// from it.
			var found = Engine.components.Where(c => !c.destroyed && c.GetType() == type && c.gameObject.inScene && c.gameObject.activeInHierarchy).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal bool prefab;
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] readonly Transform transformComponent;

		public GameObject(string name)
		{
			this.name = name;
			transformComponent = new Transform();
			Attach(transformComponent);
			Engine.objects.Add(this);
		}

		// A prefab: a GameObject outside the scene, whose scripts get no messages until Instantiate copies it in.
		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		public Transform transform { get { return transformComponent; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && (transform.parent is null ? !prefab : transform.parent.gameObject.inScene); } }

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			Engine.components.Add(c);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Only Awake, and only for scripts not yet awoken; unlike Unity, no OnEnable or
			// OnDisable is sent when an object is activated or deactivated.
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }

		// Calls the method of that name on each script of this object; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed) Engine.Call(mb, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only; Unity also takes a path with '/' separators to look
			// under a parent.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.inScene && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.inScene && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		[NonSerialized] internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal Coroutine waitFor;
		internal bool done;
	}

	// The frame is fixed: one physics step and one Update, 0.02 s of game time.
	public static class Time
	{
		internal static int frameCount;
		internal static float frameTime { get { return frameCount * deltaTime; } }
		/// <summary>
		/// Fixed at 0.02 in Update as well as FixedUpdate, where Unity's Update gets the real time
		/// since the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return frameTime; } }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same numbers unless Engine.Seed sets another seed;
		/// Unity seeds differently on each run.
		/// </summary>
		internal static System.Random generator = new System.Random(1);
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// Never reaches max, where Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float f) { return new Vector2(a.x * f, a.y * f); }
		public static Vector2 operator /(Vector2 a, float f) { return new Vector2(a.x / f, a.y / f); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Angle(Vector3 a, Vector3 b)
		{
			float d = Mathf.Clamp(Dot(a.normalized, b.normalized), -1f, 1f);
			return (float)(Math.Acos(d) * 180.0 / Math.PI);
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator *(float f, Vector3 a) { return a * f; }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Only the rotation about z.
	public struct Quaternion
	{
		/// <summary>
		/// Holds the z angle in degrees, not the quaternion's z component as in Unity.
		/// </summary>
		internal float z;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// Place, z angle and scale, local to the parent.
	public class Transform : Component
	{
		internal Vector3 localPos;
		internal float localAngle;
		internal Vector3 scale = Vector3.one;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		static Vector3 Rotate(float degrees, Vector3 v)
		{
			double r = degrees * Math.PI / 180.0, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
		static float Normalize(float a) { a %= 360f; return a < 0f ? a + 360f : a; }

		internal float worldAngle { get { return localAngle + (parentTransform is null ? 0f : parentTransform.worldAngle); } }
		internal Vector3 lossyScale
		{
			get
			{
				if (parentTransform is null) return scale;
				var p = parentTransform.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return new Vector3(0f, 0f, Normalize(localAngle)); } set { localAngle = value.z; } }
		public Vector3 eulerAngles
		{
			get { return new Vector3(0f, 0f, Normalize(worldAngle)); }
			set { localAngle = value.z - (parentTransform is null ? 0f : parentTransform.worldAngle); }
		}
		public Quaternion rotation { get { return new Quaternion { z = worldAngle }; } }
		public Vector3 position
		{
			get { return parentTransform is null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Vector3 up { get { return Rotate(worldAngle, Vector3.up); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Looks only at direct children by name; Unity also follows a path of names.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(t => !t.destroyed && t.name == childName); }

		// Setting the parent keeps the world place, angle and scale.
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		internal void SetParent(Transform newParent, bool keepWorld)
		{
			var worldPosition = position;
			float angle = worldAngle;
			var worldScale = lossyScale;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (!keepWorld) return;
			position = worldPosition;
			eulerAngles = new Vector3(0f, 0f, angle);
			var p = newParent is null ? Vector3.one : newParent.lossyScale;
			scale = new Vector3(Divide(worldScale.x, p.x), Divide(worldScale.y, p.y), Divide(worldScale.z, p.z));
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			var local = localPos + Rotate(localAngle, new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z));
			return parentTransform is null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			var local = Rotate(-localAngle, (parentTransform is null ? point : parentTransform.InverseTransformPoint(point)) - localPos);
			return new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
		}

		public Vector3 InverseTransformDirection(Vector3 direction) { return Rotate(-worldAngle, direction); }
		public void Translate(Vector3 translation) { position = position + Rotate(worldAngle, translation); }
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main
		{
			get { var go = Engine.objects.FirstOrDefault(g => g.tag == "MainCamera" && g.inScene && g.activeInHierarchy); return go?.GetComponent<Camera>(); }
		}
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	// Records the state it is asked to play; no clip is played.
	public sealed class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	// The speaker: prints what it plays.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		[NonSerialized] bool playing;
		/// <summary>
		/// Stays true after Play until Pause or Stop, where Unity's turns false once a non-looping
		/// clip ends.
		/// </summary>
		public bool isPlaying { get { return playing; } }
		public void PlayOneShot(AudioClip sound) { Console.WriteLine("sound: " + sound?.name); }
		public void Play() { playing = true; Console.WriteLine("music: " + clip?.name); }
		public void Pause() { playing = false; Console.WriteLine("music paused"); }
		public void Stop() { playing = false; Console.WriteLine("music stopped"); }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode pressed, down;
		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1080; Unity reports the screen's real width.
		/// </summary>
		public static int width { get { return 1080; } }
	}

	// Kept in a file of Application.persistentDataPath, so that they last from one run to the next.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
			return values;
		}

		static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value)); }

		public static int GetInt(string key) { return Values().TryGetValue(key, out var v) ? v : 0; }
		public static void SetInt(string key, int value) { Values()[key] = value; Save(); }
		public static void DeleteAll() { Values().Clear(); Save(); }
		internal static void Reload() { values = null; }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		// STACKBUDDIES_DATA points it elsewhere (the tests do).
		public static string persistentDataPath
		{
			get
			{
				var dir = Environment.GetEnvironmentVariable("STACKBUDDIES_DATA");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "persistentData");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		/// <summary>
		/// Always Android, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// Prints the address instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

		// There is no renderer: a blank 1x1 PNG of that name.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
		}
	}

	// The stand-in's own driver (not a Unity API): scenes, frames, messages, coroutines, the back key.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		internal static string pendingScene;
		public static string sceneName;

		public static void AddScene(string name, Action builder) { scenes[name] = builder; }

		// Destroys every object and builds the named scene; then Awake, in the order made.
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (var go in objects.ToList()) Erase(go);
			objects.Clear();
			components.Clear();
			destroys.Clear();
			coroutines.Clear();
			sceneName = name;
			Console.WriteLine("scene: " + name);
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (var c in components.ToList()) Awake(c);
		}

		public static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.inScene && !g.destroyed).ToList(); }

		public static void PressKey(KeyCode key) { Input.pressed = key; }
		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (var mb in Live()) Call(mb, "OnApplicationPause", paused);
		}

		// One frame: the physics step (FixedUpdate, then the physics), Update, the coroutines, the destroys, a scene load.
		public static void Frame()
		{
			Time.frameCount++;
			Input.down = Input.pressed;
			Input.pressed = KeyCode.None;
			Starts();
			foreach (var mb in Live()) if (mb.enabled && mb.started) Call(mb, "FixedUpdate", null);
			Physics2D.Step();
			Starts();
			foreach (var mb in Live()) if (mb.enabled && mb.started) Call(mb, "Update", null);
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				if (!Alive(c.owner)) c.done = true;
				else if (c.waitFor != null ? c.waitFor.done : Time.frameTime >= c.resumeAt - 1e-4f) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var d in destroys.ToList())
				if (d.at <= Time.frameTime + 1e-4f) { destroys.Remove(d); Erase(d.obj); }
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			Input.down = KeyCode.None;
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.inScene && mb.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Live() { return components.OfType<MonoBehaviour>().Where(Alive).ToList(); }

		static void Starts()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (var mb in Live())
					if (mb.awoken && !mb.started && mb.enabled) { mb.started = true; again = true; Call(mb, "Start", null); }
			}
		}

		internal static void Awake(Component c)
		{
			if (building || c.awoken || !(c is MonoBehaviour mb) || !Alive(mb)) return;
			c.awoken = true;
			Call(mb, "Awake", null);
		}

		internal static void AwakeTree(GameObject go)
		{
			foreach (var c in go.components.ToList()) Awake(c);
			foreach (var child in go.transform.children.ToList()) AwakeTree(child.gameObject);
		}

		static void Erase(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) Erase(child.gameObject);
				foreach (var c in go.components) c.destroyed = true;
				go.transform.parentTransform?.children.Remove(go.transform);
			}
			else if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
		}

		// Calls a message whatever its access; an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour mb, string name, object argument)
		{
			var key = (mb.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
			{
				for (var t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				var parameters = method.GetParameters();
				object[] args = parameters.Length == 0 ? null
					: new[] { argument is IConvertible && parameters[0].ParameterType.IsPrimitive ? Convert.ChangeType(argument, parameters[0].ParameterType) : argument };
				if (method.Invoke(mb, args) is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Console.Error.WriteLine(mb.GetType().Name + "." + name + ": " + e.InnerException); }
		}

		// Runs to the first yield at once.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			// Unity logs an error when a coroutine is started on an inactive object; here it is
			// silently marked done and never runs.
			if (!Alive(owner)) { c.done = true; return c; }
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Console.Error.WriteLine(c.owner.GetType().Name + " coroutine: " + e); c.done = true; return; }
			c.waitFor = c.routine.Current as Coroutine;
			c.resumeAt = Time.frameTime + (c.routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// At the end of the frame.
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}
