/*
 * Second quest, following the same pattern as Task1 with the key Task2. Once saved, Awake places
 * Player at Spawn2, hides the knife and shows the knife buttons and key; Picked applies and saves
 * that same state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task2 : MonoBehaviour {
		
	public static Task2 task2;
	public GameObject Knife;
	public GameObject KnifeButGrp;

	public GameObject Key;

	public Transform Spawn2;
	public GameObject Player;

	void Awake () {
		task2 = this;
		if (PlayerPrefs.HasKey ("Task2")) {

			Player.transform.position = Spawn2.position;
			Knife.SetActive(false);
			KnifeButGrp.SetActive (true);
			Key.SetActive (true);

		} 
	}
	
	void Start () {

		if (!PlayerPrefs.HasKey ("Task2")) {
			KnifeButGrp.SetActive(false);
			Knife.SetActive(true);
			Key.SetActive (false);

		}
	}
	void Update () {
	}

	public void Picked () {
		Knife.SetActive (false);
		KnifeButGrp.SetActive (true);
		Key.SetActive (true);
		PlayerPrefs.SetInt ("Task2", 1);
	}

}
