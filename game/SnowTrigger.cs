/*
 * Shows the snow particle object only while a Player-tagged collider is inside this trigger, and
 * hides it at Start and on exit.
 */
using UnityEngine;

public class SnowTrigger : MonoBehaviour {

	public GameObject SnowParticleSys;

	void Start () {
		SnowParticleSys.SetActive (false);
	}

	void OnTriggerEnter (Collider other) {
		
		if (other.transform.tag == "Player") {	
			SnowParticleSys.SetActive (true);
		}
	}	
	
	void OnTriggerExit (Collider other) {
		
		if(other.transform.tag =="Player") {
			SnowParticleSys.SetActive (false);
		}
	}
}
