/*
 * Shows an exit dialog when Escape is pressed and handles its four buttons. Update opens the
 * dialog with a random tint and hides the main-page buttons. NoButton reverses both, YesButton
 * quits, and the rate and more-fun buttons open a link chosen by platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPopUp : MonoBehaviour
{
	// exit popup
	public GameObject ExitPopBg;
	public string RateUs_Android;
	public string MoreFun_Android;
	public string RateUs_iOS;
	public string MoreFun_iOS;
	public AudioSource buttonAudioSource ;
	public AudioClip buttonClickSound ;
	public Color[] arrayOfColors = new Color[7];
	public GameObject playOfMainPage;
	public GameObject rateOfMainPage;
	public GameObject moreFunOfMainPage;

	void Start()
	{
		// The dialog starts hidden, which is what lets the activeSelf check in Update open it.
		ExitPopBg.SetActive (false);
	}

	void Update()
	{
		// Exit popup
		if (Input.GetKey(KeyCode.Escape) && !ExitPopBg.activeSelf)
		{
			// Random.Range with ints excludes the upper bound, so with seven colours the index
			// runs from 0 to 6.
			ExitPopBg.GetComponent<Image>().color = arrayOfColors [Random.Range (0, arrayOfColors.Length)];
			Debug.Log ("Exit Button Pressed");
			ExitPopBg.SetActive(true);
			// The main-page objects are optional: unassigned ones are skipped here and in
			// NoButton.
			if (this.playOfMainPage != null) {
				this.playOfMainPage.SetActive (false);
			}
			if (this.rateOfMainPage != null) {
				this.rateOfMainPage.SetActive (false);
			}
			if (this.moreFunOfMainPage != null) {
				this.moreFunOfMainPage.SetActive (false);
			}
		}
	}


	// This is for Yes button funtionality of Exit button
	public void YesButton()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.Quit ();
	}



	// This is for No button funtionality of Exit popup
	public void NoButton()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		ExitPopBg.GetComponent<Image> ().color = Color.white;

		ExitPopBg.SetActive(false);
		if (this.playOfMainPage != null) {
			this.playOfMainPage.SetActive (true);
		}
		if (this.rateOfMainPage != null) {
			this.rateOfMainPage.SetActive (true);
		}
		if (this.moreFunOfMainPage != null) {
			this.moreFunOfMainPage.SetActive (true);
		}
	}

	public void rateButton()
	{
		buttonAudioSource.PlayOneShot (buttonClickSound);
		// The iOS link on an iPhone, the Android link elsewhere.
		Application.OpenURL (Application.platform == RuntimePlatform.IPhonePlayer ? RateUs_iOS : RateUs_Android);
	}

	public void moreFunButton()
	{

		buttonAudioSource.PlayOneShot (buttonClickSound);
		Application.OpenURL (Application.platform == RuntimePlatform.IPhonePlayer ? MoreFun_iOS : MoreFun_Android);
	}
}
