/*
 * Plays the knife attack when the Attack button is pressed. Depending on two flags that this class
 * never writes, it either cuts the tree targeted by RaycastCamera or damages the targeted animal.
 */
using UnityEngine;

public class KnifeAttackMechanim : MonoBehaviour
{
	
	public static KnifeAttackMechanim Knife;
	private Animator Anim;
	public AudioClip KnifeAttack;	
	public AudioClip KnifeWoodCut;
	public bool treeRaycast;
	public bool AnimalRaycast;
	public RaycastCamera SendTreeBarMsg;
	
	void Awake()
	{
		Knife = this;
		Anim = GetComponent<Animator>();
		// SendTreeBarMsg must already be assigned in the inspector; this line only looks up the
		// RaycastCamera on that same object.
		SendTreeBarMsg = SendTreeBarMsg.GetComponent<RaycastCamera>();
	}
	
    void Update()
    {   
        if(Input.GetButtonDown("Attack"))
        {
			OnAttackButtonDown();
        }
        if(Input.GetButtonUp("Attack"))
        {
			OnAttackButtonUp();
        }
    }
	
	public void OnAttackButtonDown()
	{
		Anim.SetBool("Attack", true);
		if (treeRaycast)
		{
			GetComponent<AudioSource>().PlayOneShot(KnifeWoodCut);
			SendTreeBarMsg.TreeBarReduce();
		}
		if (!treeRaycast && !AnimalRaycast)
		{
			GetComponent<AudioSource>().PlayOneShot(KnifeAttack);
		}		
		if (AnimalRaycast)
		{
			GetComponent<AudioSource>().PlayOneShot(KnifeAttack);
			SendTreeBarMsg.SendKnifeDamage();
		}
	}
	
	public void OnAttackButtonUp()
	{
		Anim.SetBool("Attack", false);
	}
}
