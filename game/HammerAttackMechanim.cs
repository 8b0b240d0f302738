using UnityEngine;

/// <summary>
/// Player axe, the knife's twin: plays the swing and, when treeRaycast or AnimalRaycast is set,
/// cuts the tree or damages the animal twice as hard as the knife through RaycastCamera.
/// </summary>
public class HammerAttackMechanim : MonoBehaviour
{
	public static HammerAttackMechanim AxeAttack;
	private Animator Anim;
	public AudioClip AxeAttackSound;
	public AudioClip AxeWoodCut;
	public bool treeRaycast;
	public bool AnimalRaycast;
	public RaycastCamera SendTreeBarMsg;

	void Awake()
	{
		AxeAttack = this;
		Anim = GetComponent<Animator>();
	}

	void Update()
	{
		if(Input.GetButtonDown("Attack"))
		{
			Anim.SetBool("Attack", true);
			GetComponent<AudioSource>().PlayOneShot(treeRaycast ? AxeWoodCut : AxeAttackSound);
			if (treeRaycast)
			{
				SendTreeBarMsg.TreeBarReduceAxe();
			}
			if (AnimalRaycast)
			{
				SendTreeBarMsg.SendAxeDamage();
			}
		}
		if(Input.GetButtonUp("Attack"))
		{
			Anim.SetBool("Attack", false);
		}
	}
}
