/*
 * Checks a moving arrow for obstacles each frame until its speed falls to 0.5 or below.
 */
using UnityEngine;

public partial class ArrowStuck : MonoBehaviour {

	RaycastHit hit;
	public AudioClip hitSound;
	void Update () {
		if(GetComponent<Rigidbody>().velocity.magnitude > 0.5f){
			CheckForObstacles();
		}
		else{
			// Disabling the component stops further Update calls, so a slowed arrow is never
			// checked again.
			enabled = false;	
		}
	}
}
