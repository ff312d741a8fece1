/*
 * Blinks a hen by toggling the closeEye sprite in a fixed rhythm that repeats forever. Each cycle
 * hides and shows it for 1, 0.5, 1, 0.2, 2 and 1 seconds, 5.7 seconds in all, and then starts a
 * fresh coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class closeEyes : MonoBehaviour {

	public GameObject closeEye;
	
	void Start () {
		StartCoroutine ("CloseEyesAnimation");
	}
	IEnumerator CloseEyesAnimation(){

		closeEye.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (.5f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1);
		closeEye.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (.2f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (2f);
		closeEye.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1);
		StartCoroutine (CloseEyesAnimation());
	}
}
