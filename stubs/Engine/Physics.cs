// Stand-in for the game engine's physics (namespace UnityEngine), kept plain: colliders are boxes
// aligned with the world axes (centre and size times the object's scale, rotation left out), rays
// and sphere casts test those boxes, and each fixed step moves rigidbodies, pushes them out of
// solid colliders and sends the collision and trigger messages to the scripts of both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only two modes; Unity also has Force and VelocityChange.
	/// </summary>
	public enum ForceMode { Acceleration, Impulse }

	public enum RigidbodyConstraints { None, FreezePositionY }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.gameObject.rigidbody;
					if (r != null) return r;
				}
				return null;
			}
		}
		internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Bounds WorldBounds()
		{
			Vector3 s = transform.lossyScale;
			Vector3 ext = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2;
			return new Bounds(transform.position + Vector3.Scale(center, s), ext);
		}
	}

	internal struct Bounds
	{
		public Vector3 c, e;
		public Bounds(Vector3 centre, Vector3 extents) { c = centre; e = extents; }
		public Vector3 min { get { return c - e; } }
		public Vector3 max { get { return c + e; } }
		public bool Overlaps(Bounds o, float margin)
		{
			return Mathf.Abs(c.x - o.c.x) < e.x + o.e.x + margin && Mathf.Abs(c.y - o.c.y) < e.y + o.e.y + margin
				&& Mathf.Abs(c.z - o.c.z) < e.z + o.e.z + margin;
		}
		public Bounds Grown(float r) { return new Bounds(c, e + new Vector3(r, r, r)); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float drag;
		public RigidbodyConstraints constraints;

		/// <summary>A body of mass 1: an acceleration over the fixed step, or an impulse at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
		/// <summary>Spin, kept as Euler degrees a second about the body's own axes.</summary>
		public void AddRelativeTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime; }
	}

	/// <summary>
	/// Empty here, so no joint links any bodies; Unity's Joint connects two rigidbodies.
	/// </summary>
	public class Joint : Component { }

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public Rigidbody rigidbody;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<long, KeyValuePair<Collider, Collider>> pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();
		static readonly Dictionary<Collider, long> ids = new Dictionary<Collider, long>();
		static readonly Dictionary<Rigidbody, Vector3> stepMove = new Dictionary<Rigidbody, Vector3>();
		static readonly HashSet<int> ignoredLayers = new HashSet<int>();
		static long nextId;

		static List<Collider> All()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) list.Add((Collider)c);
			return list;
		}

		/// <summary>The layer collision matrix: colliders on the two layers neither touch nor trigger.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) ignoredLayers.Add(key); else ignoredLayers.Remove(key);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Cast(origin, direction, 0, out hit, maxDistance, layerMask); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Cast(origin, direction, radius, out hit, maxDistance, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			RaycastHit h;
			return Cast(start, end - start, 0, out h, Vector3.Distance(start, end), layerMask);
		}

		/// <summary>The nearest box on the masked layers along the ray, boxes grown by the radius;
		/// boxes the ray starts inside are not hit.</summary>
		static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in All()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// For SphereCast the box grows by the radius on every side. Near edges and corners
				// it can hit where Unity's true sphere sweep would pass by, and hit.point lies on
				// the grown box, not on the collider surface as in Unity.
				Bounds b = c.WorldBounds().Grown(radius);
				float tmin = 0, tmax = float.MaxValue;
				int axis = -1;
				float sign = 0;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					float o = i == 0 ? origin.x : (i == 1 ? origin.y : origin.z);
					float dir = i == 0 ? d.x : (i == 1 ? d.y : d.z);
					float lo = i == 0 ? b.min.x : (i == 1 ? b.min.y : b.min.z);
					float hi = i == 0 ? b.max.x : (i == 1 ? b.max.y : b.max.z);
					if (Mathf.Abs(dir) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					float s = -1;
					if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
					if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
					if (t2 < tmax) tmax = t2;
					if (tmin > tmax) miss = true;
				}
				if (miss || axis < 0 || tmin > best) continue;
				best = tmin;
				found = true;
				hit.distance = tmin;
				hit.point = origin + d * tmin;
				hit.normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
				hit.collider = c;
			}
			return found;
		}

		static long Id(Collider c)
		{
			long id;
			if (!ids.TryGetValue(c, out id)) { id = ++nextId; ids[c] = id; }
			return id;
		}

		/// <summary>One fixed step: gravity, drag and motion of each rigidbody, push-out from solid
		/// colliders, then enter, stay and exit messages.</summary>
		internal static void Simulate(float dt)
		{
			List<Collider> all = All();
			stepMove.Clear();
			foreach (GameObject go in Engine.Objects()) {
				Rigidbody rb = go.rigidbody;
				if (rb == null || !go.activeInHierarchy || rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				if (rb.drag > 0) rb.velocity = rb.velocity * (1f / (1f + rb.drag * dt));
				if (rb.constraints == RigidbodyConstraints.FreezePositionY) rb.velocity.y = 0;
				stepMove[rb] = rb.velocity * dt;
				go.transform.position += rb.velocity * dt;
				if (rb.angularVelocity != Vector3.zero) go.transform.Rotate(rb.angularVelocity * dt);
			}
			HashSet<long> now = new HashSet<long>();
			List<Action> messages = new List<Action>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rbb = b.attachedRigidbody;
					if (ra == null && rbb == null) continue;
					// Any two colliders under the same root are skipped here; Unity skips only
					// colliders on the same rigidbody, so separate rigidbodies in one hierarchy
					// still collide there.
					if (ra == rbb || a.transform.root == b.transform.root) continue;
					int la = a.gameObject.layer, lb = b.gameObject.layer;
					if (ignoredLayers.Contains(Math.Min(la, lb) * 32 + Math.Max(la, lb))) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Bounds ba = a.WorldBounds(), bb = b.WorldBounds();
					if (!ba.Overlaps(bb, trigger ? 0 : 0.01f)) continue;
					if (!trigger && (ra == null || ra.isKinematic) && (rbb == null || rbb.isKinematic)) continue;
					long key = Math.Min(Id(a), Id(b)) * 1000000L + Math.Max(Id(a), Id(b));
					now.Add(key);
					pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
					bool entered = !touching.Contains(key);
					if (trigger) {
						// Triggers get only enter and exit messages here; Unity also sends
						// OnTriggerStay every step while they overlap.
						if (entered) { Collider x = a, y = b; messages.Add(delegate { TriggerMessage("OnTriggerEnter", x, y); }); }
						continue;
					}
					Vector3 relative = (ra != null ? ra.velocity : Vector3.zero) - (rbb != null ? rbb.velocity : Vector3.zero);
					Vector3 normal = PushOut(a, ra, b, rbb, ba, bb);
					Vector3 point = new Vector3(Mathf.Clamp(ba.c.x, bb.min.x, bb.max.x), Mathf.Clamp(ba.c.y, bb.min.y, bb.max.y), Mathf.Clamp(ba.c.z, bb.min.z, bb.max.z));
					string msg = entered ? "OnCollisionEnter" : "OnCollisionStay";
					Collider ca = a, cb = b;
					messages.Add(delegate {
						CollisionMessage(msg, ca, cb, relative, normal, point);
						CollisionMessage(msg, cb, ca, -relative, -normal, point);
					});
				}
			foreach (long key in touching)
				if (!now.Contains(key) && pairs.ContainsKey(key)) {
					Collider a = pairs[key].Key, b = pairs[key].Value;
					if (a.isTrigger || b.isTrigger) messages.Add(delegate { TriggerMessage("OnTriggerExit", a, b); });
					else messages.Add(delegate {
						CollisionMessage("OnCollisionExit", a, b, Vector3.zero, Vector3.up, a.transform.position);
						CollisionMessage("OnCollisionExit", b, a, Vector3.zero, Vector3.up, b.transform.position);
					});
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Action m in messages) m();
		}

		/// <summary>Moves the dynamic side out through the face of b it touched and takes its speed
		/// into the other off; answers that face's normal, pointing from b toward a. The face is on
		/// an axis the boxes were apart on before this step's motion, the one of least overlap.</summary>
		static Vector3 PushOut(Collider a, Rigidbody ra, Collider b, Rigidbody rb, Bounds ba, Bounds bb)
		{
			Vector3 delta = ba.c - bb.c, sum = ba.e + bb.e;
			Vector3 before = delta - Moved(ra) + Moved(rb), apart = sum - new Vector3(0.001f, 0.001f, 0.001f);
			bool ax = Mathf.Abs(before.x) >= apart.x, ay = Mathf.Abs(before.y) >= apart.y, az = Mathf.Abs(before.z) >= apart.z;
			bool any = ax || ay || az;
			float ox = sum.x - Mathf.Abs(delta.x), oy = sum.y - Mathf.Abs(delta.y), oz = sum.z - Mathf.Abs(delta.z);
			if (any && !ax) ox = float.MaxValue;
			if (any && !ay) oy = float.MaxValue;
			if (any && !az) oz = float.MaxValue;
			Vector3 n;
			float depth;
			if (oy <= ox && oy <= oz) { n = new Vector3(0, delta.y >= 0 ? 1 : -1, 0); depth = oy; }
			else if (ox <= oz) { n = new Vector3(delta.x >= 0 ? 1 : -1, 0, 0); depth = ox; }
			else { n = new Vector3(0, 0, delta.z >= 0 ? 1 : -1); depth = oz; }
			depth = Mathf.Max(0, depth);
			bool moveA = ra != null && !ra.isKinematic, moveB = rb != null && !rb.isKinematic;
			float share = moveA && moveB ? 0.5f : 1f;
			if (moveA) Settle(ra, n, depth * share);
			if (moveB) Settle(rb, -n, depth * share);
			return n;
		}
		static Vector3 Moved(Rigidbody r)
		{
			Vector3 m;
			return r != null && stepMove.TryGetValue(r, out m) ? m : Vector3.zero;
		}
		static void Settle(Rigidbody r, Vector3 n, float depth)
		{
			r.transform.position += n * depth;
			float into = Vector3.Dot(r.velocity, n);
			if (into < 0) r.velocity -= n * into;
		}

		static void TriggerMessage(string msg, Collider a, Collider b)
		{
			SendTo(a, msg, b);
			SendTo(b, msg, a);
		}
		static void CollisionMessage(string msg, Collider self, Collider other, Vector3 relative, Vector3 normal, Vector3 point)
		{
			Collision c = new Collision {
				gameObject = other.gameObject, collider = other, rigidbody = other.attachedRigidbody, relativeVelocity = relative,
				contacts = new ContactPoint[] { new ContactPoint { normal = normal, point = point } }
			};
			SendTo(self, msg, c);
		}
		static void SendTo(Collider self, string msg, object arg)
		{
			if (self.destroyed) return;
			List<GameObject> targets = new List<GameObject> { self.gameObject };
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject) targets.Add(r.gameObject);
			// Disabled scripts get nothing here, while Unity sends collision and trigger messages
			// to disabled MonoBehaviours too.
			foreach (GameObject go in targets)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && c.awoken) Engine.Send(c, msg, arg);
		}
	}
}
