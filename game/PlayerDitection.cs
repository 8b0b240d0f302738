using UnityEngine;

/// <summary>
/// Trigger that tells its IdleAnimal when the player comes within range and hands it the player
/// object.
/// </summary>
public class PlayerDitection : MonoBehaviour {
	public IdleAnimal SendAiAnimal;
	public AudioClip attackSound;
	private AudioSource audio;
	
	void Start()
	{
		audio = GetComponent<AudioSource>();
	}
	
	void OnTriggerEnter(Collider other)
	{
	    if(other.gameObject.tag == "Player")
	    {
		   SendAiAnimal.Player= other.gameObject;
		   SendAiAnimal.PlayerOnSight=true;
		   audio.PlayOneShot(attackSound);
	    }
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
	    {
		   // Player is only set while the player is inside this trigger; on exit it becomes null
		   // together with PlayerOnSight.
		   SendAiAnimal.Player = null;
		   SendAiAnimal.PlayerOnSight = false;	
		   GetComponent<AudioSource>().Stop();
	    }
	}	
}
