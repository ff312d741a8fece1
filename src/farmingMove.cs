  /*
   * Drives one hen in the farming scene. The hen walks in, and a click sends it off while the
   * camera follows, dirt builds up on it and the next hen is spawned. Start slides the hen to x
   * -8.5 and has HenFarming prepare the dirt, and Update unfolds the legs once the hen passes x
   * -0.94. The shared duckcounter decides when the skip and next buttons appear and whether the
   * camera returns for another hen.
   */
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.SceneManagement;

  public class farmingMove : MonoBehaviour {
	  // Start is called before the first frame update
	  Vector3 WaterLastPosition = new Vector3(.93f, -2.16f,0);
	  bool flag;
	  void Start () {
		  Vector3 endValue = new Vector3(-8.5f,gameObject.transform.position.y,0);
		  iTween.MoveTo(this.gameObject,iTween.Hash("position",endValue, "easetype", "linear", "speed",1.5f));


		  FindObjectOfType<HenFarming> ().FindAllGameObjectsOfDirt ();
	  }

	  void OnMouseDown(){
		GameObject.Find ("clicksound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
		  iTween.MoveTo  (gameObject, iTween.Hash ("x", 11.5f, "easetype", "linear", "time", 10f));
		  iTween.MoveTo  (GameObject.Find("Main Camera"), iTween.Hash ("x", 4.7f,"time",8f, "easetype", "linear"));
		  StartCoroutine ("InstiationOfHens");
		  // Disabling the collider makes the click a one-time action for this hen.
		  gameObject.GetComponent<BoxCollider> ().enabled = false;
		  StartCoroutine (ShowDirt (gameObject));
	  }

	  IEnumerator InstiationOfHens(){
		  yield return new WaitForSeconds (7f);
		  // A new hen spawns only while fewer than five hens have come, so five make a round.
		  if (GameManager.Instance.duckcounter < 5) {
			  FindObjectOfType<HenFarming> ().Initilizeduck ();
		  } else {
			  Debug.Log ("Done End of the Game ");
		  }
	  }

	  IEnumerator ShowDirt(GameObject HenObj){
		  // This relies on the same child layout that HenSpa uses: the leg group at child 1 with
		  // each leg's dirt as its first child, and the body dirt at children 2 and 3.
		  GameObject leg1dirt = HenObj.transform.GetChild (1).GetChild (0).GetChild (0).gameObject;
		  GameObject leg2dirt = HenObj.transform.GetChild (1).GetChild (1).GetChild (0).gameObject;
		  GameObject bodydirt = HenObj.transform.GetChild (2).gameObject;
		  GameObject bodydirt2 = HenObj.transform.GetChild (3).gameObject;
		  yield return new WaitForSeconds (1f);
		  // Dirt builds in steps: alpha 0.3 over 2 seconds, then 0.7, then fully opaque, while the
		  // second body dirt goes straight to 1 during the second step.
		  iTween.FadeTo (leg1dirt, iTween.Hash ("a", .3f, "time", 2f, "easetype", "linear"));
		  iTween.FadeTo (leg2dirt, iTween.Hash ("a", .3f, "time", 2f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt, iTween.Hash ("a", .3f, "time", 2f, "easetype", "linear"));
		  yield return new WaitForSeconds (2f);
		  iTween.FadeTo (leg1dirt, iTween.Hash ("a", .7f, "time", 1f, "easetype", "linear"));
		  iTween.FadeTo (leg2dirt, iTween.Hash ("a", .7f, "time", 1f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt, iTween.Hash ("a", .7f, "time", 1f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt2, iTween.Hash ("a", 1f, "time", 2f, "easetype", "linear"));
		  yield return new WaitForSeconds (1f);
		  iTween.FadeTo (leg1dirt, iTween.Hash ("a", 1f, "time", 1f, "easetype", "linear"));
		  iTween.FadeTo (leg2dirt, iTween.Hash ("a", 1f, "time", 1f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt, iTween.Hash ("a", 1f, "time", 1f, "easetype", "linear"));
		  // After the third hen the skip button slides in; after the fifth, the next button
		  // appears and skip moves out to y -4.3.
		  if (GameManager.Instance.duckcounter == 3) {
			  yield return new WaitForSeconds (1f);
			  iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -2, "easetype", iTween.EaseType.easeOutBack, "speed", 2f));
		  }
		  if (GameManager.Instance.duckcounter == 5) {	  
			  iTween.MoveTo (GameObject.Find ("nextButton"), iTween.Hash ("y", -1, "easetype", iTween.EaseType.easeOutBack, "speed", 2f));
			  iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -4.3f, "easetype", iTween.EaseType.easeOutBack, "speed", 2f));
		  }
		  yield return new WaitForSeconds (2.5f);
		  // The camera moves back to x -4.8 only while hens remain, ready for the next one.
		  if (GameManager.Instance.duckcounter < 5) {
			  iTween.MoveTo (GameObject.Find ("Main Camera"), iTween.Hash ("x", -4.8, "speed", 4f, "easetype", "linear"));
		  }
	  }
	

	  void Update () {
		
			// Once the hen is past x -0.94 this stays true, so the leg group is activated and the
			// rotation requests repeat every frame from then on.
			if (this.gameObject.transform.position.x >= -0.94f) {
				this.gameObject.transform.GetChild (1).gameObject.SetActive (true);
				flag = true;
			}	
		
		  if (flag) {
			  iTween.RotateTo (this.gameObject.transform.GetChild (1).GetChild (0).gameObject, iTween.Hash ("z", 0   , "time", 1, "easetype", "linear"));
			  // Only the second leg's tween calls StartFootAniamtion on completion, which hands
			  // the legs over to their Animator.
			  iTween.RotateTo (this.gameObject.transform.GetChild (1).GetChild (1).gameObject, iTween.Hash ("z", 0, "time", 1, "easetype", "linear","OnComplete","StartFootAniamtion","OncompleteTarget",this.gameObject));
			  flag = false;
		  }
	  }
	void StartFootAniamtion (){
		this.gameObject.transform.GetChild (1).GetComponent<Animator> ().enabled = true;
	}
  }
