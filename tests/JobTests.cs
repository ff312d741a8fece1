/*
 * These tests drive the game by feeding scripted command lines, such as "load farm", "wait 5" or
 * "click No", to Program.Run, then read scene state found through EngineHost.Named or the console
 * text the commands print. Play runs lines in order; Said runs them the same way but returns
 * everything written to the console meanwhile. Shared state carries between commands and tests:
 * the loaded scene, GameManager.Instance and Application.platform, which the exit-popup test
 * changes and then sets back to Android.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One scene at a time: the engine stand-in is shared, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each job played through the example host, as a user plays it.</summary>
public class JobTests {
	static void Play (params string[] lines) {
		foreach (string line in lines) {
			Program.Run (line);
		}
	}

	/// <summary>
	/// Console.Out is swapped for a buffer only while the lines run; the finally puts it back even
	/// when a line throws, so later output isn't lost into an old buffer.
	/// </summary>
	static string Said (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter said = new StringWriter ();
		Console.SetOut (said);
		try {
			Play (lines);
		} finally {
			Console.SetOut (console);
		}
		return said.ToString ();
	}

	/// <summary>
	/// First throws when nothing has the name, so a missing object fails the test at the lookup
	/// instead of later.
	/// </summary>
	static GameObject One (string name) => EngineHost.Named (name).First ();
	static Vector3 At (string name) => One (name).transform.position;
	/// <summary>
	/// Assumes the object has a SpriteRenderer; the checks read its alpha to see dirt, drops or
	/// marks shown (1) or washed off (0).
	/// </summary>
	static float Alpha (GameObject go) => go.GetComponent<SpriteRenderer> ().color.a;

	[Fact]
	public void ExitPopupOpensOnceTintedAndClosesWithNo () {
		// The farm scene is expected to print an ad banner line as it loads.
		Assert.Contains ("ad banner", Said ("load farm"));
		Play ("load main", "key Escape");
		GameObject popup = One ("ExitPopBg");
		Color tint = popup.GetComponent<Image> ().color;
		Assert.True (popup.activeSelf);
		Assert.Contains (tint, One ("ExitPopUp").GetComponent<ExitPopUp> ().arrayOfColors);
		Assert.False (One ("play").activeSelf || One ("Rate").activeSelf || One ("More fun").activeSelf);
		// A second Escape while the popup is open must not report the exit button again, so the
		// popup opens only once.
		Assert.DoesNotContain ("Exit Button Pressed", Said ("key Escape"));
		Play ("click No");
		Assert.False (popup.activeSelf);
		Assert.Equal (Color.white, popup.GetComponent<Image> ().color);
		Assert.True (One ("play").activeSelf && One ("Rate").activeSelf && One ("More fun").activeSelf);
		string said = Said ("click Rate", "click More fun", "key Escape", "click Yes");
		Assert.Contains ("opens market://details?id=sample.farm", said);
		Assert.Contains ("opens market://search?q=pub:sample", said);
		// Carriage returns are dropped so the check holds with either line ending; it requires the
		// click sound to be reported on the line just before the quit.
		Assert.Contains ("ExitPopUp plays click\nApplication quits", said.Replace ("\r", ""));
		// The platform is process-wide, so it is reset in the finally; otherwise later tests would
		// get the iOS store links.
		Application.platform = RuntimePlatform.IPhonePlayer;
		try {
			said = Said ("load main", "click Rate", "click More fun");
		} finally {
			Application.platform = RuntimePlatform.Android;
		}
		Assert.Contains ("opens itms-apps://apps.apple.com/app/sample-farm", said);
		Assert.Contains ("opens itms-apps://apps.apple.com/developer/sample", said);
	}

	[Fact]
	public void CloudDriftsToNineAndStartsOver () {
		Play ("load main", "wait 4");
		// Expected x is -3 after 4 s and -7.5 after 13 s in all, a smaller value than before,
		// which the test takes as the cloud having started over.
		Assert.Equal (-3, At ("cloud").x, .05);
		Play ("wait 9");
		Assert.Equal (-7.5, At ("cloud").x, .05);
	}

	[Fact]
	public void EyesBlinkInTheCycleAgainAndAgain () {
		foreach ((string scene, Func<bool> open) in new (string, Func<bool>)[] {
			("farm", () => One ("eye").GetComponent<SpriteRenderer> ().enabled),
			("main", () => One ("eye").GetComponent<Image> ().enabled) }) {
			Play ("load " + scene);
			string seen = "";
			float now = 0;
			// Each wait is the gap to the next absolute time, so checks land at .5, 1.25, 2 s and
			// so on after load; "now" is reset per scene, so both scenes use the same timeline and
			// must give the same open/closed string.
			foreach (float t in new [] { .5f, 1.25f, 2, 2.6f, 3.5f, 5.2f, 6.2f, 6.95f, 12.65f }) {
				Play ("wait " + (t - now));
				now = t;
				seen += open () ? "1" : "0";
			}
			Assert.Equal ("010101011", seen);
		}
	}

	[Fact]
	public void TappedHenWalksOffDirtyAndTheNextComes () {
		Play ("load farm", "wait 5");
		GameObject hen = One ("hen(Clone)");
		Assert.Equal (-8.5, hen.transform.position.x, .01);
		Play ("click hen(Clone)");
		// Once tapped, the hen no longer takes taps, so the second click reports that nothing was
		// hit.
		Assert.Contains ("nothing a tap can hit", Said ("click hen(Clone)"));
		Play ("wait 6");
		Assert.True (hen.transform.position.x > 3 && At ("Main Camera").x > 2);
		// Child 2 stays fully opaque as the hen leaves, so it walks off still dirty; the next hen
		// must appear within 1.1 s more.
		Assert.Equal (1, Alpha (hen.transform.GetChild (2).gameObject));
		Assert.True (hen.transform.GetChild (1).gameObject.activeSelf);
		Play ("wait 1.1");
		Assert.Equal (2, EngineHost.Named ("hen(Clone)").Count);
	}

	[Fact]
	public void FiveHensMakeARoundWithSkipAndNext () {
		Play ("load farm");
		for (int i = 1; i <= 5; i++) {
			Play ("wait 5", "click hen(Clone)", "wait 7.1");
			// The skip button is expected to be raised to y -2 from the third hen on, and lowered
			// to -4.3 again once the round ends.
			if (i == 3) {
				Assert.Equal (-2, At ("skip").y, .01);
			}
		}
		Play ("wait 1");
		Assert.Equal (5, EngineHost.Named ("hen(Clone)").Count);
		Assert.Equal (1, Alpha (EngineHost.Named ("hen(Clone)").Last ().transform.GetChild (2).gameObject));
		Assert.Equal (-1, At ("nextButton").y, .01);
		Assert.Equal (-4.3, At ("skip").y, .01);
	}

	[Fact]
	public void FeathersTiltByTurnsAndGoAfterTheLastCollider () {
		Play ("load farm");
		GameObject first = One ("feathers");
		// Steps in 0.02 s frames until the first feather reaches y -0.35, where it is expected to
		// have stopped falling.
		while (first.transform.position.y > -.35f) {
			Play ("wait 0.02");
		}
		Assert.Equal (0, first.GetComponent<Rigidbody> ().velocity.y);
		float[] tilt = EngineHost.Named ("feathers").Select (f => f.transform.eulerAngles.z).ToArray ();
		// Tilts alternate in sign by spawn order: first positive, second negative, third positive.
		Assert.True (tilt [0] > 0 && tilt [1] < 0 && tilt [2] > 0);
		Play ("wait 1.3");
		// The first feather must still exist 1.3 s later and be gone 0.2 s after that.
		Assert.Contains (first, EngineHost.Named ("feathers"));
		Play ("wait 0.2");
		Assert.DoesNotContain (first, EngineHost.Named ("feathers"));
	}

	[Fact]
	public void FeedingRoundOfFiveThenANewRoundOnReload () {
		Play ("load feeding");
		for (int i = 1; i <= 5; i++) {
			Play ("wait 3");
			// Hens are indexed in spawn order, so round i checks the i-th hen; in round 2, for
			// example, the food objects named "3" and "4" must be hidden.
			GameObject hen = EngineHost.Named ("hen(Clone)") [i - 1];
			Assert.Equal (new Vector3 (-4, -1, 0), hen.transform.position);
			Play ("click hen(Clone)", "wait 13.6");
			Assert.Equal (new Vector3 (-1, -.85f, 0), hen.transform.position);
			Assert.True (hen.GetComponent<Animator> ().enabled);
			Assert.False (One ((2 * i - 1) + "").GetComponent<SpriteRenderer> ().enabled || One (2 * i + "").GetComponent<SpriteRenderer> ().enabled);
			if (i == 3) {
				Assert.Equal (-2, At ("skip").y, .01);
			}
		}
		Play ("wait 3");
		Assert.Equal (-1, At ("nextButton").y, .01);
		// Reloading the scene must start a fresh round whose first hen waits again at (-4, -1, 0).
		Play ("load feeding", "wait 3");
		Assert.Equal (new Vector3 (-4, -1, 0), At ("hen(Clone)"));
	}

	[Fact]
	public void HenSpaCleansTheFirstHenAndBringsTheSecond () {
		Play ("load henspa", "wait 3");
		// The line's x after 3 s is kept to show it stays put for the next 6 s.
		float stopped = At ("line").x;
		Play ("wait 6");
		Assert.Equal (stopped, At ("line").x);
		GameObject dirt = EngineHost.Named ("hen(Clone)") [0].transform.GetChild (2).gameObject;
		Play ("click showerButton", "wait 4");
		Assert.Equal (.5, Alpha (dirt), .01);
		Play ("click soap", "wait 1.5", "click showerButton", "wait 5");
		Assert.Equal (0, Alpha (dirt), .01);
		Play ("click showerButton", "wait 5.5", "click shampoo (2)", "wait 5");
		// Two hens counted and the second hen's collider off mean the first hen is done and the
		// second is being brought in.
		Assert.Equal (2, GameManager.Instance.henspacount);
		Assert.False (EngineHost.Named ("hen(Clone)") [1].GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void EggSpaWashesAnEggAndTheBeltBringsTheNext () {
		Play ("load eggspa", "wait 2");
		Assert.Equal (1, GameManager.Instance.EggNumber);
		GameObject egg = One ("egg 1");
		// Seven drops within reach end the shampoo step.
		egg.transform.GetChild (0).GetChild (7).GetComponent<BoxCollider> ().enabled = false;
		Play ("click shampooButton", "wait 1.5", "drag shampoo -1 0", "wait 3.5");
		Assert.Equal (1, Alpha (egg.transform.GetChild (0).GetChild (6).gameObject));
		Play ("click dusterButton", "wait 1.5", "drag duster -1 0", "wait 5");
		Assert.Equal (0, Alpha (egg.transform.GetChild (0).GetChild (0).gameObject));
		Play ("click showerButton", "wait 1.5", "drag shower -1 0", "wait 8");
		Assert.Equal (0, Alpha (egg.transform.GetChild (1).GetChild (4).gameObject));
		Play ("click dryerButton", "wait 1.5", "drag dryer -1 0", "wait 11");
		Assert.Equal (2, GameManager.Instance.EggNumber);
		Assert.Equal (-.96, At ("egg 2").x, .05);
	}

	[Fact]
	public void TextureButtonsDecorateTheWaitingEgg () {
		Play ("load eggtexture", "wait 2", "click 3");
		Assert.Equal ("pattern 3", One ("egg 1").GetComponent<SpriteRenderer> ().sprite.name);
		// Button "5" stays disabled while a decorated egg is still on its way, and is enabled
		// again once the second egg has moved on.
		Assert.False (One ("5").GetComponent<Button> ().enabled);
		Play ("wait 3.1", "click 7");
		Assert.Equal ("pattern 7", One ("egg 2").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("pattern 3", One ("egg 1").GetComponent<SpriteRenderer> ().sprite.name);
		Play ("wait 3.1");
		Assert.True (One ("5").GetComponent<Button> ().enabled);
	}

	[Fact]
	public void ForwardWalksTheTrolleyWhileHeld () {
		Play ("load trolley", "press farward", "wait 2");
		Assert.Equal (0, At ("trollyCharacter").x, .05);
		Assert.True (One ("legs").GetComponent<Animator> ().enabled && One ("trolley moving").GetComponent<AudioSource> ().isPlaying);
		// Backing up for 1 s must leave the character at x 0 and stop the legs and the trolley
		// sound once both buttons are released.
		Play ("release farward", "press backward", "wait 1", "release backward");
		Assert.Equal (0, At ("trollyCharacter").x, .05);
		Assert.False (One ("legs").GetComponent<Animator> ().enabled || One ("trolley moving").GetComponent<AudioSource> ().isPlaying);
		Play ("press farward", "wait 2");
		// After 2 s of walking forward the next button is still hidden at y -6; it shows at y -1
		// after 3 s more.
		Assert.Equal (-6, At ("nextButton").y);
		Play ("wait 3", "release farward");
		Assert.Equal (-1, At ("nextButton").y, .01);
	}

	[Fact]
	public void DraggedObjectsFollowTheMouseAndGoBack () {
		Play ("load eggspa", "press egg");
		EngineHost.MoveMouse (new Vector3 (-5, 2, 0));
		// One frame is enough for the held egg to jump to the mouse and be drawn on top (order
		// 18); on release it returns to (-6, 3, 0) and order 2.
		EngineHost.Step ();
		Assert.Equal (new Vector3 (-5, 2, 0), At ("egg"));
		Assert.Equal (18, One ("egg").GetComponent<SpriteRenderer> ().sortingOrder);
		Play ("release egg");
		Assert.Equal (new Vector3 (-6, 3, 0), At ("egg"));
		Assert.Equal (2, One ("egg").GetComponent<SpriteRenderer> ().sortingOrder);
		Play ("press brush", "wait 1.1");
		// The brush is expected to have turned to -100 degrees about z within 1.1 s of being held.
		Assert.Equal (-100, One ("brush").transform.eulerAngles.z, .01);
		Play ("release brush", "press spray");
		Assert.True (One ("spray mist").GetComponent<ParticleSystem> ().isPlaying);
		Play ("release spray");
		Assert.False (One ("spray mist").GetComponent<ParticleSystem> ().isPlaying);
	}
}
