// Stand-in for Unity's physics: gravity on active rigidbodies, spheres bouncing on boxes with
// OnCollisionEnter / OnCollisionStay, and rays from the camera to the nearest collider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float touching = 0.01f;
		const float restingSpeed = 0.5f;
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> activeColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in GameObject.all.ToArray())
				if (g.active) foreach (Component c in g.components) if (c is Collider) list.Add((Collider)c);
			return list;
		}

		static float radius(SphereCollider s) { return s.radius * s.transform.localScale.x; }

		static Vector3 closestPoint(BoxCollider box, Vector3 p)
		{
			Vector3 c = box.transform.position, h = box.transform.localScale / 2;
			return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}

		/// <summary>
		/// Physics steps once per frame with that frame's dt, whereas Unity steps physics at a
		/// fixed rate.
		/// </summary>
		internal static void Step(float dt)
		{
			List<Collider> colliders = activeColliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider col in colliders)
			{
				Rigidbody body = col.rigidbody;
				// Only spheres with a Rigidbody move, and they collide only with boxes. Bodies
				// never turn and angularVelocity is ignored, unlike Unity.
				if (body == null || !(col is SphereCollider)) continue;
				body.velocity = body.velocity + gravity * dt;
				body.transform.position = body.transform.position + body.velocity * dt;
				foreach (Collider other in colliders)
				{
					if (!(other is BoxCollider)) continue;
					Vector3 centre = body.transform.position;
					Vector3 point = closestPoint((BoxCollider)other, centre);
					Vector3 d = centre - point;
					float distance = d.magnitude, r = radius((SphereCollider)col);
					if (distance > r + touching) continue;
					Vector3 normal = distance > 0 ? d / distance : new Vector3(0, 1, 0);
					if (distance < r) body.transform.position = centre + normal * (r - distance);
					float vn = Vector3.Dot(body.velocity, normal);
					float bounce = (col.bounciness + other.bounciness) / 2;
					if (vn < 0) body.velocity = body.velocity - normal * (-vn * bounce < restingSpeed ? vn : (1 + bounce) * vn);
					now.Add((col, other));
					string message = contacts.Contains((col, other)) ? "OnCollisionStay" : "OnCollisionEnter";
					ContactPoint[] points = new ContactPoint[] { new ContactPoint { point = point } };
					Engine.Notify(col.gameObject, message, new Collision { other = other, contacts = points });
					Engine.Notify(other.gameObject, message, new Collision { other = col, contacts = points });
				}
			}
			// Pairs that stopped touching are simply dropped; no OnCollisionExit is sent, unlike
			// Unity.
			contacts = now;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in activeColliders())
			{
				float t = c is SphereCollider ? hitSphere(ray, (SphereCollider)c) : hitBox(ray, c);
				if (t >= 0 && t < nearest) { nearest = t; hit.collider = c; hit.point = ray.origin + ray.direction * t; }
			}
			return hit.collider != null;
		}

		static float hitSphere(Ray ray, SphereCollider s)
		{
			Vector3 o = ray.origin - s.transform.position;
			float b = Vector3.Dot(o, ray.direction), c = Vector3.Dot(o, o) - radius(s) * radius(s);
			float disc = b * b - c;
			return disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
		}

		static float hitBox(Ray ray, Collider box)
		{
			Vector3 c = box.transform.position, h = box.transform.localScale / 2;
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && far >= 0 ? near : -1;
		}
	}
}
