/*
 * Plays this object's AudioSource while a Player-tagged collider is inside the trigger, and stops
 * it on exit.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		
		if(other.transform.tag == "Player") {
			GetComponent<AudioSource>().Play ();
		}
	}

	void OnTriggerExit (Collider other) {
		
		if(other.transform.tag == "Player"){
			GetComponent<AudioSource>().Stop ();
		}
	}
}
