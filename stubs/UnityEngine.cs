/*
 * Stand-in for the Unity engine (UnityEngine, 4.x API): only the members that the game, the example
 * and the tests call. Plain: no physics, no rendering, no sound output. The host drives it through
 * Engine: it registers scene builders, holds keys and touches, runs frames and reads what the GUI drew.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes, input, frames and the screen's lines.</summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static List<string> screen = new List<string>();
		internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		internal static List<(Vector2 at, int age, int frames)> touches = new List<(Vector2, int, int)>();
		internal static int levelToLoad = -1;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Replaces the scene by scene n: its builder creates the objects, then each gets Awake.</summary>
		public static void Load(int n)
		{
			objects.Clear();
			scenes[n]();
			foreach (var go in objects.ToArray())
				foreach (var c in go.components.ToArray()) Call(c, "Awake");
		}

		/// <summary>Takes a prefab template, with its children, out of the scene.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (var child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>A touch at pixel (x, y), y up, held for the next frames.</summary>
		public static void Touch(float x, float y, int frames)
		{
			touches.Add((new Vector2(x, y), 0, frames));
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			var live = new List<MonoBehaviour>();
			foreach (var go in objects)
				if (go.activeInHierarchy)
					foreach (var c in go.components) if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
			foreach (var b in live)
				if (b.enabled && !b.started && !b.dead) { b.started = true; Call(b, "Start"); }
			foreach (var b in live)
				if (b.enabled && b.started && !b.dead) Call(b, "Update");
			// OnGUI runs once for the frame's repaint, after one more run for each key that went down, as
			// Unity sends a key event to it; the screen's lines are those of the last run.
			for (int events = keys.Count(k => !lastKeys.Contains(k)); events >= 0; events--)
			{
				screen.Clear();
				foreach (var b in live)
					if (b.enabled && b.started && !b.dead) Call(b, "OnGUI");
			}
			lastKeys = new HashSet<KeyCode>(keys);
			touches = touches.ConvertAll(t => (t.at, t.age + 1, t.frames - 1));
			touches.RemoveAll(t => t.frames <= 0);
			objects.RemoveAll(go => go.dead);
			if (levelToLoad >= 0) { int n = levelToLoad; levelToLoad = -1; Load(n); }
		}

		internal static MethodInfo Method(Type t, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((t, name), out m))
				methods[(t, name)] = m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		internal static bool Call(Component c, string name, object arg = null)
		{
			var m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null) return false;
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return true;
		}
	}

	public class Object
	{
		string objectName;
		float destroyAt = float.PositiveInfinity;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool dead { get { return Time.time >= destroyAt; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.dead; }

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame's update loop, an object destroyed
		/// with no delay counts as gone at once here: it tests false and tag searches skip it for
		/// the rest of the frame.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { obj.destroyAt = Time.time + t; }

		/// <summary>Copies the original's whole hierarchy; references inside it point at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var root = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							// Every field not marked NonSerialized is copied, private ones
							// included, unlike Unity, which copies only serialized fields and
							// leaves other private fields at their defaults.
							if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
							var v = f.GetValue(pair.Key);
							Object copy;
							f.SetValue(pair.Value, v is Object && map.TryGetValue((Object)v, out copy) ? copy : v);
						}
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (var o in new List<Object>(map.Values))
				if (o is MonoBehaviour) Engine.Call((Component)o, "Awake");
			return map[original];
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { tag = from.tag, active = from.active };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			foreach (var c in from.components)
				if (!(c is Transform)) map[c] = to.AddComponent(c.GetType());
			foreach (var child in from.transform.children) Copy(child.gameObject, to.transform, map);
			return to;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal override bool dead { get { return base.dead || (transform.parent != null && transform.parent.gameObject.dead); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		/// <summary>Calls the method on every MonoBehaviour of this object, disabled ones included.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (dead) return;
			bool received = false;
			foreach (var c in components.ToArray()) received |= Engine.Call(c, methodName, value);
			// A message that nobody receives throws here, where Unity, with its default options,
			// logs an error and goes on.
			if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) { return Engine.objects.Find(go => go.activeInHierarchy && !go.dead && go.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(go => go.activeInHierarchy && !go.dead && go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(go => go.activeInHierarchy && !go.dead && go.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool dead { get { return base.dead || owner.dead; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { [NonSerialized] internal bool started; }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		[NonSerialized] bool own;
		/// <summary>Like Unity, the first read gives this renderer a copy of its own.</summary>
		public Material material
		{
			get { if (!own && shared != null) { shared = new Material(shared); own = true; } return shared; }
			set { shared = value; own = true; }
		}
	}

	public class Collider : Component { public bool enabled = true; }
	public class Light : Behaviour { public Color color = Color.white; }
	public class GUITexture : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays and nothing ends: isPlaying stays true until Stop, where in Unity it
		/// turns false when a clip that does not loop runs out.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Default, Loop, ClampForever }
	public enum PlayMode { StopAll }

	public class AnimationState { public int layer; public float speed = 1; public WrapMode wrapMode; }

	public class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> states;
		public string playing;

		public AnimationState this[string clip]
		{
			get
			{
				if (states == null) states = new Dictionary<string, AnimationState>();
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public void CrossFade(string clip) { playing = clip; }
		/// <summary>
		/// Only the last clip asked for counts as playing, and it never ends on its own, whatever
		/// its wrap mode, unlike Unity, where a clip that plays once stops at its end.
		/// </summary>
		public bool Play(string clip, PlayMode mode) { playing = clip; return true; }
		public bool IsPlaying(string clip) { return playing == clip; }
		public void Stop() { playing = null; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { var go = GameObject.FindWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }

		/// <summary>World x and y around the camera to pixels, a hundred units over the screen's height.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			// No projection: the camera's rotation and field of view are ignored and each world
			// unit is a fixed Screen.height / 100 pixels, 3.2 at the default 320, unlike Unity's
			// camera.
			float scale = Screen.height / 100f;
			var c = transform.position;
			return new Vector3(Screen.width / 2 + (p.x - c.x) * scale, Screen.height / 2 + (p.y - c.y) * scale, p.z - c.z);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		/// <summary>Degrees; applied about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			Func<float, double> half = a => a * Math.PI / 360;
			var qx = new Quaternion((float)Math.Sin(half(x)), 0, 0, (float)Math.Cos(half(x)));
			var qy = new Quaternion(0, (float)Math.Sin(half(y)), 0, (float)Math.Cos(half(y)));
			var qz = new Quaternion(0, 0, (float)Math.Sin(half(z)), (float)Math.Cos(half(z)));
			return qy * qx * qz;
		}

		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		/// <summary>A critically damped spring toward the target, stepped by Time.deltaTime.</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unity's version also caps the speed and stops at the target instead of overshooting;
			// this one does neither.
			float omega = 2f / smoothTime, x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random
	{
		/// <summary>
		/// A fixed seed makes every run draw the same numbers, unlike Unity, whose seed differs
		/// from run to run unless it is set.
		/// </summary>
		static System.Random generator = new System.Random(0);
		public static int seed { set { generator = new System.Random(value); } }
		/// <summary>max excluded.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * generator.Next((1 << 24) + 1) / (float)(1 << 24); }
	}

	public enum KeyCode { Space, B, M, N, R, LeftArrow, RightArrow, LeftAlt }
	public enum TouchPhase { Began, Stationary }

	public struct Touch { public TouchPhase phase; public Vector2 position; }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount { get { return Engine.touches.Count; } }

		public static Touch GetTouch(int i)
		{
			var t = Engine.touches[i];
			return new Touch { position = t.at, phase = t.age == 0 ? TouchPhase.Began : TouchPhase.Stationary };
		}

		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !Engine.lastKeys.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly a thirtieth of a second here, where Unity measures the real
		/// time between frames.
		/// </summary>
		public static float deltaTime = 1 / 30f;
		public static float time;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
	}

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); public int fontSize; }
	public class GUISkin { public Font font; public GUIStyle label = new GUIStyle(); }

	/// <summary>Each call adds one line of what the screen shows to Engine.screen.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static void DrawTexture(Rect r, Texture image) { Engine.screen.Add((image ? image.name : "(none)") + " " + r.width + "x" + r.height); }
		public static void DrawTextureWithTexCoords(Rect r, Texture image, Rect texCoords) { DrawTexture(r, image); }
		public static void Label(Rect r, Texture image) { DrawTexture(r, image); }
		public static void Label(Rect r, string text) { Engine.screen.Add(text); }
		public static void Box(Rect r, string text, GUIStyle style) { Engine.screen.Add(text); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process; Unity keeps PlayerPrefs on disk between
		/// runs.
		/// </summary>
		static Dictionary<string, float> floats = new Dictionary<string, float>();
		public static float GetFloat(string key) { float v; return floats.TryGetValue(key, out v) ? v : 0; }
		public static void SetFloat(string key, float value) { floats[key] = value; }
	}

	public static class Application
	{
		/// <summary>Scene n replaces this one at the end of the frame.</summary>
		public static void LoadLevel(int n) { Engine.levelToLoad = n; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
