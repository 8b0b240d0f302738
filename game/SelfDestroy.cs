/*
 * Destroys its own GameObject time seconds after Start, ten by default.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {

	public float time = 10.0f;

	void Start () {
	Destroy (gameObject, time);
	}
}
