/*
 * Each LateUpdate keeps this object above Target on x and z, keeping its own height.
 */
using UnityEngine;

public class SkyMoving : MonoBehaviour {

	public Transform Target;

	void LateUpdate () {

		transform.position = new Vector3 (Target.position.x, transform.position.y, Target.position.z);
	}
}
