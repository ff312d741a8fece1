/*
 * Drives the belt for the egg wash. Start hides the drops, copies the egg sprites, resets the egg
 * count and starts the belt. eggSpaTrigger calls StopLine when an egg arrives and MoveLine once
 * the dryer step ends.
 */
using UnityEngine;

public class eggspa:MonoBehaviour {

  

	void Start () {
		Camera.main.aspect = 1.5f;
		MoveLine ();
		SetTheEggSprites ();
		FindAllObjectosOFWaterDrops ();
		GameManager.Instance.EggNumber=0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomBanner);
	}
	void SetTheEggSprites(){
		for (int i = 1; i < 11; i++) {
			GameObject.Find ("egg " + i).GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("egg (" + i + ")").GetComponent<SpriteRenderer> ().sprite;
		}
	}
	public void MoveLine(){
		// Re-enables the egg collider that eggSpaTrigger turned off, so the next egg can stop the
		// belt.
		GameObject.Find ("eggCollider").GetComponent<BoxCollider> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("line"),iTween.Hash("x" ,62.5f,"easetype","linear","speed",2f));
		for(int i = 0; i < 18; i++){
			iTween.RotateBy (GameObject.Find ("bolt (" + i + ")"),iTween.Hash("z" ,-45,"speed",300,"easetype","linear","looptype","loop"));
		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("020").GetComponent<ParticleSystem> ().Play ();

	}
	public void StopLine(){
		iTween.Stop (GameObject.Find ("line"));
		for(int i = 0; i < 18; i++){
			iTween.Stop (GameObject.Find ("bolt (" + i + ")"));
		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Stop ();
	}
	void FindAllObjectosOFWaterDrops(){
		// Checks every GameObject in the scene. The three drop kinds fade to alpha 0 in 0.1 s, so
		// eggSpaTrigger can fade shampoo drops and soap bubbles back in when they are touched.
		foreach(GameObject gm in GameObject.FindObjectsOfType (typeof(GameObject))){	
			if (gm.tag == "waterDrop" || gm.tag == "soapbubble" || gm.tag == "shampooDrops") {
				iTween.FadeTo (gm, iTween.Hash ("a", 0.00f, "time", 0.1f));
			}
		}
	}
	void Update () {
		// From the fourth egg on, the skip object slides down to y -2.
		if (GameManager.Instance.EggNumber >= 4) {
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -2, "speed", 2f, "easetype", "linear"));
		}
	}
}
