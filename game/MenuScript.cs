/*
 * Main menu: Continue appears only if the Played key exists. New Game wipes all saved prefs,
 * including the inventory counts, before setting that key and loading Level1.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	public GameObject Continue;

	void Awake()
	{
		if (PlayerPrefs.HasKey("Played"))
		{
			Continue.SetActive(true);
		}
		else
		{
			Continue.SetActive(false);
		}
	
	}
	public void OnContinue()
	{
	   Application.LoadLevel("Level1");
	}
	
	public void OnNewGame()
	{
	   PlayerPrefs.DeleteAll();
	   PlayerPrefs.SetInt("Played",1);
	   Application.LoadLevel("Level1");
	}

	public void OnQuitDown()
	{
		Application.Quit();
	}
}
