// Stand-in for the Unity engine, which these machines lack: only the types and members that src/ calls, doing
// the plain thing Unity does, plus the frame loop (Engine) that the start drives. It draws nothing; what a
// person would see or hear leaves it as one printed line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unity's frame loop: Awake, then Start on new components, Update on live behaviours, then coroutines.
	/// </summary>
	public static class Engine
	{
		internal static List<Component> components = new List<Component>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;
		public static bool quit;

		class Routine
		{
			public IEnumerator it;
			public float until;
			public int frame;
		}

		public static void Press(KeyCode key)
		{
			Input.key = key;
		}

		public static void Touch()
		{
			Input.mouse = true;
		}

		public static void Frame()
		{
			foreach (Component c in components.Where(c => !c.awoken && c.gameObject.activeInHierarchy).ToList())
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			foreach (Component c in components.Where(c => c.awoken && !c.started && Live(c, false)).ToList())
			{
				c.started = true;
				Send(c, "Start");
			}
			foreach (Component c in components.Where(c => c.started && Live(c, true)).ToList())
			{
				Send(c, "Update");
			}
			foreach (Routine r in routines.Where(r => r.frame < frame).ToList())
			{
				if (!Step(r)) routines.Remove(r);
			}
			frame++;
			Input.key = null;
			Input.mouse = false;
		}

		/// <summary>Unloads the scene: every object is destroyed and so compares equal to null.</summary>
		public static void Unload()
		{
			foreach (Component c in components) c.destroyed = c.gameObject.destroyed = true;
			components.Clear();
			routines.Clear();
			quit = false;
		}

		internal static void StartCoroutine(IEnumerator it)
		{
			Routine r = new Routine { it = it };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r)
		{
			if (Time.time < r.until) return true;
			r.frame = frame;
			if (!r.it.MoveNext()) return false;
			// Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes in the next
			// frame's coroutine pass; Unity resumes WaitForEndOfFrame at the end of the same
			// frame.
			r.until = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		static bool Live(Component c, bool update)
		{
			return c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled) && (!update || c is MonoBehaviour);
		}

		static void Send(Component c, string name)
		{
			if (!messages.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(c.GetType(), name)] = m;
			}
			m?.Invoke(c, null);
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// Unity's rule: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a is null || a.destroyed ? null : a, b is null || b.destroyed ? null : b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
		}

		/// <summary>Clones a GameObject with copies of its components.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);
			// Unlike Unity, which copies the whole hierarchy and points the clone's references at
			// the clone, this copies only the object's own components, shallowly: no children, and
			// copied fields still refer to the original's objects.
			foreach (Component c in source.components.Skip(1)) copy.Add(c.Copy());
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes: no OnEnable or OnDisable is sent as in Unity, and a first
			// activation gets Awake at the next Frame rather than at once.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component
		{
			// Unity calls Awake inside AddComponent on an active object; here Awake waits for the
			// next Engine.Frame.
			return (T)Add(Activator.CreateInstance<T>());
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			c.awoken = c.started = false;
			components.Add(c);
			Engine.components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Inactive children are included here, whereas Unity's overload without arguments
			// leaves them out.
			return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	/// <summary>Position, rotation and scale; every parent stays at the origin here, so world and local are one.</summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform mParent;
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent?.children.Remove(this);
				mParent = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void Translate(Vector3 translation)
		{
			// Moves in world space, ignoring rotation; Unity's Translate by default moves along
			// the object's own rotated axes.
			position = position + translation;
		}
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
			return new Coroutine();
		}
	}

	public class Coroutine
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 right => new Vector2(1, 0);

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Unity turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
		}

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			float s = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(degrees * MathF.PI / 360));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// NextDouble stays below 1, so max is never returned, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
	}

	/// <summary>Game time runs 60 frames a second, whatever the machine does.</summary>
	public static class Time
	{
		public static float time => Engine.frame / 60f;
		public static float deltaTime => 1 / 60f;
		public static float smoothDeltaTime => 1 / 60f;
	}

	public enum KeyCode
	{
		Escape, Space
	}

	public static class Input
	{
		internal static KeyCode? key;
		internal static bool mouse;

		public static bool GetKeyDown(KeyCode k) => key == k;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse;
	}

	public static class Application
	{
		public static void Quit()
		{
			Console.WriteLine("application: quit");
			// Only prints and raises Engine.quit for the start's loop; Unity closes the
			// application.
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("application: open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		/// <summary>The art is missing: a blank sprite named after the path stands for it.</summary>
		public static Object Load(string path, Type type)
		{
			return type == typeof(Sprite) ? new Sprite { name = path } : null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 and untouched by SetResolution, which only prints; in Unity both follow
		/// the real display.
		/// </summary>
		public static int width => 1080;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Console.WriteLine($"screen: {width}x{height}" + (fullscreen ? " fullscreen" : ""));
		}
	}

	/// <summary>Kept in memory for as long as the program runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	/// <summary>There is no physics here: a ray hits nothing.</summary>
	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D();
	}

	public struct RaycastHit2D
	{
		public BoxCollider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class BoxCollider2D : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		// An AudioSource plays on being enabled again, as Play On Awake makes it.
		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				bool play = value && !base.enabled;
				base.enabled = value;
				if (play) Play();
			}
		}

		public void Play()
		{
			if (clip != null) Console.WriteLine("music: " + clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	/// <summary>Sign-in and the leaderboard: there is no Play Games here, so scores stay in this program.</summary>
	public static class Social
	{
		static List<string> reported = new List<string>();

		public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reported.Add(board + " " + score);
			Console.WriteLine($"leaderboard {board}: score {score} reported");
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboard shown: " + string.Join(", ", reported));
		}
	}

	/// <summary>The Android side and its plugin: a call is printed, not made.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string method, params object[] args)
		{
			Console.WriteLine($"android: {className}.{method}");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string field)
		{
			return (T)(object)new AndroidJavaObject(className + "." + field);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	class LocalUser : ILocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("play games: signed in");
			callback(true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
