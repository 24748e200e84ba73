// Stand-in for Unity's physics components, without simulation: Rigidbody (forces change the
// velocity), colliders, IgnoreCollision (readable back), hinge joints, and the Collision and
// ContactPoint that the host builds to deliver a contact with SendMessage("OnCollisionEnter", ...).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>A force over one physics step: the velocity changes by force / mass * fixedDeltaTime.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			// The position argument is ignored, so no torque is ever produced; in Unity, a force
			// applied away from the centre of mass also spins the body.
			if (!isKinematic) velocity += force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider { }

	public static class Physics
	{
		internal static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>
		/// The ignore state is kept here until it is changed; Unity drops it when either collider
		/// is deactivated.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			ignored.Remove(Tuple.Create(collider2, collider1));
			if (ignore) ignored.Add(Tuple.Create(collider1, collider2));
			else ignored.Remove(Tuple.Create(collider1, collider2));
		}

		public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
		{
			return ignored.Contains(Tuple.Create(collider1, collider2)) || ignored.Contains(Tuple.Create(collider2, collider1));
		}
	}

	public struct JointLimits
	{
		public float min, max, bounciness, bounceMinVelocity;
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public class HingeJoint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis;
		public bool useLimits;
		public JointLimits limits;
		public bool useSpring;
		public JointSpring spring;
		public bool enablePreprocessing = true;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public ContactPoint(Vector3 point) { this.point = point; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;

		public Collision(GameObject gameObject, Vector3 point, Vector3 relativeVelocity)
		{
			this.gameObject = gameObject;
			contacts = new[] { new ContactPoint(point) };
			this.relativeVelocity = relativeVelocity;
		}
	}
}
