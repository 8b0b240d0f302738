using UnityEngine;

/// <summary>
/// Shows the fire in the world once it is bought.
/// </summary>
public class FireManager : MonoBehaviour
{
	public static FireManager Fire;
	public GameObject WorldFire;

	void Awake()
	{
		Fire = this;
	}

	void Start()
	{
		WorldFire.SetActive(false);
	}

	public void FireBuyed()
	{
		WorldFire.SetActive(true);
	}
}
