/*
 * Switches the HUD between three states: normal play with the minimap, a black screen with only
 * the back button, and the full map with time frozen. Each method sets every referenced object and
 * on-screen control explicitly, so a state does not depend on which one came before.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapButtonScript : MonoBehaviour
{
	public GameObject MiniMapCam;
	public GameObject BlackImage;
	public GameObject MaxMapCam;
	public GameObject BackButton;
	public GameObject PlayerBarsgrp;
	public GameObject PauseButton;
	public GameObject CloseButton;
	public Image turningCamera;
	public Image movingJoy;
	public Image Jump;
	public Text JumpText;
	
	void Start()
	{
		Time.timeScale = 1.0f;
		MiniMapCam.SetActive (true);
		BlackImage.SetActive (false);
		MaxMapCam.SetActive(false);
		CloseButton.SetActive(false);
		BackButton.SetActive (false);
		PlayerBarsgrp.SetActive (true);
		PauseButton.SetActive (true);
		turningCamera.enabled = true;
		movingJoy.enabled = true;
		Jump.enabled = true;
		JumpText.enabled = true;
	}
	
	/// <summary>
	/// Leaves Time.timeScale unchanged, so the game keeps running behind the black image.
	/// </summary>
	public void OnButtonDown()
	{
		MiniMapCam.SetActive (false);
		BlackImage.SetActive (true);
		MaxMapCam.SetActive(false);
		CloseButton.SetActive(false);
		BackButton.SetActive(true);
		PlayerBarsgrp.SetActive (false);
		PauseButton.SetActive (false);
		turningCamera.enabled = false;
		movingJoy.enabled = false;
		Jump.enabled = false;
		JumpText.enabled = false;		
	}
	
	public void BackButtonDown()
	{
		Time.timeScale=1.0f;
		MiniMapCam.SetActive (true);
		BlackImage.SetActive (false);
		MaxMapCam.SetActive(false);
		CloseButton.SetActive(false);
		BackButton.SetActive(false);
		PlayerBarsgrp.SetActive (true);
		PauseButton.SetActive (true);
		turningCamera.enabled = true;
		movingJoy.enabled = true;
		Jump.enabled = true;
		JumpText.enabled = true;		
	}
	
	public void OnMapButtonDown()
	{
		MiniMapCam.SetActive(false);
		BlackImage.SetActive(false);
		MaxMapCam.SetActive(true);
		CloseButton.SetActive(true);
		// Time stops while the full map is open; BackButtonDown and OnMapClosebuttonDown restore
		// it to 1.
		Time.timeScale = 0.0f;
		BackButton.SetActive(true);
		PlayerBarsgrp.SetActive(false);
		PauseButton.SetActive(false);
		turningCamera.enabled = false;
		movingJoy.enabled = false;
		Jump.enabled = false;
		JumpText.enabled = false;		
	}
	
	/// <summary>
	/// Restores time first, then falls into the black-screen state rather than going straight back
	/// to play.
	/// </summary>
	public void OnMapClosebuttonDown()
	{
		Time.timeScale=1.0f;
		OnButtonDown();
	}
}
