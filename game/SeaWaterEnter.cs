/*
 * When a Player-tagged collider enters this trigger, it turns on global blue fog with density 0.1;
 * nothing here turns the fog off.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class SeaWaterEnter : MonoBehaviour {

	public float waterLevel;
	private bool isUnderWater;
	private Color normalColor;
	private Color UnnderWaterColor;

	void Start () {
	
	}

	void OnTriggerEnter (Collider other) {
		
		if (other.transform.tag == "Player") {	

			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color (0.2f, 0.4f, 0.7f, 0.5f);
			RenderSettings.fogDensity = 0.1f;
		}
	}
}
