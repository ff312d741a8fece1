/*
 * Spawns five hens of the chosen kind and walks them one at a time to hentarget. feefingMouseDown
 * calls MoveHentoTarget again after each feeding.
 */
using UnityEngine;

public class feedingHen:MonoBehaviour{

	public GameObject[] HenPrefab ;
	GameObject[] hen;
	public GameObject  hentarget;
	float speed = 3.0f;
	void Start () {
		Camera.main.aspect = 1.5f;

		hen = new GameObject[5];
		for (int j= 0; j< 5;j++){
			hen [j] = Instantiate (HenPrefab[GameManager.Instance.duckNumber]);
		}
		GameManager.Instance.duckFeeded = 0;
		MoveHentoTarget ();
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomBanner);
	}

	public void MoveHentoTarget(){

		// duckFeeded selects the next hen, so it must stay below 5 when this runs.
		iTween.MoveTo (hen [GameManager.Instance.duckFeeded],iTween.Hash("position" ,hentarget.transform.position,"easetype","linear","speed",2f));
	}
	void Update () {
		// Runs on every frame while exactly three hens have been fed.
		if (GameManager.Instance.duckFeeded == 3) {
			iTween.MoveTo (GameObject.Find ("skip"), iTween.Hash ("y", -2, "speed", 2f, "easetype", iTween.EaseType.easeOutBack));
		}
	}
}
