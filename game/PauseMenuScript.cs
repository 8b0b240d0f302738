/*
 * Runs the pause and death menus, toggling the HUD and freezing Time.timeScale while either menu
 * is open. Die() is static so any script can flag the death; Update then shows the death panel on
 * every frame that the flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuScript : MonoBehaviour
{
	public GameObject PauseButton;
	public GameObject PauseMenuPanel;
	public GameObject DieMenuPanel;
	public GameObject PlayerBarsgrp;
	public Image turningCamera;
	public Image movingJoy;
	public Image Jump;
	public Text JumpText;
	
	static bool Dead = false;

	void Start()
	{
		Time.timeScale = 1.0f;
		PauseButton.SetActive(true);
		PauseMenuPanel.SetActive(false);
		DieMenuPanel.SetActive(false);
		PlayerBarsgrp.SetActive(true);
		turningCamera.enabled = true;
		movingJoy.enabled = true;
		Jump.enabled = true;
		JumpText.enabled = true;
		// The static flag outlives scene loads, so a restart must clear it here.
		Dead = false;
		}
	void Update()
	{
	  if (Dead)
	  {
		DieMenuPanel.SetActive(true);
		PauseButton.SetActive(false);
		PlayerBarsgrp.SetActive(false);
		turningCamera.enabled = false;
		movingJoy.enabled = false;
		Jump.enabled = false;
		JumpText.enabled = false;
		Time.timeScale = 0.0f;
	  }	
	}
	
	public void PauseButtonDown()
	{
		PauseButton.SetActive(false);
		PauseMenuPanel.SetActive(true);
		PlayerBarsgrp.SetActive(false);
		turningCamera.enabled = false;
		movingJoy.enabled = false;
		Jump.enabled = false;
		JumpText.enabled = false;
		// An interstitial ad is requested each time the game is paused.
		AdmobInterstitial.admobInterstitial.RequestInterstitialAd();
		Time.timeScale = 0.0f;		
	}
	
	public void ResumeButtonDown()
	{
		PauseButton.SetActive(true);
		PauseMenuPanel.SetActive(false);
		PlayerBarsgrp.SetActive(true);
		turningCamera.enabled = true;
		movingJoy.enabled = true;
		Jump.enabled = true;
		JumpText.enabled = true;
		Time.timeScale = 1.0f;		
	}
	
	
	public void RestartButtonDown()
	{	
		// Time.timeScale is global and survives a scene load, so it is reset before loading to
		// keep the new scene from starting frozen.
		Time.timeScale = 1.0f;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void HomeButtonDown()
	{	
		Time.timeScale = 1.0f;
		Application.LoadLevel("MainMenu");
    }
	
	public static void Die()
	{
		Dead = true;
	}

}
