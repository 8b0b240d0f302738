/*
 * Steps through four tutorial panels in order: how to play, bag, map and game target, with each
 * Skip method showing only the next one. Awake shows the first panel only when the introduction
 * key is absent. The last step hides all panels, saves the key and asks Task1 to show its
 * find-the-bag message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartingIntroduction : MonoBehaviour {

	public GameObject Howtoplay;
	public GameObject BagIntroduction;
	public GameObject MapIntroduction;
	public GameObject GameTarget;


	void Awake () {

		if (PlayerPrefs.HasKey("introduction")) {
			
			Howtoplay.SetActive(false);
		    BagIntroduction.SetActive (false);
			MapIntroduction.SetActive(false);
			GameTarget.SetActive(false);
		
		} else {

			Howtoplay.SetActive(true);
			BagIntroduction.SetActive (false);
			MapIntroduction.SetActive(false);
			GameTarget.SetActive(false);
		}
	}

	public void SKipHowtoplay () {
		Howtoplay.SetActive(false);
		BagIntroduction.SetActive (true);
		MapIntroduction.SetActive(false);
		GameTarget.SetActive(false);
	}

	public void SkipBagIntroduction () {
		Howtoplay.SetActive(false);
		BagIntroduction.SetActive (false);
		MapIntroduction.SetActive(true);
		GameTarget.SetActive(false);
	}

	public void SkipMapIntroduction () {
		Howtoplay.SetActive(false);
		BagIntroduction.SetActive (false);
		MapIntroduction.SetActive(false);
		GameTarget.SetActive(true);
	}

	public void SKipGameTarget () {

		Howtoplay.SetActive(false);
		BagIntroduction.SetActive (false);
		MapIntroduction.SetActive(false);
		GameTarget.SetActive(false);

		// Stored as a float, but only HasKey is ever checked, so the stored value does not matter.
		PlayerPrefs.SetFloat ("introduction", 1);
		Task1.task1.findBag ();
	}
}
