using UnityEngine;

/// <summary>
/// The character shown on the UI; it holds the fire once the fire is bought.
/// </summary>
public class UIcharacter : MonoBehaviour
{
	public static UIcharacter UIchar;
	public GameObject CharacterFire;

	void Awake()
	{
		UIchar = this;
	}

	void Start()
	{
		CharacterFire.SetActive(false);
	}

	public void ShowFire()
	{
		CharacterFire.SetActive(true);
	}
}
