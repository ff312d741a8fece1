// Stand-in for the game engine (UnityEngine): not the engine, only the members that src/, the other
// stubs and the example host call. One scene at a time; game time moves only when the host runs
// frames (see UnityEngine.SceneManagement.EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Copies the object with its children and components into the scene, named NAME(Clone).
		/// </summary>
		public static GameObject Instantiate (GameObject original) {
			GameObject copy = original.CopyInto (null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>
		/// Removal happens at once here; Unity destroys objects and components only after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject go) {
				go.transform.SetParent (null);
				go.Remove ();
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		public static T FindObjectOfType<T> () where T : Component {
			return GameObject.Active ().Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public static Object[] FindObjectsOfType (Type type) {
			return GameObject.Active ().SelectMany (go => type == typeof(GameObject) ? new Object[] { go } : go.components.Where (type.IsInstanceOfType).ToArray ()).ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			scene.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal static IEnumerable<GameObject> Active () => scene.Where (go => go.activeInHierarchy).ToList ();

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, which calls them when activity
		/// changes.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		/// <summary>
		/// Awake is never called here, unlike Unity, which calls it as a component is added to an
		/// active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find (string name) => scene.FirstOrDefault (go => go.name == name && go.activeInHierarchy);

		/// <summary>Calls the named method, private ones too, on every script of the object.</summary>
		public void SendMessage (string method, params object[] args) {
			// A message that no script receives passes silently here; Unity by default logs an
			// error.
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour> ()) {
				mb.Call (method, args);
			}
		}

		internal GameObject CopyInto (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.SetParent (parent);
			copy.transform.position = transform.position;
			foreach (Component c in components.Where (c => !(c is Transform))) {
				copy.components.Add (c.CopyFor (copy));
			}
			foreach (Transform child in transform) {
				child.gameObject.CopyInto (copy.transform);
			}
			return copy;
		}

		internal void Remove () {
			destroyed = true;
			scene.Remove (this);
			foreach (Transform child in transform) {
				child.gameObject.Remove ();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		internal virtual Component CopyFor (GameObject go) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public override string ToString () => GetType ().Name + (enabled ? " on" : " off");
	}

	/// <summary>Position is kept relative to the parent, so a child moves with it.</summary>
	public class Transform : Component, IEnumerable {
		Vector3 local;
		readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent (Transform newParent) {
			Vector3 world = position;
			parent?.children.Remove (this);
			parent = newParent;
			parent?.children.Add (this);
			position = world;
		}

		public Transform GetChild (int index) => children [index];
		public IEnumerator GetEnumerator () => children.ToList ().GetEnumerator ();
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public void StartCoroutine (IEnumerator routine) {
			new SceneManagement.EngineHost.Routine (this, routine).Advance ();
		}

		public void StartCoroutine (string method) { StartCoroutine ((IEnumerator)Call (method)); }

		public void Invoke (string method, float delay) { StartCoroutine (Later (method, delay)); }

		IEnumerator Later (string method, float delay) {
			yield return new WaitForSeconds (delay);
			Call (method);
		}

		/// <summary>Calls a method of the script by name; an exception is printed and play goes on.</summary>
		internal object Call (string method, params object[] args) {
			MethodInfo m = Method (method);
			try {
				return m?.Invoke (this, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + " in " + GetType ().Name + "." + method + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal MethodInfo Method (string name) => GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal override Component CopyFor (GameObject go) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor (go);
			copy.started = false;
			return copy;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute {
		public RequireComponent (Type type) { }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public int sortingOrder;
		public Color color = Color.white;

		public override string ToString () => base.ToString () + " sprite " + sprite?.name + " order " + sortingOrder + " alpha " + color.a;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	/// <summary>Falls under gravity while its object is active.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;

		public override string ToString () => "Rigidbody velocity " + velocity;
	}

	public class ParticleSystem : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		public override string ToString () => base.ToString () + (isPlaying ? " playing" : "");
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Debug.Log (name + " plays " + clip.name); }

		public override string ToString () => base.ToString () + (isPlaying ? " playing" : "");
	}

	public class Animator : Behaviour { }

	/// <summary>Orthographic, 5 units up from the centre, 600 pixels high.</summary>
	public class Camera : Behaviour {
		public float aspect = 1.5f;
		const float size = 5, height = 600;

		/// <summary>
		/// The camera is found by the object name "Main Camera" and a missing one throws; Unity
		/// looks for the MainCamera tag and gives null.
		/// </summary>
		public static Camera main => GameObject.Find ("Main Camera").GetComponent<Camera> ();

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - height * aspect / 2) * 2 * size / height, c.y + (p.y - height / 2) * 2 * size / height, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * height / (2 * size) + height * aspect / 2, (p.y - c.y) * height / (2 * size) + height / 2, p.z - c.z);
		}
	}

	/// <summary>A blank placeholder for art.</summary>
	public class Sprite : Object { }

	/// <summary>A blank placeholder for sound.</summary>
	public class AudioClip : Object { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 ();
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1);
		public override string ToString () => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static Vector3 mousePosition;
		public static bool GetKey (KeyCode key) => held.Contains (key);
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Random {
		/// <summary>
		/// A fixed seed gives the same numbers on every run; Unity seeds its generator differently
		/// at each start.
		/// </summary>
		static readonly System.Random random = new System.Random (1);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time {
		/// <summary>
		/// Every frame here lasts exactly 0.02 s; in Unity deltaTime varies from frame to frame.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	/// <summary>No browser and no app to close here: both print what they would do. The host plays an Android device.</summary>
	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void Quit () { Debug.Log ("Application quits"); }
		public static void OpenURL (string url) { Debug.Log ("opens " + url); }
	}
}
