// Stand-in for the game engine (UnityEngine): objects, components, scripts, the frame loop, scenes,
// time, assets, saved settings and the log, for a console host that lays out each scene in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static Action<int> sceneBuilder;
		public static TextWriter output = Console.Out;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double now, level, delta;
		internal static long frame;
		internal static int pendingLevel = -1;

		public static void Log (string line) { output.WriteLine(line); }

		public static void Reset (TextWriter writer) {
			output = writer;
			quit = false;
			objects.Clear(); invokes.Clear(); routines.Clear();
			PlayerPrefs.prefs.Clear();
			Input.axes.Clear(); Input.touches.Clear();
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.Android;
			pendingLevel = -1;
		}

		// press: the UI's part of the frame, after the scripts' Start and before their Update.
		public static void Frame (Action press = null) {
			// Each frame advances a fixed 0.02 s times timeScale, where Unity's deltaTime follows
			// real frame time. Awake, OnEnable and FixedUpdate are never called.
			delta = 0.02 * Time.timeScale;
			now += delta; level += delta; frame++;
			Input.Follow();
			if (delta > 0) Physics.Step((float) delta);
			var scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts.Where(s => s.gameObject.live && s.enabled && !s.started)) {
				s.started = true;
				Call(s, "Start", null);
			}
			if (press != null) press();
			foreach (var s in scripts.Where(s => s.gameObject.live && s.enabled && s.started)) Call(s, "Update", null);
			for (int i = 0; i < invokes.Count; i++) {
				var due = invokes[i];
				if (due.due > now + 1e-5) continue;
				invokes.RemoveAt(i--);
				Call(due.owner, due.method, null);
			}
			foreach (var r in routines.ToList()) {
				if (!r.owner.gameObject.live) routines.Remove(r);
				else if (r.due <= now + 1e-5 && r.frame < frame) { routines.Remove(r); r.Step(); }
			}
			foreach (var s in scripts.Where(s => s.gameObject.live && s.enabled && s.started)) Call(s, "LateUpdate", null);
			if (pendingLevel >= 0) Switch();
		}

		static void Switch () {
			int n = pendingLevel;
			pendingLevel = -1;
			objects.Clear(); invokes.Clear(); routines.Clear();
			Application.loadedLevel = n;
			level = 0;
			Log("scene " + n);
			sceneBuilder(n);
		}

		internal static bool Call (Component c, string method, object value) {
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) return false;
			try {
				object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
				if (r is IEnumerator) ((MonoBehaviour) c).StartCoroutine((IEnumerator) r);
			} catch (TargetInvocationException e) {
				Log("error: " + c.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	class Routine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double due;
		internal long frame;

		internal void Step () {
			if (!body.MoveNext()) return;
			var wait = body.Current as WaitForSeconds;
			due = wait == null ? 0 : Engine.now + wait.seconds;
			frame = Engine.frame;
			Engine.routines.Add(this);
		}
	}

	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject may be passed, though Unity also clones from a component. Fields
			// are copied shallowly, so references still point at the original's objects, where
			// Unity remaps them inside the copy.
			GameObject copy = ((GameObject) original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform) components[0]; } }
		public bool activeSelf { get { return active; } }
		internal bool live { get { return active && (transform.parent == null || transform.parent.gameObject.live); } }

		/// <summary>
		/// This only sets the flag; Unity also calls OnEnable or OnDisable on the scripts.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent (string type) {
			return components.FirstOrDefault(c => {
				for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return true;
				return false;
			});
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage (string method, object value = null) {
			if (!Receive(method, value)) Engine.Log("error: SendMessage " + method + " has no receiver");
		}

		// Calls method on each script that has it; whether any had it.
		internal bool Receive (string method, object value) {
			bool received = false;
			foreach (var s in components.OfType<MonoBehaviour>().ToList()) received |= Engine.Call(s, method, value);
			return received;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault(g => g.live && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where(g => g.live && g.tag == tag).ToArray();
		}

		internal GameObject Copy (Transform parent) {
			var g = new GameObject(name) { tag = tag, active = active };
			foreach (var c in components.Skip(1)) {
				var k = c.Clone();
				k.gameObject = g;
				g.components.Add(k);
			}
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			foreach (var child in transform.children.ToList()) child.gameObject.Copy(g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
		public void SendMessage (string method, object value) { gameObject.SendMessage(method, value); }

		internal virtual Component Clone () { return (Component) MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string method, float delay) {
			Engine.invokes.Add((this, method, Engine.now + delay));
		}

		public void StartCoroutine (IEnumerator routine) {
			new Routine { owner = this, body = routine }.Step();
		}

		public void StartCoroutine (string method) {
			StartCoroutine((IEnumerator) GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}

		internal override Component Clone () {
			var c = (MonoBehaviour) base.Clone();
			c.started = false;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// There is no scale: only parent position and rotation combine, where Unity also
			// applies lossy scale.
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : up.rotation.inverse * (value - up.position); }
		}

		public Quaternion rotation {
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : up.rotation.inverse * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void Translate (float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			float flat = (float) Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float) (-Math.Atan2(d.y, flat) * 180 / Math.PI), (float) (Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		internal override Component Clone () {
			var t = (Transform) base.Clone();
			t.up = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return (float) Engine.delta; } }
		public static float timeSinceLevelLoad { get { return (float) Engine.level; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application {
		/// <summary>
		/// This is a settable field here, but read-only in Unity.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		public static void Quit () {
			Engine.Log("quit");
			Engine.quit = true;
		}

		/// <summary>
		/// The URL is logged, not opened as Unity would.
		/// </summary>
		public static void OpenURL (string url) { Engine.Log("url " + url); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Only int settings are held, in memory, and Engine.Reset clears them. Save writes
		/// nothing, unlike Unity, which stores them on the device.
		/// </summary>
		internal static SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0) {
			int v;
			return prefs.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) { prefs[key] = value; }

		public static void Save () { }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Log("log: " + message); }

		/// <summary>
		/// Draws nothing; Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class Sprite : Object { }

	public static class Resources {
		/// <summary>
		/// Reads a Resources folder beside the program and takes the first file of that name with
		/// any extension. It returns an empty asset holding only the name, of the given type
		/// whatever the file is, where Unity returns only an asset of that type.
		/// </summary>
		public static Object Load (string path, Type type = null) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			type = type ?? (file.EndsWith(".wav") ? typeof(AudioClip) : typeof(Texture2D));
			var asset = (Object) Activator.CreateInstance(type);
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		public static T Load<T> (string path) where T : Object { return (T) Load(path, typeof(T)); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
