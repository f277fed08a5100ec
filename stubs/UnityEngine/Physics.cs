// Stand-in for Unity's physics (UnityEngine), plain: at the fixed step bodies take the forces added since the last one,
// lose their drag and move by their velocity (no gravity, no collision response); rays and spheres test enabled
// colliders' world bounds; trigger and collision messages go out when bounds start, keep and stop overlapping.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		// The object hit is the other body's object when it has one, else the collider's.
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool isKinematic;
		/// <summary>
		/// Nothing in this stub reads useGravity or Physics.gravity, so no body ever falls; Unity
		/// pulls each non-kinematic body with useGravity set by Physics.gravity at every step.
		/// </summary>
		public bool useGravity = true;
		public Vector3 centerOfMass;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// This moves the transform at once; Unity's MovePosition takes effect at the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		// Forces wait for the physics step, as in Unity: a velocity set in between does not drop them.
		internal Vector3 m_VelocityChange;
		public void AddForce(Vector3 force, ForceMode mode) { m_VelocityChange += Change(force, mode); }
		Vector3 Change(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return Vector3.zero;
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / mass;
				default: return f;
			}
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
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		// The box in local space that the world bounds enclose.
		internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.zero); }
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBox();
				Bounds b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = local.center + Vector3.Scale(local.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					b.Encapsulate(transform.TransformPoint(corner));
				}
				return b;
			}
		}
		internal bool Live { get { return enabled && this != null && gameObject.activeInHierarchy && !gameObject.m_Asset; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds LocalBox() { return new Bounds(center, size); }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
		internal override Bounds LocalBox()
		{
			Vector3 size = Vector3.one * (radius * 2f);
			size[direction] = Mathf.Max(height, radius * 2f);
			return new Bounds(center, size);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static float sleepVelocity = 0.14f;
		public const int DefaultRaycastLayers = ~4;
		static HashSet<string> sContacts = new HashSet<string>();
		static Dictionary<string, Collider[]> sPairs = new Dictionary<string, Collider[]>();

		internal static void Reset() { sContacts.Clear(); sPairs.Clear(); }

		static List<Collider> Colliders(int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects())
				if (((1 << go.layer) & layerMask) != 0)
					foreach (Collider c in go.GetComponents<Collider>()) if (c.Live) list.Add(c);
			return list;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			foreach (Collider c in Colliders(layerMask))
			{
				RaycastHit hit;
				if (RayBox(origin, dir, distance, c, out hit)) hits.Add(hit);
			}
			// Hits come back sorted nearest first here; Unity's RaycastAll does not order them.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) { return RaycastAll(ray.origin, ray.direction, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			RaycastHit[] all = RaycastAll(origin, direction, distance, layerMask);
			hit = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit hit; return Raycast(origin, direction, out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
		public static bool Raycast(Ray ray, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask) { return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit hit; return Linecast(start, end, out hit, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end) { return Linecast(start, end, DefaultRaycastLayers); }
		public static bool CheckSphere(Vector3 position, float radius, int layerMask) { return OverlapSphere(position, radius, layerMask).Length > 0; }
		public static bool CheckSphere(Vector3 position, float radius) { return CheckSphere(position, radius, DefaultRaycastLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
				if ((c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) list.Add(c);
			return list.ToArray();
		}

		/// <summary>
		/// The ray meets each collider's axis-aligned world bounds, so a rotated box or a capsule
		/// counts as its enclosing box; Unity tests the collider's true shape.
		/// </summary>
		static bool RayBox(Vector3 o, Vector3 d, float maxDist, Collider c, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Bounds b = c.bounds;
			if (b.Contains(o)) return false;
			float tMin = 0f, tMax = maxDist;
			int axis = -1; float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < b.min[i] || o[i] > b.max[i]) return false;
					continue;
				}
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				float s = -1f;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
				if (t1 > tMin) { tMin = t1; axis = i; sign = s; }
				if (t2 < tMax) tMax = t2;
				if (tMin > tMax) return false;
			}
			hit.distance = tMin;
			hit.point = o + d * tMin;
			Vector3 n = -d;
			if (axis >= 0) { n = Vector3.zero; n[axis] = sign; }
			hit.normal = n;
			hit.collider = c;
			return true;
		}

		// The fixed step: bodies take their added forces, lose their drag and move by their velocity, then contacts are
		// compared with the last step's.
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.SceneObjects())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || !go.activeInHierarchy) continue;
				Vector3 dv = rb.m_VelocityChange;
				rb.m_VelocityChange = Vector3.zero;
				if (rb.isKinematic) continue;
				rb.velocity += dv;
				// Drag as Unity applies it at each step: the velocity scaled by 1 - drag * dt.
				rb.velocity *= Mathf.Max(0f, 1f - rb.drag * dt);
				rb.angularVelocity *= Mathf.Max(0f, 1f - rb.angularDrag * dt);
				rb.transform.position += rb.velocity * dt;
				if (rb.angularVelocity.sqrMagnitude > 0f)
					rb.transform.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * rb.transform.rotation;
			}
			List<Collider> all = Colliders(~0);
			HashSet<string> now = new HashSet<string>();
			Bounds[] bounds = new Bounds[all.Count];
			Rigidbody[] bodies = new Rigidbody[all.Count];
			for (int i = 0; i < all.Count; i++) { bounds[i] = all[i].bounds; bodies[i] = all[i].attachedRigidbody; }
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					// Any pair with a body here gets OnCollision messages, kinematic bodies
					// included; Unity sends collision messages only when at least one side is a
					// non-kinematic body, triggers aside.
					if ((ra == null && rb == null) || ra == rb) continue;
					if (!bounds[i].Intersects(bounds[j])) continue;
					string key = a.GetInstanceID() + ":" + b.GetInstanceID();
					now.Add(key);
					sPairs[key] = new Collider[] { a, b };
					Contact(a, b, sContacts.Contains(key) ? "Stay" : "Enter");
				}
			foreach (string key in sContacts)
				if (!now.Contains(key))
				{
					Collider[] p = sPairs[key];
					sPairs.Remove(key);
					if (p[0] != null && p[1] != null) Contact(p[0], p[1], "Exit");
				}
			sContacts = now;
		}
		static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Notify(a, "OnTrigger" + phase, b);
				Notify(b, "OnTrigger" + phase, a);
				return;
			}
			Notify(a, "OnCollision" + phase, MakeCollision(a, b));
			Notify(b, "OnCollision" + phase, MakeCollision(b, a));
		}
		static Collision MakeCollision(Collider self, Collider other)
		{
			Collision c = new Collision();
			c.collider = other;
			Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
			c.relativeVelocity = (ro != null ? ro.velocity : Vector3.zero) - (rs != null ? rs.velocity : Vector3.zero);
			ContactPoint p = new ContactPoint();
			p.point = other.bounds.ClosestPoint(self.bounds.center);
			p.normal = (self.bounds.center - p.point).normalized;
			c.contacts = new ContactPoint[] { p };
			return c;
		}
		// A message goes to the collider's object and to its body's object.
		static void Notify(Collider c, string message, object arg)
		{
			Engine.Send(c.gameObject, message, arg);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject) Engine.Send(rb.gameObject, message, arg);
		}
	}
}
