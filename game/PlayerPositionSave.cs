using UnityEngine;

public class PlayerPositionSave : MonoBehaviour {

	public Transform player;
	private float x;
	private float y;
	private float z;

	/// <summary>
	/// The scene position is kept as the fallback for each axis that Load reads. Loading in Awake
	/// lets a saved quest's Awake that runs after it still move the player to its spawn point.
	/// </summary>
	void Awake () {

		x = player.transform.position.x;
		y = player.transform.position.y;
		z = player.transform.position.z;

		if (PlayerPrefs.HasKey ("x") &&
		    PlayerPrefs.HasKey ("y") &&
		    PlayerPrefs.HasKey ("z")) {
			Load();	
		}
	}
	
	void Update () {
	
		x = player.transform.position.x;
		y = player.transform.position.y;
		z = player.transform.position.z;

		// Saves every frame, so the last position is stored without an explicit save step.
		Save ();		
	}

	public void Save() {
		PlayerPrefs.SetFloat ("x", player.transform.position.x);
		PlayerPrefs.SetFloat ("y", player.transform.position.y);
		PlayerPrefs.SetFloat ("z", player.transform.position.z);
	}

	void Load () {

		player.transform.position = new Vector3 (
			PlayerPrefs.GetFloat("x", x), 
			PlayerPrefs.GetFloat("y", y),
			PlayerPrefs.GetFloat("z", z));
	}
}
