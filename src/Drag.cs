  /*
   * Lets the player drag an object with the pointer and then snaps it back to where the press
   * began. The object's start position is kept in the shared GameManager between the press and the
   * release. Objects named shampoo, shower, brush or spray start an effect on press and stop or
   * reverse it on release. Objects tagged egg are raised in sorting order while held.
   */
  using UnityEngine;
  using UnityEngine.SceneManagement;
  /// <summary>
  /// Unity sends OnMouse callbacks only to objects with a collider, so the attribute keeps dragging
  /// working.
  /// </summary>
  [RequireComponent(typeof(BoxCollider))]
  public class Drag:MonoBehaviour {
	  /// <summary>
	  /// events
	  /// </summary>
	  public event System.Action ActionDownEvent;
	  public event System.Action ActionMoveEvent;
	  public event System.Action ActionUpEvent;


	  /// <summary>
	  /// args
	  /// </summary>
	  bool isDrag = false;
	  Vector3 screenPoint;
	  Vector3 offset;

	  void OnMouseDown() {
		  // The offset keeps the grab point under the pointer, so the object does not jump to
		  // centre itself on the cursor.
		  offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		  Cursor.visible = true;

		  if (ActionDownEvent != null) {
			  ActionDownEvent ();
		  }

		  isDrag = true;

	
		  // OnMouseUp reads this value back, and each new press overwrites it.
		  GameManager.Instance.is_old_position = this.gameObject.transform.position;

		  if (this.gameObject.transform.tag == "egg") {
			  gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 18;
		  }
	
		  if (gameObject.transform.name == "shampoo") {
			  print ("Shampoo");
			  GameObject.Find ("shampooParicle").GetComponent<ParticleSystem> ().Play();
		  }
	
		  if (gameObject.name == "shower") {
			  GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Play();
		  }
	
		  if (gameObject.name == "brush") {
			  iTween.RotateTo (gameObject, iTween.Hash ("z", -100f, "easetype", "linear", "time", 1f));
		  }

		  if (gameObject.name == "spray") {
			  // The effect played is the entry at the index held in GameManager.Instance.spray.
			  FindObjectOfType<chickenSpray> ().spray [GameManager.Instance.spray].Play ();
		  }

		  GameObject.Find ("clicksound").GetComponent<AudioSource> ().Play ();
	  }

	  void OnMouseDrag() {
		  Vector3 centerScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		  transform.position = Camera.main.ScreenToWorldPoint (centerScreenPoint) + offset;

	 
		  if (ActionMoveEvent != null) {
			  ActionMoveEvent ();
		  }
	  }

	   
	  void OnMouseUp() {
		  Cursor.visible = true;

		  // The up event fires before the snap back, so its handlers still see where the object
		  // was dropped.
		  if (ActionUpEvent != null) {
			  ActionUpEvent ();
		  }

	    
		  gameObject.transform.position = GameManager.Instance.is_old_position;

	   
		  if (this.gameObject.transform.tag == "egg") {
			  gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;
		  }
	
		  if (gameObject.transform.name == "shampoo") {
			  GameObject.Find ("shampooParicle").GetComponent<ParticleSystem> ().Stop();
		  }
	
		  if (gameObject.name == "shower") {
			  GameObject.Find ("showerParticle").GetComponent<ParticleSystem> ().Stop ();
		  }
	
		  if (gameObject.name == "brush") {
			  iTween.RotateTo (gameObject, iTween.Hash ("z", 180f, "easetype", "linear", "time", 0.1f));
		  }

		  if (gameObject.name == "spray") {
			  FindObjectOfType<chickenSpray> ().spray [GameManager.Instance.spray].Stop ();
		  }
	  }

  }
