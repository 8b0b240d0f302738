using UnityEngine;

public class LongbowShoot : MonoBehaviour {
	
	public bool Arrow;
	public Transform arrowSpawn;
	public Transform projectile;
	public AudioClip drawSound;
	public AudioClip shootSound;
	/// <summary>
	/// Upper limit for draw power; power starts at zero.
	/// </summary>
	public int maxPower = 2000;
	private float power = 0;
	public float destroyTime = 10;
	public bool destroyArrows = false;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// With an arrow, holding Fire1 draws the bow and letting go shoots the arrow with the power
	/// drawn, which grows by maxPower a second.
	/// </summary>
	void Update () {
		if (!Arrow) {
			return;
		}
		if (Input.GetButtonDown("Fire1")) {
			GetComponent<AudioSource>().PlayOneShot(drawSound);
		}
		if (Input.GetButton("Fire1")) {
			power += maxPower * Time.deltaTime;
			if (power > maxPower) {
				power = maxPower;
			}
		}
		if (Input.GetButtonUp("Fire1")) {
			Transform arrow = Instantiate(projectile, arrowSpawn.position, arrowSpawn.rotation);
			arrow.GetComponent<Rigidbody>().AddForce(arrowSpawn.forward * power);
			GetComponent<AudioSource>().PlayOneShot(shootSound);
			Arrow = false;
			power = 0;
			if (destroyArrows) {
				Destroy(arrow.gameObject, destroyTime);
			}
		}
	}
}
