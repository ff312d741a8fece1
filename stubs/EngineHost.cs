// Stand-in for the engine's host side (frames, physics triggers, mouse, keys, coroutines) and for
// UnityEngine.UI and UnityEngine.Events: only what the scripts and the example host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// The host's side, for the example and the tests only. A frame: gravity and triggers, then
	/// OnMouseDrag of the pressed object, Start of new scripts, Update, and the coroutines that are due.
	/// </summary>
	public static class EngineHost {
		internal class Routine {
			readonly MonoBehaviour owner;
			readonly IEnumerator steps;
			double due;

			public Routine (MonoBehaviour owner, IEnumerator steps) { this.owner = owner; this.steps = steps; }

			/// <summary>Runs to the next yield; a WaitForSeconds sets when it goes on, anything else means the next frame.</summary>
			public void Advance () {
				routines.Remove (this);
				try {
					if (!steps.MoveNext ()) {
						return;
					}
				} catch (Exception e) {
					Debug.Log (e.GetType ().Name + " in " + owner.GetType ().Name + ": " + e.Message);
					return;
				}
				due = now + Math.Max ((steps.Current as WaitForSeconds)?.seconds ?? 0, 1e-3);
				routines.Add (this);
			}

			public bool Ready => due <= now + 1e-6 && !owner.destroyed && !owner.gameObject.destroyed;
		}

		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static GameObject pressed;
		static long frames;
		static double now => frames * (double)Time.deltaTime;

		/// <summary>Empties the scene, as loading another scene does.</summary>
		public static void Clear () {
			GameObject.scene.ForEach (go => go.destroyed = true);
			GameObject.scene.Clear ();
			routines.Clear ();
			touching.Clear ();
			pressed = null;
		}

		/// <summary>Takes an object and its children out of the scene, so only its copies run.</summary>
		public static void MakePrefab (GameObject go) { go.Remove (); }

		/// <summary>Every object of that name, inactive ones too, prefabs left out.</summary>
		public static List<GameObject> Named (string name) => GameObject.scene.Where (go => go.name == name).ToList ();

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--) {
				Step ();
			}
		}

		public static void Step () {
			frames++;
			foreach (GameObject go in GameObject.Active ()) {
				Rigidbody body = go.GetComponent<Rigidbody> ();
				if (body != null) {
					body.velocity.y -= 9.81f * Time.deltaTime;
					go.transform.position += body.velocity * Time.deltaTime;
				}
			}
			Triggers ();
			if (pressed != null) {
				pressed.SendMessage ("OnMouseDrag");
			}
			List<MonoBehaviour> scripts = GameObject.Active ().SelectMany (go => go.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour mb in scripts.Where (mb => !mb.started)) {
				mb.started = true;
				mb.Call ("Start");
			}
			foreach (MonoBehaviour mb in scripts.Where (mb => !mb.destroyed && mb.enabled)) {
				mb.Call ("Update");
			}
			foreach (Routine r in routines.Where (r => r.Ready).ToList ()) {
				r.Advance ();
			}
		}

		/// <summary>
		/// When two enabled colliders of active objects start to overlap, OnTriggerEnter reaches the
		/// scripts of both; only pairs where one side has such a script are looked at.
		/// </summary>
		static void Triggers () {
			List<BoxCollider> colliders = GameObject.Active ().Select (go => go.GetComponent<BoxCollider> ()).Where (c => c != null && c.enabled).ToList ();
			var overlapping = new HashSet<(Collider, Collider)> ();
			var entered = new List<(Collider, Collider)> ();
			foreach (BoxCollider a in colliders.Where (c => c.gameObject.GetComponents<MonoBehaviour> ().Any (mb => mb.Method ("OnTriggerEnter") != null))) {
				foreach (BoxCollider b in colliders) {
					Vector3 d = a.transform.position - b.transform.position;
					if (a == b || Math.Abs (d.x) * 2 >= a.size.x + b.size.x || Math.Abs (d.y) * 2 >= a.size.y + b.size.y || overlapping.Contains ((b, a))) {
						continue;
					}
					overlapping.Add ((a, b));
					if (!touching.Contains ((a, b)) && !touching.Contains ((b, a))) {
						entered.Add ((a, b));
					}
				}
			}
			touching = overlapping;
			foreach ((Collider a, Collider b) in entered) {
				a.gameObject.SendMessage ("OnTriggerEnter", b);
				b.gameObject.SendMessage ("OnTriggerEnter", a);
			}
		}

		/// <summary>OnMouseDown, only while the object is active and its collider enabled.</summary>
		public static bool Press (GameObject go) {
			if (!go.activeInHierarchy || go.GetComponent<Collider> ()?.enabled != true) {
				return false;
			}
			pressed = go;
			Input.mousePosition = Camera.main.WorldToScreenPoint (go.transform.position);
			go.SendMessage ("OnMouseDown");
			return true;
		}

		public static void MoveMouse (Vector3 world) { Input.mousePosition = Camera.main.WorldToScreenPoint (world); }

		public static void Release () {
			pressed?.SendMessage ("OnMouseUp");
			pressed = null;
		}

		/// <summary>Holds the key for one frame.</summary>
		public static void HoldKey (KeyCode key) {
			Input.held.Add (key);
			Step ();
			Input.held.Remove (key);
		}

		/// <summary>A click reaches the listeners only while the button is enabled and active.</summary>
		public static bool Click (UI.Button button) {
			if (!button.enabled || !button.gameObject.activeInHierarchy) {
				return false;
			}
			try {
				button.onClick.Invoke ();
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + " in a click on " + button.name + ": " + e.Message);
			}
			return true;
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		event UnityAction listeners;
		public void AddListener (UnityAction call) { listeners += call; }
		public void Invoke () { listeners?.Invoke (); }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = Color.white;
		public Sprite sprite;

		public override string ToString () => base.ToString () + " sprite " + sprite?.name + " color " + color;
	}

	public class Button : Behaviour {
		public UnityEvent onClick = new UnityEvent ();
	}
}
