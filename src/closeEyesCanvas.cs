  /*
   * Plays the same blink rhythm as closeEyes but toggles a UI Image, so it suits canvas objects.
   * Each 5.7 second cycle ends by starting a new copy of itself, so the blinking runs until the
   * object is deactivated or destroyed.
   */
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.UI;

  public class closeEyesCanvas : MonoBehaviour {

	  public GameObject closeEye;
	
	  void Start () {
		  StartCoroutine ("CloseEyesAnimation");
	  }
	  IEnumerator CloseEyesAnimation(){

		  closeEye.GetComponent<Image> ().enabled = false;
		  yield return new WaitForSeconds (1f);
		  closeEye.GetComponent<Image> ().enabled = true;
		  yield return new WaitForSeconds (.5f);
		  closeEye.GetComponent<Image> ().enabled = false;
		  yield return new WaitForSeconds (1);
		  closeEye.GetComponent<Image> ().enabled = true;
		  yield return new WaitForSeconds (.2f);
		  closeEye.GetComponent<Image> ().enabled = false;
		  yield return new WaitForSeconds (2f);
		  closeEye.GetComponent<Image> ().enabled = true;
		  yield return new WaitForSeconds (1);
		  StartCoroutine (CloseEyesAnimation());
	  }
  }
