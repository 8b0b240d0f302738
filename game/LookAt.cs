/*
 * Rotates this object every frame so its forward axis points at target.
 */
using UnityEngine;

public class LookAt : MonoBehaviour
{
	public Transform target;
	void Update () 
	{
		transform.LookAt (target);
	}
}
