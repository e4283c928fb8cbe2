// Stand-in for the Unity 4 engine: plain physics (no collision solving, no gravity) and box raycasts.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float mass = 1;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force: velocity += force * (Time.deltaTime / mass); break;
			case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		// The plain physics turns nothing: a force at a point pushes as AddForce does.
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }

		internal void Move(float dt)
		{
			velocity *= Math.Max(0, 1 - drag * dt);
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			transform.position += velocity * dt;
		}
	}

	// Every collider is a box in its object's space: a unit box unless a BoxCollider sizes it.
	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t is not null; t = t.parent)
				{
					Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
					if (body is not null) return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class MeshCollider : Collider
	{
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float brakeTorque;

		// Turns per minute of a wheel rolling at the attached rigidbody's forward speed.
		public float rpm
		{
			get
			{
				Rigidbody body = attachedRigidbody;
				if (body is null) return 0;
				float speed = Vector3.Dot(body.velocity, body.transform.forward);
				return (float)(speed / (2 * Math.PI * radius) * 60);
			}
		}
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, ~0);
		}

		// Nearest box first; a box that the ray starts inside, and layers outside the mask, are skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float nearest = distance;
			foreach (GameObject go in Engine.Live())
			{
				if ((layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components)
				{
					if (!(c is Collider box) || !box.enabled) continue;
					Vector3 o = go.transform.InverseTransformPoint(origin) - box.Center;
					Vector3 d = go.transform.InverseTransformPoint(origin + dir) - box.Center - o;
					float t = Enter(o, d, box.Size * 0.5f);
					if (t > 0 && t <= nearest)
					{
						nearest = t;
						hitInfo = new RaycastHit { collider = box };
					}
				}
			}
			return hitInfo.collider is not null;
		}

		// Where a ray from o along d enters the box of half size h about zero; -1 for a miss or a start inside.
		static float Enter(Vector3 o, Vector3 d, Vector3 h)
		{
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			if (Math.Abs(o.x) <= h.x && Math.Abs(o.y) <= h.y && Math.Abs(o.z) <= h.z) return -1;
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i]) return -1;
					continue;
				}
				float a = (-hs[i] - os[i]) / ds[i], b = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
				if (near > far) return -1;
			}
			return near;
		}
	}
}
