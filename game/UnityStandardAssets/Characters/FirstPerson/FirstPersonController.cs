using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>
	/// Moves the player by the Horizontal and Vertical axes: at walk speed, at run speed between
	/// msgRun and msgStopRun, and at swimming speed from PlayerSwimUpOnwater until
	/// PlayerOnLandUseDefaultSettings.
	/// </summary>
	public class FirstPersonController : MonoBehaviour
	{
		public float WalkSpeed = 5f;
		public float RunSpeed = 10f;
		public float SwimSpeed = 2f;
		public bool Swimming;
		static bool Running;

		void Start()
		{
			// Static, so a new scene starts walking.
			Running = false;
		}

		void Update()
		{
			Vector3 move = transform.forward * Input.GetAxis("Vertical") + transform.right * Input.GetAxis("Horizontal");
			move.y = 0f;
			float speed = Swimming ? SwimSpeed : Running ? RunSpeed : WalkSpeed;
			transform.position = transform.position + move * speed * Time.deltaTime;
		}

		public static void msgRun()
		{
			Running = true;
		}

		public static void msgStopRun()
		{
			Running = false;
		}

		public void PlayerSwimUpOnwater()
		{
			Swimming = true;
		}

		public void PlayerOnLandUseDefaultSettings()
		{
			Swimming = false;
		}
	}
}
