  /*
   * Slides the object at constant speed to x 9, keeping its height, and restarts the move
   * endlessly.
   */
  using UnityEngine;

  public class Clouds : MonoBehaviour {

	  void Start () {
		  Vector3 endValue = new Vector3(9,gameObject.transform.position.y,0);
		  iTween.MoveTo(this.gameObject,iTween.Hash("position",endValue, "easetype", "linear", "speed",1.5f, "looptype", "loop"));
	  }
  }
