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
}
