// The example host: does the engine host's part. It builds a scene's objects as the scene would
// (names, tags, components, children, prefabs, inspector fields, button wiring), then reads the
// commands of shared/JOBS.md from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The word after "load" must match one of these keys exactly, case included; each value builds
	/// one scene's objects into the emptied scene list.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		["main"] = MainScene, ["farm"] = Farm, ["feeding"] = Feeding, ["henspa"] = HenSpaScene,
		["eggspa"] = EggSpa, ["eggtexture"] = EggTextureScene, ["trolley"] = Trolley,
	};

	/// <summary>
	/// Reads until standard input ends, when ReadLine gives null; each line, with all its frames,
	/// finishes before the next is read.
	/// </summary>
	public static void Main (string[] args) {
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>Runs one command: load, wait, click, press, release, drag, key, show.</summary>
	public static void Run (string line) {
		// Splitting into at most two parts keeps every space after the command word, so names such
		// as "More fun" or "feather Collider (0)" reach the cases whole.
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "load":
			if (!scenes.ContainsKey (rest)) {
				Console.WriteLine ("no scene named " + rest);
				return;
			}
			// The old scene is emptied first so its objects, routines and held press cannot act in
			// the new one.
			EngineHost.Clear ();
			scenes [rest] ();
			// One frame right after building runs Start on every new active script before the next
			// command arrives.
			EngineHost.Step ();
			break;
		case "wait":
			// With the stub's 0.02 s frame, "wait 1.5" becomes 75 frames; a wait shorter than half
			// a frame runs none.
			EngineHost.Run (Number (rest));
			break;
		case "key":
			EngineHost.HoldKey (Enum.Parse<KeyCode> (rest));
			break;
		case "release":
			EngineHost.Release ();
			break;
		case "show":
			// Inactive objects of that name are listed too, but prefabs are out of the scene list
			// and never show.
			List<GameObject> named = EngineHost.Named (rest);
			named.ForEach (go => Console.WriteLine (Describe (go)));
			if (named.Count == 0) {
				Console.WriteLine ("nothing named " + rest);
			}
			break;
		case "click":
		case "press":
		case "drag":
			string[] parts = rest.Split (' ');
			// For drag the last two words are the end x and y and the name is everything before
			// them: "drag egg 3 -1" gives name "egg" and end (3, -1). Click and press use the
			// whole rest as the name.
			string name = words [0] == "drag" ? string.Join (" ", parts.Take (parts.Length - 2)) : rest;
			// An object with a Button counts only while that Button is enabled. Its collider is
			// checked only when it has no Button at all, since a present Button gives true or
			// false, never null. The first match in build order wins.
			GameObject target = EngineHost.Named (name).FirstOrDefault (go => go.activeInHierarchy && (go.GetComponent<Button> ()?.enabled ?? go.GetComponent<Collider> ()?.enabled) == true);
			if (target == null) {
				Console.WriteLine ("nothing a tap can hit named " + name);
			} else if (words [0] == "click" && target.GetComponent<Button> () != null) {
				EngineHost.Click (target.GetComponent<Button> ());
			} else if (EngineHost.Press (target) && words [0] != "press") {
				Vector3 start = target.transform.position;
				// A click keeps end equal to start, so the mouse stays still while the frames run;
				// a drag keeps the starting z.
				Vector3 end = words [0] == "drag" ? new Vector3 (Number (parts [^2]), Number (parts [^1]), start.z) : start;
				// The mouse moves in 25 equal steps, one per frame: from x 0 to x 5 the first
				// frame puts it at 0.2 and the last exactly at 5. The release that follows sends
				// OnMouseUp.
				for (int i = 1; i <= 25; i++) {
					EngineHost.MoveMouse (start + (end - start) * (i / 25f));
					EngineHost.Step ();
				}
				EngineHost.Release ();
			}
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Invariant culture makes "1.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	static string Describe (GameObject go) {
		Transform t = go.transform;
		// Name, active state in the hierarchy, world position, local scale and z rotation, then
		// the ToString of each component except the Transform.
		return $"{go.name}: {(go.activeInHierarchy ? "active" : "inactive")}, at {t.position}, scale {t.localScale}, z {t.eulerAngles.z:0.##}; "
			+ string.Join ("; ", go.GetComponents<Component> ().Where (c => !(c is Transform)));
	}

	// Builders for the scene objects: a sprite (a blank placeholder named after its object), a
	// sprite with a box collider, sounds, particles and UI buttons.
	static GameObject Sprite (string name, float x, float y, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject (name) { tag = tag };
		// x and y are offsets from the parent. Its world position is added here and SetParent
		// keeps world position, so (0, -.5) under a parent at (-4, -1) ends at (-4, -1.5).
		go.transform.position = new Vector3 (x, y, 0) + (parent?.position ?? Vector3.zero);
		go.transform.SetParent (parent);
		// The placeholder takes the object's name so show output tells the pictures apart.
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		return go;
	}

	static GameObject Box (string name, float x, float y, float size = 1, Transform parent = null, string tag = "Untagged") {
		GameObject go = Sprite (name, x, y, parent, tag);
		go.AddComponent<BoxCollider> ().size = new Vector3 (size, size, 1);
		return go;
	}

	/// <summary>
	/// A new root object at the origin, holding only this component besides its Transform.
	/// </summary>
	static T Add<T> (string name) where T : Component, new () => new GameObject (name).AddComponent<T> ();

	/// <summary>
	/// With enabled false, clicks on the button are skipped until a script turns it on.
	/// </summary>
	static GameObject UIButton (string name, UnityAction click, Transform parent = null, bool enabled = true) {
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent);
		go.AddComponent<Image> ().sprite = new Sprite { name = name };
		Button button = go.AddComponent<Button> ();
		button.enabled = enabled;
		button.onClick.AddListener (click);
		return go;
	}

	/// <summary>
	/// Only x differs between scenes; the stub's Camera.main finds the camera by this name.
	/// </summary>
	static void Camera (float x) { Add<Camera> ("Main Camera").transform.position = new Vector3 (x, 0, -10); }

	static void Belt () {
		// Eggs looks this empty object up by name to parent the eggs, so Belt must run before
		// Eggs.
		new GameObject ("line");
		for (int i = 0; i < 18; i++) {
			// 18 bolts from x -8.5 to 8.5, one unit apart, at y -3.
			Sprite ("bolt (" + i + ")", -8.5f + i, -3);
		}
		Add<AudioSource> ("conveyer_belt_sound");
		Add<ParticleSystem> ("Hit_04");
		Sprite ("skip", 7, -4.3f);
	}

	/// <summary>
	/// The object leaves the scene list and does nothing itself; the same object is returned to be
	/// stored for Instantiate to copy.
	/// </summary>
	static GameObject Prefab (GameObject go) {
		EngineHost.MakePrefab (go);
		return go;
	}

	/// <summary>Child 1: legs (inactive), each leg with its dirt as first child; children 2 and 3: body dirt.</summary>
	static GameObject DirtyHen (float x, float y, string tag) {
		// The tag comes from the caller: Farm passes "Untagged", while HenSpaScene passes "duck",
		// the tag henSpaTrigger checks when a hen reaches henCollider.
		GameObject hen = Box ("hen", x, y, 2, null, tag);
		Sprite ("body", 0, 0, hen.transform);
		GameObject legs = Sprite ("legs", 0, 0, hen.transform);
		legs.AddComponent<Animator> ().enabled = false;
		legs.SetActive (false);
		for (int i = 0; i < 2; i++) {
			// The inner call makes a leg at x -.2 or .2, one unit below the hen; the outer call
			// gives that leg a dirt sprite as its only child.
			Sprite ("dirt", 0, 0, Sprite ("leg", i * .4f - .2f, -1, legs.transform).transform, "dirt");
		}
		Sprite ("body dirt", 0, 0, hen.transform, "dirt");
		Sprite ("body dirt 2", 0, .5f, hen.transform, "dirt");
		return hen;
	}

	static void MainScene () {
		Camera (0);
		ExitPopUp exit = Add<ExitPopUp> ("ExitPopUp");
		exit.ExitPopBg = Add<Image> ("ExitPopBg").gameObject;
		exit.RateUs_Android = "market://details?id=sample.farm";
		exit.MoreFun_Android = "market://search?q=pub:sample";
		exit.RateUs_iOS = "itms-apps://apps.apple.com/app/sample-farm";
		exit.MoreFun_iOS = "itms-apps://apps.apple.com/developer/sample";
		exit.buttonAudioSource = exit.gameObject.AddComponent<AudioSource> ();
		exit.buttonClickSound = new AudioClip { name = "click" };
		exit.arrayOfColors = new [] { new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1), new Color (1, 1, 0), new Color (1, 0, 1), new Color (0, 1, 1), new Color (1, .5f, 0) };
		exit.playOfMainPage = Add<Image> ("play").gameObject;
		// Method groups of the ExitPopUp become click listeners, as inspector wiring would.
		exit.rateOfMainPage = UIButton ("Rate", exit.rateButton);
		exit.moreFunOfMainPage = UIButton ("More fun", exit.moreFunButton);
		// Yes and No are children of ExitPopBg, so they are inactive whenever it is.
		UIButton ("Yes", exit.YesButton, exit.ExitPopBg.transform);
		UIButton ("No", exit.NoButton, exit.ExitPopBg.transform);
		Sprite ("cloud", -9, 3).AddComponent<Clouds> ();
		Add<closeEyesCanvas> ("face").closeEye = Add<Image> ("eye").gameObject;
	}

	static void Farm () {
		Camera (-4.8f);
		HenFarming farming = Add<HenFarming> ("HenFarming");
		// The index is unused, so there are three identical hens. farmingMove is added after they
		// leave the scene and still reaches each copy, because Instantiate copies components.
		farming.HenPrefab = new [] { 0, 1, 2 }.Select (i => Prefab (DirtyHen (-2, -1, "Untagged"))).ToArray ();
		foreach (GameObject hen in farming.HenPrefab) {
			hen.AddComponent<farmingMove> ();
		}
		Add<AudioSource> ("clicksound");
		Add<ParticleSystem> ("Hit_04");
		Sprite ("skip", -4, -4.3f);
		Sprite ("nextButton", 6, -6);
		GameObject eye = Sprite ("eye", -6, 2);
		eye.AddComponent<closeEyes> ().closeEye = eye;
		for (int i = 0; i < 3; i++) {
			// Three wide colliders at y 2, 0 and -2, and three feathers above them whose Rigidbody
			// makes them fall every frame.
			Box ("feather Collider (" + i + ")", -9, 2 - 2 * i, 3).AddComponent<featherCollider> ();
			Box ("feathers", -10 + i, 5 + i, .3f, null, "feathers").AddComponent<Rigidbody> ();
		}
	}

	static void Feeding () {
		Camera (0);
		feedingHen feeding = Add<feedingHen> ("feedingHen");
		feeding.HenPrefab = new [] { 0, 1, 2 }.Select (i => {
			GameObject hen = Box ("hen", -9, -1, 2, null, "duck");
			hen.AddComponent<Animator> ().enabled = false;
			hen.AddComponent<feefingMouseDown> ();
			Sprite ("body", 0, 0, hen.transform);
			Sprite ("legs", 0, -1, hen.transform).AddComponent<Animator> ();
			return Prefab (hen);
		}).ToArray ();
		feeding.hentarget = new GameObject ("hentarget") { transform = { position = new Vector3 (-4, -1, 0) } };
		for (int i = 1; i <= 10; i++) {
			Sprite (i + "", i * .5f - 3, -2.5f);
		}
		Add<AudioSource> ("click-6");
		Add<ParticleSystem> ("Hit_04");
		Add<ParticleSystem> ("Hit_04 (1)");
		Sprite ("skip", 7, -4.5f);
		Sprite ("nextButton", 6, -6);
	}

	static void HenSpaScene () {
		Camera (0);
		Belt ();
		HenSpa spa = Add<HenSpa> ("HenSpa");
		spa.HensPrefab = new [] { 0, 1, 2 }.Select (i => Prefab (DirtyHen (0, -1, "duck"))).ToArray ();
		spa.shampoo = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			spa.shampoo [i] = Box ("shampoo (" + i + ")", 5, 3);
			spa.shampoo [i].AddComponent<henSpaTrigger> ();
			spa.shampoo [i].GetComponent<BoxCollider> ().enabled = false;
			spa.shampoo [i].SetActive (false);
		}
		for (int i = 1; i <= 5; i++) {
			Sprite ("hen" + i, 4 - 8 * i, -1);
			Sprite ("waterDrop (" + i + ")", 1.6f + i * .2f, 1, null, "waterDrop");
			// Bubble groups are numbered 0 to 4, matching henspacount minus one in henSpaTrigger.
			GameObject bubbles = new GameObject ("bubbles (" + (i - 1) + ")");
			for (int j = 0; j < 3; j++) {
				Sprite ("bubble", 1.6f + j * .4f, -.5f, bubbles.transform, "soapbubble");
			}
		}
		for (int i = 1; i <= 15; i++) {
			Sprite ("shampooDrop (" + i + ")", 2, -.5f).transform.localScale = Vector3.zero;
		}
		// The only henSpaTrigger object whose collider is on at start: the bottles and the soap
		// start with theirs off.
		Box ("henCollider", 2, -1, 1).AddComponent<henSpaTrigger> ();
		GameObject soap = Box ("soap", -4, 3);
		soap.GetComponent<BoxCollider> ().enabled = false;
		soap.AddComponent<henSpaTrigger> ();
		UIButton ("showerButton", spa.OnClickShowerButton, null, false);
		foreach (string hand in new [] { "hand", "hand (1)", "hand (2)", "hand (3)" }) {
			// The renderers are off but the objects stay active, so GameObject.Find still finds
			// them.
			Sprite (hand, 0, 3).GetComponent<SpriteRenderer> ().enabled = false;
		}
		Add<ParticleSystem> ("shampooParticle");
		Add<AudioSource> ("shampoosound");
		Add<ParticleSystem> ("showerParticle");
		Add<AudioSource> ("shower_sound");
	}

	/// <summary>The egg's four groups of colliders lie close round its middle, so one tool over the egg touches a group.</summary>
	static void Eggs (bool groups) {
		// Find sees only an active object, so "line" from Belt must exist here or this line
		// throws.
		Transform line = GameObject.Find ("line").transform;
		for (int i = 1; i <= 10; i++) {
			// Eggs sit at x -4, -10 and so on down to -58, and move with line as its children.
			GameObject egg = Box ("egg " + i, -4 - 6 * (i - 1), 0, 1.2f, line, "egg");
			Sprite ("egg (" + i + ")", 20 + i, 10);
			// With groups false the array is empty, so EggTextureScene gets bare eggs.
			foreach ((string tag, int count) in groups ? new [] { ("shampooDrops", 8), ("dirt", 5), ("soapbubble", 28), ("waterDrop", 8) } : new (string, int)[0]) {
				Transform group = new GameObject (tag + "s") { transform = { position = egg.transform.position } }.transform;
				group.SetParent (egg.transform);
				for (int j = 0; j < count; j++) {
					// Five boxes to a row, x from -.2 to .2, rows .07 apart from y -.2. The 28
					// soap bubbles make five full rows and a sixth of three, the last at (0, .15).
					Box (tag, (j % 5) * .1f - .2f, (j / 5) * .07f - .2f, .1f, group, tag);
				}
			}
		}
	}

	static void EggSpa () {
		Camera (0);
		Belt ();
		Box ("eggCollider", 0, 0, .8f).AddComponent<eggSpaTrigger> ();
		Add<eggspa> ("eggspa");
		Eggs (true);
		string[] tools = { "shampoo", "duster", "shower", "dryer" };
		for (int i = 0; i < 4; i++) {
			// Tools at (.79, -5.4) and buttons at x -3, -1, 1, 3 all start with their colliders
			// off.
			GameObject tool = Box (tools [i], .79f, -5.4f);
			tool.GetComponent<BoxCollider> ().enabled = false;
			tool.AddComponent<eggSpaTrigger> ();
			GameObject button = Box (tools [i] + "Button", 2 * i - 3, -4);
			button.GetComponent<BoxCollider> ().enabled = false;
			button.AddComponent<eggSpaTrigger> ();
		}
		foreach (string sound in new [] { "clicksound", "shampoosound", "rubbing", "showersound" }) {
			Add<AudioSource> (sound);
		}
		Add<ParticleSystem> ("020");
		Add<ParticleSystem> ("shampooParicle");
		Add<ParticleSystem> ("showerParticle");
		Box ("egg", -6, 3, 1.2f, null, "egg").AddComponent<Drag> ();
		Box ("brush", -4, 3).AddComponent<Drag> ();
		GameObject spray = Box ("spray", -2, 3);
		spray.AddComponent<Drag> ();
		spray.AddComponent<chickenSpray> ().spray = new [] { Add<ParticleSystem> ("spray mist"), Add<ParticleSystem> ("spray foam") };
	}

	static void EggTextureScene () {
		Camera (0);
		Belt ();
		eggTexture texture = Box ("eggCollider", 0, 0, .8f).AddComponent<eggTexture> ();
		Eggs (false);
		for (int i = 1; i <= 10; i++) {
			GameObject button = null;
			// button is declared before the lambda so the lambda captures the variable, which
			// holds the button itself by the time a click runs.
			button = UIButton (i + "", () => texture.OnClickTextureButton (button));
			// UIButton named the sprite after the object; renaming gives "pattern 1" to "pattern
			// 10".
			button.GetComponent<Image> ().sprite.name = "pattern " + i;
		}
		Add<ParticleSystem> ("020");
	}

	static void Trolley () {
		Camera (0);
		Box ("farward", -5, -4).AddComponent<trollyScript> ();
		Box ("backward", -7, -4).AddComponent<trollyScript> ();
		// legs becomes a child of trollyCharacter at (-4, -1.5), with its Animator off.
		Sprite ("legs", 0, -.5f, Sprite ("trollyCharacter", -4, -1).transform).AddComponent<Animator> ().enabled = false;
		Add<AudioSource> ("trolley moving");
		Sprite ("nextButton", 6, -6);
	}
}
