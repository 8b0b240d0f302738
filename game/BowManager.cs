using UnityEngine;

/// <summary>
/// Shows the longbow in the hands once it is bought; the "BuyedBow" key keeps it across loads.
/// </summary>
public class BowManager : MonoBehaviour
{
	public static BowManager Bow;
	public GameObject Longbow;

	void Awake()
	{
		Bow = this;
	}

	void Start()
	{
		Longbow.SetActive(PlayerPrefs.HasKey("BuyedBow"));
	}

	public void BuyedBow()
	{
		Longbow.SetActive(true);
	}
}
