/*
 * Feeds a clicked duck and paces the feeding sequence. A click moves the duck, counts it and
 * disables its collider. EnableAnimation then switches animators and removes two insects. About
 * 13.5 s after the click, it calls in the next hen, or shows the next button after the fifth.
 */
using UnityEngine;
using System.Collections;

public class feefingMouseDown : MonoBehaviour {

	void OnMouseDown(){
		print (this.gameObject.name);
		if (this.gameObject.tag == "duck") {
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", -.572, "Y", -.584f, "easetype", "linear", "time", 3f));
			if (GameManager.Instance.duckNumber == 2 || GameManager.Instance.duckNumber == 1) {
				// For duck kinds 1 and 2, a second MoveTo with other coordinates is also started
				// on the same object.
				iTween.MoveTo (this.gameObject, iTween.Hash ("x", -1, "Y", -.85f, "easetype", "linear", "time", 3f));
			}
			StartCoroutine (EnableAnimation (this.gameObject));
			GameManager.Instance.duckFeeded += 1;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("click-6").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Hit_04 (1)").GetComponent<ParticleSystem> ().Play ();

		}
	}

	IEnumerator EnableAnimation(GameObject duck){
		yield return new WaitForSeconds (3f);
		duck.GetComponent<Animator>().enabled = true;
	    transform.GetChild(1).GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds (5.5f);
		// Arguments are evaluated left to right, so with insect at 0 this passes 1 and 2 and
		// leaves insect at 2; the next duck removes 3 and 4.
		StartCoroutine (RemoveInsect (GameManager.Instance.insect += 1 , GameManager.Instance.insect += 1));
		yield return new WaitForSeconds (2.1f);
		transform.GetChild(1).GetComponent<Animator>().enabled =true ;
		yield return new WaitForSeconds (2.9f);
		if (GameManager.Instance.duckFeeded < 5) {
			FindObjectOfType<feedingHen> ().MoveHentoTarget ();
		} else if (GameManager.Instance.duckFeeded == 5) {
			iTween.MoveTo (GameObject.Find ("nextButton"), iTween.Hash ("y", -1f, "easetype", "linear", "speed", 2f));
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -4.5f, "easetype", "linear", "speed", 2f));
			GameManager.Instance.insect = 0;
		}
	}
	/// <summary>
	/// Hides the sprites of the objects named i and j, 0.5 s and 1.5 s after starting.
	/// </summary>
	IEnumerator RemoveInsect(int i,int j){
		GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find (i+"").GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1f);
		GameObject.Find ( j+"").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
	}

}
