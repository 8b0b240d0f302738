using UnityEngine;

// the pointer need to follow the player movement.
public class MapPointerFollow : MonoBehaviour
{
	public Transform Target;
	/// <summary>
	/// Runs after Update, so the pointer uses this frame's player position. It keeps its own height
	/// and copies the player's rotation.
	/// </summary>
	void LateUpdate()
	{
		transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
		transform.rotation = Target.rotation;
	}
}
