using UnityEngine;

public class HenFarming : MonoBehaviour {

	public GameObject[] HenPrefab;

	void Start () {
		GameManager.Instance.duckcounter = 0;
		Initilizeduck ();
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomBanner);
	}

	/// <summary>
	/// Brings in the next hen; duckcounter counts the hens of this round, so ShowDirt sees 3 for the
	/// third hen and 5 for the fifth.
	/// </summary>
	public void Initilizeduck(){
		Instantiate (HenPrefab [GameManager.Instance.duckNumber]);
		GameManager.Instance.duckcounter += 1;
	}

	/// <summary>
	/// Hides the dirt of every hen so ShowDirt can fade it in after a tap.
	/// </summary>
	public void FindAllGameObjectsOfDirt(){
		foreach (GameObject go in FindObjectsOfType(typeof(GameObject))) {
			if (go.transform.tag == "dirt") {
				iTween.FadeTo (go, iTween.Hash ("a", 0f, "time", .1f));
			}
		}
	}
}
