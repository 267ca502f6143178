// Plain stand-in for the Unity engine: only the members that the scripts, the example and the
// tests call, and a frame loop (Engine) that the host drives. Nothing is rendered.
using System.Collections;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Analytics { }

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			Engine.destroyed.Add (obj);
		}

		/// <summary>
		/// This is a shallow member copy, so a cloned GameObject here shares its component list and
		/// transform with the original. Unity copies the whole object with new components.
		/// </summary>
		public static Object Instantiate (Object original) {
			var copy = (Object)original.MemberwiseClone ();
			copy.name += "(Clone)";
			return copy;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is taken as a tag here, but Unity throws when a tag is set that the project
		/// does not define.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
		/// scripts when its active state changes.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// The component is only added to the list here. On an active object Unity also calls the
		/// new script's Awake and OnEnable at once.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public IEnumerable<MonoBehaviour> scripts {
			get { return components.OfType<MonoBehaviour> (); }
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;

		// Rotation is not modelled: nothing reads it.
		public void LookAt (Transform target) {
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float step = maxDistanceDelta / distance;
			return new Vector3 (current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step, current.z + (target.z - current.z) * step);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.00}, {y:0.00}, {z:0.00})");
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Animation : Behaviour {
		public string clip;

		public void Play (string animation) {
			clip = animation;
		}
	}

	public struct Color {
		public float r, g, b, a;
	}

	public class Material : Object {
		public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public class MeshRenderer : Component {
		public Material sharedMaterial;
	}

	public static class Resources {
		// The art is not here: every path loads a blank white material named after it.
		public static Object Load (string path, Type systemTypeInstance) {
			return new Material { name = path };
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Engine.Frame sets deltaTime to timeScale / 60, a fixed 60 frames a second. Unity
		/// measures the real frame time.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs {
		// Kept as key=value lines in the working folder, so values last from one run to the next.
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () {
			return File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
		}

		public static int GetInt (string key) {
			return Read ().GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			var prefs = Read ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			File.Delete (file);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keysDown.Contains (key);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's part of the engine: the scene's objects, the frame loop and scene loading.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static readonly List<Object> destroyed = new List<Object> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static int levelToLoad = -1;
		static readonly List<(IEnumerator routine, double until, int frame)> waiting = new List<(IEnumerator, double, int)> ();
		static Action<int> buildScene;
		static double time;
		static int frame;

		/// <summary>
		/// A fresh run: time scale 1, and scene 0 built by the host's builder.
		/// </summary>
		public static void Start (Action<int> builder) {
			buildScene = builder;
			Time.timeScale = 1;
			quit = false;
			Load (0);
		}

		static void Load (int index) {
			objects.Clear ();
			waiting.Clear ();
			Application.loadedLevel = index;
			buildScene (index);
		}

		/// <summary>
		/// Runs a coroutine to its next yield and keeps it until its wait has passed.
		/// </summary>
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				waiting.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}

		/// <summary>
		/// Calls a script's message method, as Unity does, logging what it throws.
		/// </summary>
		public static void Send (MonoBehaviour script, string message, params object[] args) {
			var method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (script, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ($"{script.GetType ().Name}.{message}: {e.InnerException.Message}");
			}
		}

		public static void Frame (params KeyCode[] keys) {
			frame++;
			keysDown.UnionWith (keys);
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			var scripts = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.scripts).ToList ();
			foreach (var script in scripts.Where (s => s.enabled && s.gameObject.activeInHierarchy && !s.started)) {
				script.started = true;
				Send (script, "Start");
			}
			foreach (var script in scripts.Where (s => s.enabled && s.gameObject.activeInHierarchy))
				Send (script, "Update");
			foreach (var wait in waiting.Where (w => w.frame < frame && time >= w.until).ToList ()) {
				waiting.Remove (wait);
				Resume (wait.routine);
			}
			objects.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			keysDown.Clear ();
			if (levelToLoad >= 0)
				Load (levelToLoad);
			levelToLoad = -1;
		}
	}
}
