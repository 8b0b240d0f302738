/*
 * Tracks health and food bars plus counts of Health, Food and Mushroom items. Food drains every
 * frame, health drains only on frames when HealthDieying is set, and an empty bar calls
 * PauseMenuScript.Die. Counts rise through pickups and fall when the buttons spend them to refill
 * bars. Each change is written to PlayerPrefs, so the counts persist while the bars start full in
 * every scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PlayerHealth : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so that RaycastCamera can reach PickedMushroom; with several instances, the
	/// last Awake wins.
	/// </summary>
	public static PlayerHealth PlayerH;
	public int StartingHealth = 100;                            // The amount of health the player starts the game with.
	public int CurrentHealth;                                   // The current health the player has.
	public Image HealthBar;
	public Image FoodBar;
	
	public Text HealthText;
	public Text FoodText;
	public Text MushroomText;
	
	private int HealthCount;
	private int FoodCount;
	private int MushroomCount;
	
	private bool msgTexthide;
	public bool HealthDieying;
	public Image BloodEffect;
	public AudioClip HealthPickSound;
	
	public Text MessageText;
	
	void Awake ()
	{
		PlayerH = this;
		CurrentHealth = StartingHealth;
	}
	
	
	void Start () {
		MessageText.text = string.Empty;
		HealthBar.fillAmount = 1.0f;
		FoodBar.fillAmount =  1.0f;
		HealthCount = PlayerPrefs.GetInt("HealthCount");
		HealthText.text = HealthCount.ToString();
		FoodCount = PlayerPrefs.GetInt("FoodCount");
		FoodText.text = FoodCount.ToString();
		MushroomCount = PlayerPrefs.GetInt("MushroomCount");
		MushroomText.text = MushroomCount.ToString();
		BloodEffect.enabled = false;
		HealthDieying = false;
		StartCoroutine(WaitToHideMessage());
	}

	void Update ()
	{
		// Image.fillAmount clamps to 0..1, so the drain settles on exactly 0 and the test below
		// can match; at 0.00005 a frame, a full bar lasts 20000 frames.
		FoodBar.fillAmount -= 0.00005f;
		if(HealthBar.fillAmount == 0f || FoodBar.fillAmount == 0f) {
			BloodEffect.enabled = false;
			PauseMenuScript.Die();
		}

		// The flag is cleared at the end of every Update, so it must be set again each frame to
		// keep draining, which takes 1000 frames from full to empty.
		if(HealthDieying) {
			HealthBar.fillAmount -= 0.001f;
			BloodEffect.enabled = true;
		} else if (!HealthDieying ) {
			BloodEffect.enabled = false;
		}
		HealthDieying = false;

	}

	void OnTriggerEnter(Collider other) {
		if(other.transform.tag == "Health") {
			GetComponent<AudioSource> ().PlayOneShot (HealthPickSound);
			HealthCount ++;
			PlayerPrefs.SetInt("HealthCount", HealthCount);
				HealthText.text = HealthCount.ToString();
			Destroy(other.gameObject);
		}
		else if(other.transform.tag == "Food") {
			GetComponent<AudioSource> ().PlayOneShot (HealthPickSound);
				FoodCount ++;
			PlayerPrefs.SetInt("FoodCount", FoodCount);
				FoodText.text = FoodCount.ToString();
			Destroy(other.gameObject);
		}
	}


	public void PickedMushroom () {
		
		GetComponent<AudioSource> ().PlayOneShot (HealthPickSound);
		MushroomCount ++;
		
		PlayerPrefs.SetInt("MushroomCount", MushroomCount);
		
		MushroomText.text = MushroomCount.ToString();
		
	}

	/// <summary>
	/// Spends one item for 0.15 of the bar, clamped at 1; with none left, it shows a message that
	/// HideMsg clears after two seconds.
	/// </summary>
	public void OnHealthButtonDown () {
			if(HealthCount > 0) {
				HealthBar.fillAmount += 0.15f;
				HealthCount --;
				PlayerPrefs.SetInt("HealthCount", HealthCount);
				HealthText.text = HealthCount.ToString();
			} else if(HealthCount <= 0){
				MessageText.text = "No Health";
				StartCoroutine(HideMsg());
			}
	}

	public void OnFoodButtonDown () {
		if(FoodCount > 0) {
			FoodBar.fillAmount += 0.15f;
			FoodCount --;
			PlayerPrefs.SetInt("FoodCount", FoodCount);
			FoodText.text = FoodCount.ToString();
		} else if (FoodCount <= 0){
			MessageText.text = "No Food";
			StartCoroutine(HideMsg());
		}
	}

	public void OnMushroomButtonDown () {
		if(MushroomCount > 0) {
			HealthBar.fillAmount += 0.30f;
			FoodBar.fillAmount += 0.30f;
			MushroomCount --;
			PlayerPrefs.SetInt("MushroomCount", MushroomCount);
			MushroomText.text = MushroomCount.ToString();
		} else if (MushroomCount <= 0){
			MessageText.text = "No Mushroom";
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

	/// <summary>
	/// With no items it nudges the bar up by 0.0001, with exactly one it shows Health is Full, and
	/// with two or more it does nothing.
	/// </summary>
	public void increaseHealth () {

		if(HealthCount < 1) {
			HealthBar.fillAmount += 0.0001f;
		} else if(HealthCount == 1){
			MessageText.text = "Health is Full";
			StartCoroutine(HideMsg());
		}

	}
}
