/*
 * While the object named "farward" is held, the trolley character walks right toward x = 6 with
 * leg animation and rolling sound; release stops all three, and once it passes x = 5.2 the next
 * button slides into view.
 */
using UnityEngine;
using UnityEngine.UI;

public class trollyScript : MonoBehaviour {
	
	
	
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);
	
	}
	
	
void OnMouseDown()
{

	if (this.gameObject.name == "farward")
	{
		
		
		GameObject.Find("legs").GetComponent<Animator>().enabled = true;
		// Speed-based, so duration depends on remaining distance: from x = 0 it takes 3 seconds.
		iTween.MoveTo (GameObject.Find ("trollyCharacter"), iTween.Hash ("x", 6f, "speed", 2f, "easetype", "linear"));
		GameObject.Find("trolley moving").GetComponent<AudioSource>().Play();
	}
}

void OnMouseUp()
{

	if (this.gameObject.name == "farward")
	{
		GameObject.Find("legs").GetComponent<Animator>().enabled = false;
		// Stopping leaves the trolley where it is, so the next press resumes from there.
		iTween.Stop (GameObject.Find ("trollyCharacter"));
		GameObject.Find ("trolley moving").GetComponent<AudioSource> ().Stop ();
	}
}
	
	// Update is called once per frame
	void Update () {
		// 5.2 lies short of the target 6, so the button appears just before the trolley arrives.
		if (GameObject.Find("trollyCharacter").transform.position.x > 5.2f) 
		{
			iTween.MoveTo (GameObject.Find ("nextButton"), iTween.Hash ("y", -1f, "easetype", iTween.EaseType.easeOutBack, "speed", 3f));
		}
	}
}
