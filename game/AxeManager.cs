using UnityEngine;

/// <summary>
/// Keeps the axe hidden until it is bought, then puts it in the hands in place of the knife.
/// </summary>
public class AxeManager : MonoBehaviour
{
	public static AxeManager AxeMg;
	public GameObject Axe;
	public GameObject KnifeHand;

	void Awake()
	{
		AxeMg = this;
	}

	void Start()
	{
		Axe.SetActive(false);
	}

	public void BuyedAxe()
	{
		KnifeHand.SetActive(false);
		Axe.SetActive(true);
	}
}
