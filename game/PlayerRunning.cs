/*
 * Drives a stamina bar for running: it refills 0.0002 a frame while walking and drains 0.001 while
 * running, and reaching 0 calls Stoprun. The run button works only above 0.1, and starting and
 * stopping swap the buttons, the run effect and FirstPersonController's run mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRunning : MonoBehaviour {

	public Image RunEffect;
	public Image RunBar;

	private bool run;
	public GameObject RunButton;
	public GameObject StopButton;

	void Start () {
		RunEffect.enabled =  false;
		RunBar.fillAmount = 0f;
		RunButton.SetActive (true);
		StopButton.SetActive (false);
	}

	void Update () {
		if (!run) {
			RunBar.fillAmount += 0.0002f;
		}

		if (run) {
			RunBar.fillAmount -= 0.001f;
		}

		if (RunBar.fillAmount == 0f) {
			Stoprun();
		}

	}
    
	public void onRunButtondown () {

		if (RunBar.fillAmount > 0.1f) {
			run = true;
			UnityStandardAssets.Characters.FirstPerson.FirstPersonController.msgRun();
			RunEffect.enabled = true;
			RunButton.SetActive (false);
			StopButton.SetActive (true);
		}
	}

	public void Stoprun () {
		run = false;
		UnityStandardAssets.Characters.FirstPerson.FirstPersonController.msgStopRun();
		RunEffect.enabled = false;
		RunButton.SetActive (true);
		StopButton.SetActive (false);
	}


}
