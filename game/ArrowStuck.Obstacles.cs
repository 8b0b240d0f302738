using UnityEngine;

public partial class ArrowStuck {

	/// <summary>
	/// Casts along the velocity for this frame's travel; on a hit the arrow stops at the hit point,
	/// so that Update then disables it.
	/// </summary>
	void CheckForObstacles () {
		Rigidbody body = GetComponent<Rigidbody>();
		if (Physics.Raycast(transform.position, body.velocity, out hit, body.velocity.magnitude * Time.deltaTime)) {
			transform.position = hit.point;
			body.velocity = Vector3.zero;
			body.isKinematic = true;
			GetComponent<AudioSource>().PlayOneShot(hitSound);
		}
	}
}
