/*
 * Holds a key flag that has() sets; nothing here clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
#pragma warning disable 618

public class PlayerInventory : MonoBehaviour {
	
	public bool hasKey;
	
	public void has() {
		hasKey = true;
	}
}
