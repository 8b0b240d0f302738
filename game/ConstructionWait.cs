using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the construction panel for 2 seconds after every purchase.
/// </summary>
public class ConstructionWait : MonoBehaviour
{
	static ConstructionWait Wait;
	public GameObject ConstructionPanel;

	void Awake()
	{
		Wait = this;
	}

	void Start()
	{
		ConstructionPanel.SetActive(false);
	}

	public static void construct()
	{
		Wait.ConstructionPanel.SetActive(true);
		Wait.StartCoroutine(Wait.HidePanel());
	}

	IEnumerator HidePanel()
	{
		yield return new WaitForSeconds(2.0f);
		ConstructionPanel.SetActive(false);
	}
}
