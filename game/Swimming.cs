/*
 * Switches the player between land and water. Entering a WaterTrigger sets InWater, hides the jump
 * image, hands and attack buttons, and starts the water sound; leaving reverses all of it. Each
 * Update then applies underwater fog and skybox below height 8, or surface settings above it, and
 * tells FirstPersonController which movement mode to use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class Swimming : MonoBehaviour {
	public static Swimming Swim;
	public float waterLevel;
	private Color normalColor;
	private Color UnderWaterColor;

	public Material SkyNormal;
	public Material SkyWater;

	public bool InWater;
	public GameObject PlayerHandsGrp;
	public GameObject PlayerAttackButtons;

	public Image Jump;
	public GameObject WaterSound;
	public FirstPersonController FPC;
	
	void Awake () {
		Swim = this;
	}

	void Start () {
		// Re-fetches the controller from the object already assigned in the Inspector, so FPC must
		// be set beforehand.
		FPC = FPC.GetComponent<FirstPersonController> ();
		WaterSound.SetActive (false);
		PlayerHandsGrp.SetActive (true);
		PlayerAttackButtons.SetActive (true);
	}

	void FixedUpdate () {

	}

	void Update () {
		if (InWater) {
						// At exactly 8 neither branch runs, so the previous fog and skybox stay;
						// above 8, PlayerSwimUpOnwater is called every frame.
						if (gameObject.transform.position.y < 8f) {
								RenderSettings.fog = true;
								RenderSettings.fogColor = new Color (0f, 191f / 255f, 1f);
								RenderSettings.fogDensity = 0.002f;
								RenderSettings.skybox = SkyWater;
						} else if (gameObject.transform.position.y > 8f) {
								RenderSettings.fog = false;
								RenderSettings.skybox = SkyNormal;
								FPC.PlayerSwimUpOnwater ();
						}
				}

				else if (!InWater) {
						FPC.PlayerOnLandUseDefaultSettings ();
				}

	}

	void OnTriggerEnter (Collider other) {

		if(other.transform.tag == "WaterTrigger"){	
			InWater = true;
			Jump.enabled = false;
			WaterSound.SetActive(true);
			PlayerHandsGrp.SetActive(false);
			PlayerAttackButtons.SetActive(false);
		}
}

	void OnTriggerExit (Collider other) {
		
		if(other.gameObject.tag == "WaterTrigger"){
			InWater = false;		
			Jump.enabled = true;
			WaterSound.SetActive(false);
			PlayerHandsGrp.SetActive(true);
			PlayerAttackButtons.SetActive(true);
		}
	}
}
