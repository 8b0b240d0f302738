/*
 * Declares a component with an empty constructor, Start and Save.
 */
using UnityEngine;

public class SaveLoad : MonoBehaviour {
	
	public SaveLoad () {
	}

	void Start () {
	
	}

	void Save () {

	}
}
