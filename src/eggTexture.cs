/*
 * Moves eggs along a belt and lets the player pick a texture for each. MoveLine starts the line,
 * bolts, sound and a particle, and disables the ten numbered buttons. An egg reaching eggCollider
 * stops the belt and enables them, and OnClickTextureButton gives that egg the chosen sprite and
 * restarts the belt.
 */
using UnityEngine;
using UnityEngine.UI;

public class eggTexture : MonoBehaviour {

	void Start () {
		Camera.main.aspect = 1.5f;
		MoveLine ();
		SetTheEggSprites ();
		// Reset after MoveLine. Each arrival adds one before the sprite is set, so the first egg
		// is "egg 1".
		GameManager.Instance.EggNumber = 0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomBanner);
	}
		
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "egg" && this.gameObject.name == "eggCollider") {
			StopLine ();
			GameManager.Instance.EggNumber += 1;
			// The buttons are found by name, "1" to "10".
			for (int i =1; i< 11; i++){
				GameObject.Find(i +"").GetComponent<Button>().enabled = true;
			}
		}

	}

	public void MoveLine(){
		GameObject.Find ("eggCollider").GetComponent<BoxCollider> ().enabled = true;
		// Moves to x 62.5 at speed 2. StopLine halts this when an egg arrives, and the next
		// MoveLine resumes toward the same x.
		iTween.MoveTo (GameObject.Find ("line"),iTween.Hash("x" ,62.5f,"easetype","linear","speed",2f));
		for(int i = 0; i < 18; i++){
			iTween.RotateBy (GameObject.Find ("bolt (" + i + ")"),iTween.Hash("z" ,-45,"speed",300,"easetype","linear","looptype","loop"));
		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Play ();
		for(int i =1; i < 11;i++){
			GameObject.Find (i + "").GetComponent<Button> ().enabled = false;
		}
		GameObject.Find ("020").GetComponent<ParticleSystem> ().Play ();

	}
	/// <summary>
	/// The ten buttons call this: the waiting egg takes the pressed button's sprite and the belt
	/// moves on.
	/// </summary>
	public void OnClickTextureButton(GameObject button){
		GameObject.Find ("egg " + GameManager.Instance.EggNumber).GetComponent<SpriteRenderer> ().sprite = button.GetComponent<Image> ().sprite;
		MoveLine ();
	}
	public void StopLine(){
		iTween.Stop (GameObject.Find ("line"));
		for(int i = 0; i < 18; i++){
			iTween.Stop (GameObject.Find ("bolt (" + i + ")"));
		}
		GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Stop ();
	}
	void SetTheEggSprites(){
		for (int i = 1; i < 11; i++) {
			// Copies each "egg (i)" sprite onto "egg i" for i from 1 to 10, so ten eggs of each
			// kind must exist.
			GameObject.Find ("egg " + i).GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("egg (" + i + ")").GetComponent<SpriteRenderer> ().sprite;
		}
	}
	void Update () {
		// While six eggs have arrived, the skip object is told to move on every frame.
		if (GameManager.Instance.EggNumber == 6) {
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -2, "speed", 1f, "easetype",iTween.EaseType.easeOutBounce));
		}
	}
}
