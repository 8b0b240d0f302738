/*
 * Third quest: picking up the key sets key and saves Task3, after which BoxOpen plays the box's
 * Open animation and loads the Completed scene. Awake restores the key and moves Player to Spawn3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Task3 : MonoBehaviour {
	
	public static Task3 task3;
	public GameObject Key;

	public Transform Spawn3;
	public GameObject Player;
	public bool key;
	public GameObject Box;
	public Text MessageText;

	void Awake () {
		task3 = this;
		if (PlayerPrefs.HasKey ("Task3")) {
			
			Player.transform.position = Spawn3.position;
			Key.SetActive(false);
			key = true;
		} 
	}
	
	void Start () {
		StartCoroutine(WaitToHideMessage());
	}
	void Update () {
	}
	
	public void Picked () {
		Key.SetActive (false);
		key = true;

		PlayerPrefs.SetInt ("Task3", 1);
	}

	/// <summary>
	/// Without the key, it shows Find Key, which HideMsg clears two seconds later.
	/// </summary>
	public void BoxOpen() {
		if (key) {
			Box.GetComponent<Animation>().Play("Open");
			Application.LoadLevel("Completed");
		} else {
			MessageText.text = "Find Key";
			StartCoroutine(HideMsg());
		}
	}
	
	public IEnumerator WaitToHideMessage() {
		yield return new WaitForSeconds (2.0f);
	}
	
	IEnumerator HideMsg() {
		yield return StartCoroutine(WaitToHideMessage());
		MessageText.text = string.Empty;
	}
}
