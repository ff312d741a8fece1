/*
 * Runs the four-tool wash of each egg on the belt, with one trigger script per object and the
 * object's name choosing its role. An egg reaching eggCollider stops the belt and offers the
 * shampoo button. Clicking a tool button brings that tool in with Drag, and each touch on a tagged
 * drop raises a shared GameManager counter. When a counter reaches its limit, a coroutine sends
 * the tool away, resets the counter and offers the next button, in the order shampoo, duster,
 * shower, dryer. After the seventh water drop the dryer leaves and eggspa restarts the belt for
 * the next egg.
 */
using UnityEngine;
using System.Collections;

public class eggSpaTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider col){
		// The egg collider is switched off here and back on by eggspa.MoveLine, so each egg is
		// counted once. EggNumber then names the egg being washed: "egg 1" for the first.
		if (col.gameObject.tag == "egg" && this.gameObject.name == "eggCollider") {//egg trigger
			FindObjectOfType<eggspa> ().StopLine ();
			GameObject.Find ("shampooButton").GetComponent<BoxCollider> ().enabled=true;
			iTween.ScaleTo (GameObject.Find ("shampooButton"),iTween.Hash("x",1.1,"y",1.1f,"easetype","linear","speed",1f , "looptype" , "pingPong"));
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.EggNumber += 1;
		}  
		if (col.gameObject.tag == "shampooDrops" && this.gameObject.name == "shampoo") {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			// Counted before ShowShampooParticle checks it, so the seventh shampoo drop (count above 6)
			// ends the shampoo step.
			GameManager.Instance.shampocount += 1;
			StartCoroutine (ShowShampooParticle (col.gameObject));
		}
		if (col.gameObject.tag == "soapbubble" && this.gameObject.name == "duster") {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.Soapcount += 1;
			StartCoroutine (ShowSoapParticle (col.gameObject));
		}
		if (col.gameObject.tag == "dirt" && this.gameObject.name == "shower") {
			// The coroutine reads dirtcount before the increment below, so its check of 4 or more
			// is met on the fifth dirt touch.
			StartCoroutine (HideDirtshampp (GameObject.Find ("egg " + GameManager.Instance.EggNumber)));
			GameManager.Instance.dirtcount += 1;
			// Fades the first eight children of the egg's fourth child to full alpha.
			FadeOutDrops (GameObject.Find ("egg " + GameManager.Instance.EggNumber).transform.GetChild (3).gameObject, 8, 1f);
			// The touched dirt fades to alpha 1 over 4 s, and its collider is turned off so it
			// counts once.
			iTween.FadeTo (col.gameObject, iTween.Hash ("a", 1.0f,"easetype","linear","time",4f));
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
		}
		if (col.gameObject.tag == "waterDrop" && this.gameObject.name == "dryer") {
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.WaterCount += 1;
			iTween.FadeTo (col.gameObject, iTween.Hash ("a", 0.00f,"easetype","linear","time",6f));
			GameObject.Find ("rubbing").GetComponent<AudioSource> ().Play ();
			// The count rises by one per drop, so the seventh drop ends the dryer step; the count
			// is reset inside MoveLinesFarward.
			if (GameManager.Instance.WaterCount == 7) {
				StartCoroutine ("MoveLinesFarward");
				GameObject.Find ("rubbing").GetComponent<AudioSource> ().Stop ();
			}
		}
	}
	/// <summary>
	/// Waits 6 s, the length of a water drop's fade. It then sends the dryer away at speed 3,
	/// resets WaterCount and, 2 s later, calls eggspa.MoveLine to bring the next egg.
	/// </summary>
	IEnumerator MoveLinesFarward(){
		yield return new WaitForSeconds (6);
		Destroy (GameObject.Find ("dryer").GetComponent<Drag> ());
		iTween.MoveTo (GameObject.Find ("dryer"),iTween.Hash("x",0.75,"y",-5.4,"easetype","linear","speed",3f));
		PlayParticle ();
		GameObject.Find ("rubbing").GetComponent<AudioSource> ().Stop ();
		GameManager.Instance.WaterCount = 0;
		yield return new WaitForSeconds (2);
		FindObjectOfType<eggspa> ().MoveLine ();
	}
	/// <summary>
	/// Before the limit, the first 5 and 28 children of the egg's second and third children fade to
	/// alpha 0.3 and the shower sound plays. At the limit they fade to 0 instead; 7 s later the
	/// shower is sent away, its particles and sound stop, and the dryer button starts pulsing and
	/// becomes clickable.
	/// </summary>
	IEnumerator HideDirtshampp(GameObject obj){
		print ("DirtCount is " + GameManager.Instance.dirtcount);
		if (GameManager.Instance.dirtcount>= 4) {
			yield return new WaitForSeconds (0.1f);
			FadeOutDrops (obj.transform.GetChild (1).gameObject, 5, 0f);
			FadeOutDrops (obj.transform.GetChild (2).gameObject, 28, 0f);
			yield return new WaitForSeconds (7);
			Destroy (GameObject.Find ("shower").GetComponent<Drag> ());
			GameObject.Find ("showersound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("shower").GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("shower"),iTween.Hash("x",0.75,"y",-5.7,"easetype","linear","speed",3f));
			GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Stop ();
			iTween.ScaleTo (GameObject.Find ("dryerButton"),iTween.Hash("x",1.1,"y",1.1,"easetype","linear","speed",1f , "looptype" , "PingPong"));
			GameObject.Find ("dryerButton").GetComponent<BoxCollider> ().enabled = true;
			// dirtcount is reset only after the 7 s wait, so dirt touches made during that wait
			// keep adding to it.
			GameManager.Instance.dirtcount = 0;
			GameObject.Find ("showersound").GetComponent<AudioSource> ().Stop ();
		} else {
			yield return new WaitForSeconds (0f);
			FadeOutDrops (obj.transform.GetChild (1).gameObject, 5, 0.3f);
			FadeOutDrops (obj.transform.GetChild (2).gameObject, 28, 0.3f);
			GameObject.Find ("showersound").GetComponent<AudioSource> ().Play ();
		}
	}
	/// <summary>
	/// Soapcount is raised before this starts, so the 26th bubble (26 &gt; 25) fades out the first
	/// eight children of the egg's first child. Four seconds later it puts the duster away and
	/// offers the shower button.
	/// </summary>
	IEnumerator ShowSoapParticle(GameObject bubble){
		if (GameManager.Instance.Soapcount > 25) {
			FadeOutDrops(GameObject.Find("egg "+ GameManager.Instance.EggNumber).transform.GetChild(0).gameObject ,8, 0f);
			yield return new WaitForSeconds (4);
			Destroy (GameObject.Find ("duster").GetComponent<Drag> ());
			GameObject.Find ("duster").GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find("duster"),iTween.Hash("x",0.79,"y",-5.4f,"easetype","linear","speed",4f));
			GameObject.Find ("showerButton").GetComponent<BoxCollider> ().enabled = true;
			iTween.ScaleTo (GameObject.Find("showerButton"),iTween.Hash("x",1.1,"y",1.1,"easetype","linear","looptype" , "PingPong"));
			GameManager.Instance.Soapcount = 0;
			GameObject.Find ("rubbing").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
		}
		yield return new WaitForSeconds (0.3f);
		// Every bubble, including the last, fades to full alpha after 0.3 s.
		iTween.FadeTo (bubble,iTween.Hash("a",1.0f,"time",3f,"easetype","linear"));
		// The count is 0 once the scrub step is done, so the duster's rubbing stays stopped.
		if (GameManager.Instance.Soapcount != 0) {
			GameObject.Find ("rubbing").GetComponent<AudioSource> ().Play ();
		}
	}
	/// <summary>
	/// Fades the first end children of drops to alpha over 4 s, then plays the Hit_04 particles 3 s
	/// later. drops must have at least end children, or GetChild throws.
	/// </summary>
	void FadeOutDrops(GameObject drops,int end ,float alpha){
		for (int i = 0; i < end; i++) {
			iTween.FadeTo (drops.transform.GetChild (i).gameObject, iTween.Hash ("a", alpha, "time", 4f,"easetype","linear"));
		}
		// Invoke finds PlayParticle by its name string, so renaming that method stops the call
		// without a compile error.
		Invoke ("PlayParticle", 3);
	}
	void PlayParticle(){
		GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();

	}
	IEnumerator ShowShampooParticle(GameObject shampooDrop){
		// Waits 3 s, as long as a drop's fade-in takes, before the tool is put away.
		if (GameManager.Instance.shampocount > 6) {
			yield return new WaitForSeconds (3);
			Destroy (GameObject.Find ("shampoo").GetComponent<Drag> ());
			GameObject.Find ("shampoo").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("shampooParicle").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
			iTween.MoveTo (GameObject.Find ("shampoo"),iTween.Hash("x",0.79,"y",-5.4f,"easetype","linear","speed",4f));
			iTween.ScaleTo (GameObject.Find ("dusterButton"),iTween.Hash("x",1.1,"y",1.1,"easetype","linear","speed",1f , "looptype" , "PingPong"));
			GameObject.Find ("dusterButton").GetComponent<BoxCollider> ().enabled = true;
			GameManager.Instance.shampocount = 0;
			GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
		} else {
			GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Play ();
		}
		// For the final drop this runs after the 3 s wait; for earlier drops it runs at once.
		iTween.FadeTo (shampooDrop,iTween.Hash("a",1.0f,"time",3f,"easetype","linear"));
	}
	/// <summary>
	/// Each of the four tool buttons stops its pulsing tween and returns to scale 1. It disables
	/// its own collider so it works once per egg, moves its tool to (2, -0.75), and gives the tool
	/// a Drag component and an enabled collider; the finishing coroutines remove both. The click
	/// sound plays for any clicked object that carries this script.
	/// </summary>
	void OnMouseDown(){
		if (this.gameObject.name == "shampooButton") {
			iTween.Stop (this.gameObject);
			ScaleToOriginal (this.gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("shampoo"),iTween.Hash("x",2,"y",-.75,"easetype","linear","speed",3f));
			GameObject.Find ("shampoo").AddComponent<Drag> ();
			GameObject.Find ("shampoo").GetComponent<BoxCollider> ().enabled = true;
		}
		if (this.gameObject.name == "dusterButton") {
			iTween.Stop (this.gameObject);
			ScaleToOriginal (this.gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("duster"),iTween.Hash("x",2,"y",-.75,"easetype","linear","speed",3f));
			GameObject.Find ("duster").AddComponent<Drag> ();
			GameObject.Find ("duster").GetComponent<BoxCollider> ().enabled = true;
			// The shampoo sound can still be playing from the last drop, so the duster step stops
			// it.
			GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Stop ();
		}
		if (this.gameObject.name == "showerButton") {
			iTween.Stop (this.gameObject);
			ScaleToOriginal (this.gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("shower"),iTween.Hash("x",2,"y",-.75,"easetype","linear","speed",3f));
			GameObject.Find ("shower").AddComponent<Drag> ();
			GameObject.Find ("shower").GetComponent<BoxCollider> ().enabled = true;
		}
		if (this.gameObject.name == "dryerButton") {
			iTween.Stop (this.gameObject);
			ScaleToOriginal (this.gameObject);
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("dryer"),iTween.Hash("x",2,"y",-.75,"easetype","linear","speed",3f));
			GameObject.Find ("dryer").AddComponent<Drag> ();
			GameObject.Find ("dryer").GetComponent<BoxCollider> ().enabled = true;
		}
		GameObject.Find ("clicksound").GetComponent<AudioSource> ().Play ();

	}
	/// <summary>
	/// Takes 0.1 s and runs after iTween.Stop has halted the ping-pong pulse.
	/// </summary>
	void ScaleToOriginal(GameObject obj){
		iTween.ScaleTo (obj, iTween.Hash ("x", 1, "y", 1,"time",0.1f));
	}
}
