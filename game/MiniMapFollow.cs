using UnityEngine;

public class MiniMapFollow : MonoBehaviour
{
		public Transform Target;

    // the minimap follow the player's position without its rotation.
	void LateUpdate()
	{
		// Runs in LateUpdate so it uses the player's position after this frame's movement.
		transform.position = new Vector3(Target.position.x, transform.position.y,
		                                 Target.position.z);

	}
}
