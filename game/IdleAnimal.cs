/*
 * Drives a wild animal with a NavMeshAgent. It idles until PlayerOnSight is set by a trigger, then
 * either runs to a point 15 units from the player on its own side (Flee) or closes to 2.6 units
 * and attacks (Attack). An arrow hit sets Die; Update then plays the death once and starts a
 * coroutine that swaps the animal for meat after five seconds.
 */
using UnityEngine;
using System.Collections;

public class IdleAnimal : MonoBehaviour
{
	public enum AnimalType
	{
		Flee,
		Attack
	};
	
	private NavMeshAgent agent;
	public bool PlayerOnSight;
	public GameObject Player;
	public AnimalType type;
	public bool Die;
	public GameObject Skullpref;
	public GameObject MeatPref;
	public AudioClip DieSound;
	public AudioClip attackSound;
	// Use this for initialization
	void Start ()
	{
		agent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!Die)
		{
			if (!PlayerOnSight)
			{
				GetComponent<Animation>().Play("idle1");
				agent.speed = 0;	
			}
			
			else if (PlayerOnSight)
			{
				// Player must already be assigned here; PlayerDitection sets it when the player
				// enters its trigger. Flee example: with the animal at (10,0,0) and the player at
				// the origin, the destination is (15,0,0).
				if (type == AnimalType.Flee)
				{
					Vector3 dirToPlayer = transform.position - Player.transform.position;
					agent.SetDestination(Player.transform.position + (dirToPlayer.normalized * 15));
				}
				else if (type == AnimalType.Attack)
				{
					// The agent stops 2.6 units short, on the animal's side, so it ends up beside
					// the player rather than on the player's position.
					Vector3 dirToPlayer = Player.transform.position - transform.position;
					agent.SetDestination(Player.transform.position - ((dirToPlayer.normalized) * 2.6f));
					// While the agent is within 0.5 of that point, the player health flag is set
					// again on every frame.
					if (agent.remainingDistance < 0.5f)
					{
						PlayerHealth.PlayerH.HealthDieying = true;
					}
					if (agent.remainingDistance < 0.5f && !GetComponent<Animation>().IsPlaying("attack1"))
					{
						GetComponent<Animation>().Play("attack1");
					}
				}
				if (agent.remainingDistance > 0.5f)
				{
					GetComponent<Animation>().Play("run");
				}
				// Speed is raised only while the run clip plays, so during the attack clip the
				// agent keeps whatever speed it last had.
				if (GetComponent<Animation>().IsPlaying("run"))
				{
					agent.speed = 7.0f;
				}				
			}
		}
		
		// Runs once, as the collider is turned off here; the death sound and food are not repeated.
		else if (Die && GetComponent<Collider>().enabled)
		{
			agent.speed = 0;
			GetComponent<Animation>().Play("death");
			GetComponent<Collider>().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(DieSound);
			SendFood();
		}	
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (other.transform.tag == "Arrow")
		{
			GameObject Skull = Instantiate(Skullpref, this.transform.position, Quaternion.identity);
			Skull.transform.position = new Vector3(transform.position.x, transform.position.y , transform.position.z);
			Die=true;
		}
	}
	
	IEnumerator Food()
    {
        yield return new WaitForSeconds(5);
		Instantiate(MeatPref, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
	
	void SendFood()
	{
		StartCoroutine(Food());
	}
	
	void OnTriggerEnter(Collider other)
	{
	    if(other.gameObject.tag == "Player")
	    {
		   PlayerOnSight = true;
		   GetComponent<AudioSource>().PlayOneShot(attackSound);
	    }
	}	
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
	    {
		   PlayerOnSight = false;
		   GetComponent<AudioSource>().Stop();
	    }
	}		
}
