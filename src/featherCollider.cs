/*
 * Catches falling feathers. Each feather that enters stops moving and turns 30 degrees, and the
 * collider named "feather Collider (2)" also destroys it 1.4 s later.
 */
using UnityEngine;
using System.Collections;

public class featherCollider : MonoBehaviour {
	int counter;	
	void OnTriggerEnter(Collider col){
		if (col.gameObject.transform.tag == "feathers") {
			col.gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			counter++;
			// counter belongs to this instance: odd counts turn the feather +30 degrees and even
			// counts -30.
			if (counter % 2 == 0) {
				iTween.RotateBy (col.gameObject, iTween.Hash ("z", -30, "speed", 30f, "easetype", "linear"));
			} else {
				iTween.RotateBy (col.gameObject, iTween.Hash ("z", 30, "speed", 30f, "easetype", "linear"));
			}
		}
		if (this.gameObject.transform.name == "feather Collider (2)" && col.gameObject.transform.tag == "feathers") {
			StartCoroutine (DestroyFeather (col.gameObject));
		}
	}
	IEnumerator DestroyFeather(GameObject f){
		yield return new WaitForSeconds (1.4f);
		Destroy (f);
	}
}
