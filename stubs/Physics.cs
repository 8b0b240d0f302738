// Stand-in for the Unity engine, not a rebuild of it: sphere colliders, rays, contacts, rigidbodies
// and a navigation agent that walks straight to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A sphere about its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class Collision
	{
		public Collider collider;

		public Transform transform => collider.transform;

		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		static HashSet<(Collider self, Collider other)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders() => Engine.Live().OfType<Collider>().Where(c => c.enabled).ToArray();

		/// <summary>The nearest solid collider that the ray meets within maxDistance, skipping one that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			direction = direction.normalized;
			foreach (Collider collider in Colliders())
			{
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction);
				float square = collider.radius * collider.radius;
				float offAxis = Vector3.Dot(toCentre, toCentre) - along * along;
				if (collider.isTrigger || Vector3.Dot(toCentre, toCentre) <= square || offAxis > square)
					continue;
				float distance = along - (float)Math.Sqrt(square - offAxis);
				if (distance >= 0 && distance <= maxDistance && (hit.collider == null || distance < hit.distance))
					hit = new RaycastHit { collider = collider, point = origin + direction * distance, distance = distance };
			}
			return hit.collider != null;
		}

		/// <summary>Moves the bodies and agents, then sends the contacts that start or end this frame to the scripts of both objects.</summary>
		internal static void Step()
		{
			foreach (Component component in Engine.Live())
				component.Step();
			Collider[] colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
				foreach (Collider b in colliders)
					if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add((a, b));
			foreach ((Collider self, Collider other) in now.Except(touching).ToArray())
				Tell(self, other, self.isTrigger || other.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
			foreach ((Collider self, Collider other) in touching.Except(now).ToArray())
				if ((self.isTrigger || other.isTrigger) && colliders.Contains(self) && colliders.Contains(other))
					Tell(self, other, "OnTriggerExit");
			touching = now;
		}

		static void Tell(Collider self, Collider other, string message)
		{
			object argument = message == "OnCollisionEnter" ? new Collision { collider = other } : (object)other;
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (script.awoken && !self.gameObject.destroyed)
					Engine.Send(script, message, argument);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f;

		/// <summary>As Unity's default force mode: a push over one physics step of 0.02 s.</summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * (0.02f / mass);

		internal override void Step()
		{
			if (!isKinematic)
				transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public float remainingDistance => destination == null ? 0f : Vector3.Distance(transform.position, destination.Value);

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal override void Step()
		{
			if (!enabled || destination == null)
				return;
			float step = speed * Time.deltaTime;
			transform.position = remainingDistance <= step ? destination.Value : transform.position + (destination.Value - transform.position).normalized * step;
		}
	}
}
