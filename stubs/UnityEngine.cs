// Stand-in for the Unity engine: the parts of UnityEngine that src/ calls, and Engine, through which
// a host (example/) loads the scenes it builds, runs frames and delivers physics messages. There is
// no renderer, physics or sound: a frame is one fixed step of 0.02 s of scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Engine
	{
		public class Routine { public MonoBehaviour owner; public IEnumerator it; public long frame; public double until; public bool end; }

		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> components = new List<Component> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static List<(GameObject target, Collider col)> inside = new List<(GameObject, Collider)> ();
		static (string name, Action build)[] scenes;
		public static string scene;
		internal static long frame;
		internal static double time;
		internal static int pending = -1;

		/// <summary>
		/// Starts the player as a fresh process would, with the scenes in build order, at scene 0.
		/// </summary>
		public static void Boot (params (string name, Action build)[] buildOrder)
		{
			foreach (var t in typeof (Engine).Assembly.GetTypes ().Where (t => t.IsSubclassOf (typeof (MonoBehaviour))))
				foreach (var f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where (f => !f.IsLiteral && !f.IsInitOnly))
					f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
			scenes = buildOrder;
			Time.timeScale = 1;
			AudioListener.pause = false;
			RenderSettings.skybox = null;
			AdNetworks.ready.Clear ();
			AdNetworks.banners.Clear ();
			Social.localUser = new Social.LocalUser ();
			pending = 0;
			Settle ();
		}

		internal static int Index (string name) { return Array.FindIndex (scenes, s => s.name == name); }

		/// <summary>
		/// Carries out a queued Application.LoadLevel: the old scene's objects go, the new scene's are
		/// made, and the active scripts get Awake and Start before any press or frame reaches them.
		/// </summary>
		public static void Settle ()
		{
			while (pending >= 0) {
				var index = pending;
				pending = -1;
				objects.Clear ();
				components.Clear ();
				routines.Clear ();
				invokes.Clear ();
				inside.Clear ();
				scene = scenes[index].name;
				Debug.Log ("Loaded scene " + index + " " + scene);
				scenes[index].build ();
				Wake ();
				foreach (var m in components.OfType<MonoBehaviour> ().ToList ())
					Begin (m);
			}
		}

		static bool Begin (MonoBehaviour m)
		{
			if (!m.enabled || !m.gameObject.activeInHierarchy)
				return false;
			if (!m.started) {
				m.started = true;
				Call (m, "Start");
			}
			return true;
		}

		static void Wake ()
		{
			foreach (var m in components.OfType<MonoBehaviour> ().Where (m => !m.awoken && m.gameObject.activeInHierarchy).ToList ()) {
				m.awoken = true;
				Call (m, "Awake");
			}
		}

		public static void Frame ()
		{
			frame++;
			time += Time.deltaTime;
			Wake ();
			if (Time.timeScale > 0)
				foreach (var (target, col) in inside.ToList ())
					Send (target, "OnTriggerStay", col);
			foreach (var m in components.OfType<MonoBehaviour> ().ToList ())
				if (Begin (m))
					Call (m, "Update");
			Resume (false);
			foreach (var i in invokes.ToList ())
				if (time >= i.due - 1e-6 && invokes.Remove (i))
					Call (i.owner, i.method);
			Resume (true);
			Settle ();
		}

		static void Resume (bool end)
		{
			foreach (var r in routines.ToList ())
				if (r.end == end && r.frame < frame && time >= r.until - 1e-6 && routines.Remove (r))
					Step (r);
		}

		internal static void Step (Routine r)
		{
			if (!r.it.MoveNext () || !r.owner.gameObject.activeInHierarchy)
				return;
			r.frame = frame;
			r.end = r.it.Current is WaitForEndOfFrame;
			// Any other yielded value, a nested IEnumerator included, waits just one frame here,
			// where Unity would wait for the nested coroutine to finish.
			r.until = time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add (r);
		}

		static void Call (MonoBehaviour m, string method, params object[] args)
		{
			// A Start written as an IEnumerator is only invoked here, so its body never runs,
			// where Unity would run it as a coroutine.
			m.GetType ().GetMethod (method, Any)?.Invoke (m, args);
		}

		/// <summary>
		/// Sends a physics message by name to the scripts of an active object, with the other collider
		/// where the method takes it.
		/// </summary>
		static void Send (GameObject target, string message, Collider col)
		{
			if (!target.activeInHierarchy)
				return;
			foreach (var m in target.GetComponents<MonoBehaviour> ()) {
				var method = m.GetType ().GetMethod (message, Any);
				method?.Invoke (m, method.GetParameters ().Length == 0 ? null : new object[] { col });
			}
		}

		/// <summary>
		/// A collider tagged tag comes into target's trigger; target gets OnTriggerStay on each step
		/// until Exit.
		/// </summary>
		public static void Enter (GameObject target, string tag)
		{
			var other = new GameObject (tag) { tag = tag };
			objects.Remove (other);
			var col = other.AddComponent<Collider> ();
			components.Remove (col);
			inside.Add ((target, col));
			Send (target, "OnTriggerEnter", col);
		}

		public static void Exit (GameObject target, string tag)
		{
			var i = inside.FindIndex (p => p.target == target && p.col.tag == tag);
			if (i < 0)
				return;
			var col = inside[i].col;
			inside.RemoveAt (i);
			Send (target, "OnTriggerExit", col);
		}

		public static void Hit (GameObject target)
		{
			// The message carries null where Unity passes a Collision describing the contact.
			Send (target, "OnCollisionEnter", null);
		}
	}

	public class SerializeField : Attribute { }

	public class DefaultExecutionOrder : Attribute
	{
		public readonly int order;
		public DefaultExecutionOrder (int order) { this.order = order; }
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Destroys a game object with its children; detached children stay.
		/// </summary>
		public static void Destroy (Object obj)
		{
			var go = obj as GameObject;
			if (go == null)
				return;
			foreach (var child in go.transform.children.ToList ())
				Destroy (child.gameObject);
			go.dead = true;
			Engine.objects.Remove (go);
			Engine.components.RemoveAll (c => c.gameObject == go);
			Engine.routines.RemoveAll (r => r.owner.gameObject == go);
			Engine.invokes.RemoveAll (i => i.owner.gameObject == go);
		}

		public static void DestroyObject (Object obj) { Destroy (obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool self = true, dead;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy {
			get { return self && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating stops the coroutines of every script that is now inactive.
		/// </summary>
		public void SetActive (bool value)
		{
			// No OnEnable or OnDisable is sent here. A newly active script only gets Awake at the
			// next frame or scene load, while Unity calls it during SetActive.
			self = value;
			if (!value)
				Engine.routines.RemoveAll (r => !r.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			// Kept in the order scripts are called: by DefaultExecutionOrder, then as they were added.
			var order = Order (c);
			Engine.components.Insert (Engine.components.FindLastIndex (k => Order (k) <= order) + 1, c);
			return c;
		}

		static int Order (Component c) { return c.GetType ().GetCustomAttribute<DefaultExecutionOrder> ()?.order ?? 0; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field: changing it sends no OnEnable or OnDisable, as Unity's enabled
		/// property would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Step (new Engine.Routine { owner = this, it = routine });
		}

		/// <summary>
		/// Calls the named method, private ones included, after time seconds of scaled time.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public void DetachChildren ()
		{
			foreach (var child in children.ToList ())
				child.parent = null;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) { rotation = (rotation * Quaternion.Euler (xAngle, yAngle, zAngle)).normalized; }

		public void LookAt (Transform target)
		{
			var d = target.position - position;
			if (d.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation (d);
		}

		public void Translate (Vector3 translation) { position = position + rotation * translation; }
	}

	public class Camera : Behaviour { }
	public class Collider : Component { }
	public class MeshRenderer : Behaviour { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out var value) && value; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material (string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24 }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>
	/// With no renderer, the pixels read are blank (black); EncodeToPNG writes a real PNG of that size.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
		public Texture2D (int width, int height, TextureFormat format, bool mipChain) : this (width, height) { }

		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }

		public byte[] EncodeToPNG ()
		{
			var pixels = new MemoryStream ();
			using (var z = new ZLibStream (pixels, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++)
					z.Write (new byte[1 + 3 * width]);
			var png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (png, "IHDR", Big (width).Concat (Big (height)).Concat (new byte[] { 8, 2, 0, 0, 0 }).ToArray ());
			Chunk (png, "IDAT", pixels.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static byte[] Big (int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk (Stream png, string type, byte[] data)
		{
			var body = Encoding.ASCII.GetBytes (type).Concat (data).ToArray ();
			uint crc = ~0u;
			foreach (var b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.Write (Big (data.Length));
			png.Write (body);
			png.Write (Big ((int)~crc));
		}
	}

	/// <summary>
	/// Nothing is downloaded: the texture is an empty one, as Unity gives for a file it cannot load.
	/// </summary>
	public class WWW
	{
		public WWW (string url) { }
		public Texture2D texture { get { return new Texture2D (8, 8); } }
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt (sqrMagnitude); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		/// <summary>
		/// Components print at full precision in the current culture, where Unity formats each with
		/// a fixed number of decimals.
		/// </summary>
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			var s = (float)Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (degrees * Math.PI / 360));
		}

		/// <summary>
		/// Turns about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1); }

		public static Quaternion LookRotation (Vector3 forward)
		{
			var f = forward * (1 / forward.magnitude);
			// A zero vector yields NaN components here, while Unity logs a warning and returns
			// identity; LookAt avoids that case.
			return Euler ((float)(-Math.Asin (f.y) * 180 / Math.PI), (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI), 0);
		}

		public static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			var s = Dot (a, b) < 0 ? -1 : 1;
			return new Quaternion (a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t).normalized;
		}

		public Quaternion normalized {
			get {
				var n = (float)Math.Sqrt (Dot (this, this));
				return new Quaternion (x / n, y / n, z / n, w / n);
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (p.x, p.y, p.z);
		}

		public static bool operator == (Quaternion a, Quaternion b) { return Math.Abs (Dot (a, b)) > 0.999999f; }
		public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }
	}

	public static class Mathf
	{
		public static float Floor (float f) { return (float)Math.Floor (f); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>
	/// deltaTime is one fixed step of scaled time, so it is 0 while timeScale is 0.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Screen
	{
		/// <summary>
		/// This is a fixed portrait size, where Unity reports the real screen or window.
		/// </summary>
		public static int width = 1080, height = 1920;
	}

	/// <summary>
	/// Kept in the file "prefs" under Application.persistentDataPath, one "key=value" a line, written
	/// on each change so that progress survives a restart. An unset key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> keys;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "prefs"); } }

		static Dictionary<string, int> Keys ()
		{
			if (loadedFrom != FilePath) {
				loadedFrom = FilePath;
				keys = File.Exists (FilePath) ? File.ReadAllLines (FilePath).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
			}
			return keys;
		}

		public static int GetInt (string key) { return Keys ().TryGetValue (key, out var value) ? value : 0; }

		public static void SetInt (string key, int value)
		{
			// Only int values exist here, and the file is rewritten on each SetInt, while Unity
			// also stores floats and strings and writes them on Save or on quit.
			Keys ()[key] = value;
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, keys.Select (k => k.Key + "=" + k.Value));
		}
	}

	public static class Application
	{
		/// <summary>
		/// This is a settable field under the local application data folder; in Unity it is a
		/// read-only property whose location depends on the platform and the project.
		/// </summary>
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "PlaneParkingGame");

		/// <summary>
		/// This is a player on a device, not the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		/// <summary>
		/// Queued: the calling code runs on, and the scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index) { Engine.pending = index; }
		/// <summary>
		/// An unknown name leaves pending at -1, so nothing loads and nothing is logged, where
		/// Unity reports an error for a scene missing from the build.
		/// </summary>
		public static void LoadLevel (string name) { Engine.pending = Engine.Index (name); }

		/// <summary>
		/// The URL is only printed; nothing is opened.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
	}

	/// <summary>
	/// Stand-in for the games service: while the local user is signed in, a report succeeds and is
	/// printed; otherwise its callback gets false.
	/// </summary>
	public static class Social
	{
		public class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate (Action<bool> callback)
			{
				// Sign-in always succeeds, and the callback runs before Authenticate returns; a
				// real service may prompt, fail or answer later.
				authenticated = true;
				callback (true);
			}
		}

		public static ILocalUser localUser = new LocalUser ();

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Report ("achievement " + achievementID + " at " + progress + "%", callback); }

		public static void ReportScore (long score, string board, Action<bool> callback) { Report ("score " + score + " on " + board, callback); }

		static void Report (string what, Action<bool> callback)
		{
			if (localUser.authenticated)
				Debug.Log ("Games service: " + what);
			callback (localUser.authenticated);
		}
	}

	/// <summary>
	/// Stand-in for the Android device: each object records the calls made on it, a returned object
	/// is named after the call that made it, and startActivity prints the intent it is handed.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly string className;
		readonly List<string> calls = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		string Record (string method, object[] args)
		{
			var call = method + "(" + string.Join (", ", args) + ")";
			calls.Add (call);
			return call;
		}

		public void Call (string method, params object[] args)
		{
			Record (method, args);
			if (method == "startActivity")
				Debug.Log ("startActivity " + args[0]);
		}

		public T Call<T> (string method, params object[] args)
		{
			Record (method, args);
			// This returns the same object, so further calls are recorded on it, rather than the
			// Java method's result as T.
			return (T)(object)this;
		}

		public T CallStatic<T> (string method, params object[] args)
		{
			return (T)(object)new AndroidJavaObject (className + "." + Record (method, args));
		}

		/// <summary>
		/// A string constant reads as Android names it: Intent.ACTION_SEND is
		/// "android.intent.action.SEND".
		/// </summary>
		public T GetStatic<T> (string field)
		{
			if (typeof (T) == typeof (string))
				return (T)(object)("android.intent." + field.Replace ("ACTION_", "action.").Replace ("EXTRA_", "extra."));
			return (T)(object)new AndroidJavaObject (className + "." + field);
		}

		public override string ToString () { return calls.Count == 0 ? className : className + " " + string.Join (" ", calls); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine.EventSystems { }

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0f, 1f); } }
	}
}
