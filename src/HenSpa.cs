  /*
   * Runs the hen washing scene, in which five hens ride a conveyor line and the player shampoos
   * and showers each one in turn. The counter field picks which shampoo bottle and which three
   * drops belong to the current hen. ShampooDrops grows the drops and sets GameManager.half.
   * OnClickShowerButton then uses the half and full flags to choose whether to fade the dirt
   * halfway, clear it, or re-enable the next shampoo. Most objects are looked up by name on each
   * use, so the scene must contain those names.
   */
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.UI;
  using UnityEngine.SceneManagement;
  public class HenSpa : MonoBehaviour {
	  // Use this for initialization
	  public GameObject[] shampoo;
	  public GameObject[] HensPrefab;
	  GameObject[] duck;
	  int counter;
	  int drop ;
	  void Start () {
		  Camera.main.aspect = 1.5f;
		  MoveLine ();
		  // Counter starts at 1, so the first hen uses shampoo[1] and index 0 is never activated
		  // here.
		  counter = 1;
		  shampoo [counter].SetActive (true);
		  duck = new GameObject[5];
		  for (int i = 0; i < 5; i++) {
			  // The prefab is whichever index the shared duckNumber holds, 1 by default.
			  duck [i] = Instantiate (HensPrefab [GameManager.Instance.duckNumber]);
			  if (GameManager.Instance.duckNumber == 2) {
				  iTween.MoveTo(duck [i], iTween.Hash ("y", -1.01f, "time", .01f));
			  }
			  // Each hen takes the position of the markers hen1 to hen5 and is parented to line,
			  // so it moves with the conveyor.
			  duck [i].transform.position = GameObject.Find ("hen" + (i + 1)).transform.position;
			  duck [i].transform.SetParent (GameObject.Find ("line").transform);
		  }
		  // Bubbles and water drops start hidden, faded to alpha 0 in 0.1 seconds.
		  FindAllGameObjectsOfsoapBubbles ();
		  GameManager.Instance.henspacount = 0; 
			DorbeVan. ShowAddBanner (DorbeVan.TeldetixAdPostion.TeldetixTopCenter);
	  }

	  public IEnumerator ShampooDrops(){
		  // Counters 1 to 5 map to the first of three consecutive drops, drop = 3 × counter − 2;
		  // for counter 2 the drops are 4, 5 and 6. Any other counter leaves drop equal to
		  // counter.
		  drop = counter;
		  switch (counter) {
		      case 1:
			      drop = 1;
			      break;
		      case 2:
			      drop = 4;
			      break;
		      case 3:
			      drop = 7;
			      break;
		      case 4:
			      drop = 10;
			      break;
		      case 5:
			      drop = 13;
			      break;
		  }
		  yield return new WaitForSeconds (1.5f);
		  GameObject.Find("shampooParticle").GetComponent<ParticleSystem> ().Play ();
		  GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Play ();
		  yield return new WaitForSeconds (1f);
		  // The three drops grow to full scale over 2.5 seconds, matching the wait that follows.
		  iTween.ScaleTo (GameObject.Find ("shampooDrop ("+drop+")"), iTween.Hash ("x",1,  "y", 1, "time", 2.5f, "easetype", "linear"));
		  iTween.ScaleTo (GameObject.Find ("shampooDrop ("+(drop+1)+")"), iTween.Hash ("x", 1, "y", 1, "time", 2.5f, "easetype", "linear"));
		  iTween.ScaleTo (GameObject.Find ("shampooDrop ("+(drop+2)+")"), iTween.Hash ("x", 1, "y", 1, "time", 2.5f, "easetype", "linear"));
		  yield return new WaitForSeconds (2.5f);
		  GameObject.Find("shampooParticle").GetComponent<ParticleSystem> ().Stop ();
		  yield return new WaitForSeconds (.5f);
		  GameObject.Find ("shampoosound").GetComponent<AudioSource> ().Stop ();
		  GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();

		  // After the fifth hen, counter still rises to 6, so the dirt coroutines, which read
		  // duck[counter - 2], still reach duck[4].
		  if (counter < 5) {
			  shampoo [counter].SetActive (false);
			  counter++;
			  shampoo [counter].SetActive (true);
		  } else {
			  print ("Incrimented for the Last ");
			  counter++;
		  }

		  GameObject.Find ("showerButton").GetComponent<Button> ().enabled = true;
		  // Setting half makes the next shower press run RemoveHalfDirt.
		  GameManager.Instance.half = true;
		  GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
	  }
		
	  IEnumerator RemoveHalfDirt(){
		  yield return new WaitForSeconds (1f);
		  iTween.FadeTo (GameObject.Find ("shampooDrop ("+drop +")"), iTween.Hash ("a", 0.5f, "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (GameObject.Find ("shampooDrop ("+(drop+1) +")"), iTween.Hash ("a", 0.5f , "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (GameObject.Find ("shampooDrop ("+(drop+2) +")"), iTween.Hash ("a", 0.5f , "time", 2.5f, "easetype", "linear"));
		  // ShampooDrops has already advanced counter, so counter - 2 is the hen just shampooed;
		  // after the first hen, counter is 2 and this reads duck[0]. The prefab must have its leg
		  // group at child 1 and two body dirt sprites at children 2 and 3.
		  GameObject leg1dirt = duck [counter - 2].transform.GetChild (1).GetChild (0).GetChild (0).gameObject;
		  GameObject leg2dirt = duck [counter - 2].transform.GetChild (1).GetChild (1).GetChild (0).gameObject;
		  GameObject bodydirt = duck [counter - 2].transform.GetChild (2).gameObject;
		  GameObject bodydirt2 = duck [counter - 2].transform.GetChild (3).gameObject;

		  iTween.FadeTo (leg1dirt, iTween.Hash ("a", 0.5f , "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (leg2dirt, iTween.Hash ("a", 0.5f , "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt, iTween.Hash ("a", 0.5f , "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt2, iTween.Hash ("a", 0.5f , "time", 2.5f, "easetype", "linear"));
		  yield return new WaitForSeconds (2.5f);
		  GameObject.Find ("hand (2)").GetComponent<SpriteRenderer> ().enabled = true;
		  GameObject.Find ("soap").GetComponent<BoxCollider> ().enabled = true;
		  GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
	  }
		
	  IEnumerator RemoveRemainingDirt(){
		  yield return new WaitForSeconds (1f);
		  iTween.FadeTo (GameObject.Find ("shampooDrop ("+drop +")"), iTween.Hash ("a", 0f, "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (GameObject.Find ("shampooDrop ("+(drop+1) +")"), iTween.Hash ("a", 0f , "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (GameObject.Find ("shampooDrop ("+(drop+2) +")"), iTween.Hash ("a", 0f , "time", 2.5f, "easetype", "linear"));
		  Debug.Log ("Hen is : " + (counter - 2));
		  GameObject leg1dirt = duck [counter - 2].transform.GetChild (1).GetChild (0).GetChild (0).gameObject;
		  GameObject leg2dirt = duck [counter - 2].transform.GetChild (1).GetChild (1).GetChild (0).gameObject;
		  GameObject bodydirt = duck [counter - 2].transform.GetChild (2).gameObject;
		  GameObject bodydirt2 = duck [counter - 2].transform.GetChild (3).gameObject;

		  iTween.FadeTo (leg1dirt, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (leg2dirt, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));
		  iTween.FadeTo (bodydirt2, iTween.Hash ("a", 0, "time", 2.5f, "easetype", "linear"));

		  // Bubble groups are numbered from 0, matching the hen index counter - 2.
		  foreach(Transform t in GameObject.Find("bubbles ("+ (counter- 2)+")").transform){
			  iTween.FadeTo (t.gameObject, iTween.Hash ("a", 0f, "time", 3f, "easetype", "linear"));
		  }
		  yield return new WaitForSeconds (3.5f);
		  GameObject.Find ("hand (3)").GetComponent<SpriteRenderer> ().enabled = true;
		  GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
	  }


	  public void MoveLine(){
		  GameObject.Find("henCollider").GetComponent<BoxCollider> ().enabled = true;
		  // The line moves toward x 48 at speed 2 while bolt (0) to bolt (17) spin endlessly;
		  // StopLine halts exactly these tweens and the sound.
		  iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 48f, "easetype", "linear", "speed", 2f));
		  for (int i = 0; i < 18; i++) {
			  iTween.RotateBy (GameObject.Find ("bolt ("+i+")"), iTween.Hash ("z", -45, "speed", 300, "easetype", "linear", "looptype", "loop"));
		  }
		  GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Play ();
	  }

	  public void StopLine(){
		  iTween.Stop (GameObject.Find ("line"));
		  for (int i = 0; i < 18; i++) {
			  iTween.Stop (GameObject.Find ("bolt ("+i+")"));
		  }
		  GameObject.Find ("conveyer_belt_sound").GetComponent<AudioSource> ().Stop ();
	  }

	  public void OnClickShowerButton(){
		  iTween.RotateBy (GameObject.Find ("showerButton"), iTween.Hash ("z", -45, "time", 1f, "easetype", "linear"));
		  GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		  StarshowerParticle ();
		  StartCoroutine (ShowWaterDrops());
		  // Half is checked before full, and each flag is cleared once used, so one press consumes
		  // one stage. With neither flag set, the press only re-enables the current shampoo after
		  // five seconds.
		  if (GameManager.Instance.half) {
			  StartCoroutine (RemoveHalfDirt ());
			  GameManager.Instance.half = false;
		  } else if (GameManager.Instance.full) {
			  StartCoroutine (RemoveRemainingDirt ());
			  GameManager.Instance.full = false;
		  } else {
				 StartCoroutine (EnableShampooboxCollider ());
		  }
	  }

	  IEnumerator StopParticle(){
		  yield return new WaitForSeconds (4);
		  GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Stop ();
		  GameObject.Find ("shower_sound").GetComponent<AudioSource> ().Stop ();
		  GameObject.Find ("Hit_04").GetComponent<ParticleSystem> ().Play ();
	  }

	  void StarshowerParticle(){
		  GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Play ();
		  GameObject.Find ("shower_sound").GetComponent<AudioSource> ().Play ();
		  // Started by name, this coroutine stops the water and its sound after four seconds.
		  StartCoroutine ("StopParticle");
	  }

	  IEnumerator EnableShampooboxCollider(){
		  yield return new WaitForSeconds (5f);
		  // Counter has already moved on, so this enables the bottle for the next hen.
		  shampoo [counter].GetComponent<BoxCollider> ().enabled = true;
		  GameObject.Find ("hand (1)").GetComponent<SpriteRenderer> ().enabled = true;
	  }

	  void FindAllGameObjectsOfsoapBubbles(){
		  foreach (GameObject go in FindObjectsOfType(typeof(GameObject))) {
			  if (go.transform.tag == "soapbubble" || go.transform.tag == "waterDrop") {
				  iTween.FadeTo (go, iTween.Hash ("a", 0f, "time", .1f));
			  }
		  }
	  }

	  public IEnumerator ShowWaterDrops(){
		  yield return new WaitForSeconds (2f);
		  // Five drops are shown, from dropstart to dropstart + 4; with the default of 1 these are
		  // waterDrop (1) to waterDrop (5). DisappearWaterDrops fades the same range.
		  int start = GameManager.Instance.dropstart;
		  int end = start + 4;
		  for (int i = start; i <= end; i++) {
			  iTween.FadeTo (GameObject.Find ("waterDrop (" + i + ")"), iTween.Hash ("a", 1f, "time", 3f, "easetype", "linear"));
		  }
	  }

	  public IEnumerator DisappearWaterDrops(){
		  yield return new WaitForSeconds (.5f);
		  int start = GameManager.Instance.dropstart;
		  int end = start + 4;
		  for (int i = start; i <= end; i++) {
			  iTween.FadeTo (GameObject.Find ("waterDrop (" + i + ")"), iTween.Hash ("a", 0f, "time", 2.5f, "easetype", "linear"));
		  }
	  }
	  // Update is called once per frame
	  void Update () {
		  // The check runs every frame, so while henspacount stays at 3, a new move of skip to y
		  // -2 is issued on each frame.
		  if (GameManager.Instance.henspacount == 3) {
			  iTween.MoveTo (GameObject.Find ("skip"),iTween.Hash("y",-2, "easetype",  "linear","speed",2f));
		  }
	  }
  }
