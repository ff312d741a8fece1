using UnityEngine;

public class henSpaTrigger : MonoBehaviour {

	/// <summary>
	/// The gameObject name checks let one script serve henCollider, the shampoo bottles and the soap.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "duck" && this.gameObject.name == "henCollider") {
			HenSpa spa = FindObjectOfType<HenSpa> ();
			spa.StopLine ();
			// Switched off so the same hen cannot count twice; MoveLine switches it back on.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameManager.Instance.henspacount += 1;
			spa.StartCoroutine (spa.ShampooDrops ());
		}
	}

	/// <summary>
	/// A bottle's collider is on only after EnableShampooboxCollider, the soap's only after
	/// RemoveHalfDirt.
	/// </summary>
	void OnMouseDown(){
		if (this.gameObject.name.StartsWith ("shampoo (")) {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("hand (1)").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("hand (3)").GetComponent<SpriteRenderer> ().enabled = false;
			HenSpa spa = FindObjectOfType<HenSpa> ();
			spa.StartCoroutine (spa.DisappearWaterDrops ());
			spa.MoveLine ();
		}
		if (this.gameObject.name == "soap") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("hand (2)").GetComponent<SpriteRenderer> ().enabled = false;
			// The hen under the shower is the group RemoveRemainingDirt clears.
			foreach (Transform t in GameObject.Find ("bubbles (" + (GameManager.Instance.henspacount - 1) + ")").transform) {
				iTween.FadeTo (t.gameObject, iTween.Hash ("a", 1f, "time", 1f, "easetype", "linear"));
			}
			// Marks that the next shower press should take off the rest of the dirt.
			GameManager.Instance.full = true;
		}
	}
}
