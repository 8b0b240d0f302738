/*
 * Runs the first quest, finding the bag, with the PlayerPrefs key Task1 marking it done. Awake
 * restores the finished state and moves Player to Spawn, while Start shows the arrow and hides the
 * bag button on a fresh run. Picked saves completion, shows the bag button and destroys the arrow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Task1 : MonoBehaviour {
		
	public static Task1 task1;
	public Text MessageText;
	public GameObject BagButton;
	public GameObject Bag;
	public GameObject ArrowDirection;
	public Transform Spawn;
	public GameObject Player;

	void Awake () {
		task1 = this;
		if (PlayerPrefs.HasKey ("Task1")) {
			BagButton.SetActive(true);
			Bag.SetActive (false);
			ArrowDirection.SetActive(false);
			MessageText.text = string.Empty;
			Player.transform.position = Spawn.position;
		} 
	}
	
	void Start () {

		if (!PlayerPrefs.HasKey ("Task1")) {
			BagButton.SetActive(false);
			ArrowDirection.SetActive(true);
			StartCoroutine (WaitToHideMessage());
		}
	}

	/// <summary>
	/// Called when the introduction ends; HideMsg clears the message after two seconds.
	/// </summary>
	public void findBag () { 
		MessageText.text = "Find your Bag at Seashore";
		StartCoroutine(HideMsg());
	}
	
	IEnumerator HideMsg() {
		yield return StartCoroutine(WaitToHideMessage());
		MessageText.text = string.Empty;
	}
	
	public IEnumerator WaitToHideMessage() {
		yield return new WaitForSeconds (2.0f);
	}

	public void Picked () {
		BagButton.SetActive(true);
		PlayerPrefs.SetInt ("Task1", 1);
		Bag.SetActive(false);
		Destroy(ArrowDirection);
	}

}
