// Engine stand-in: plain physics. Box colliders (and a CharacterController's capsule as a box) are
// world boxes; raycasts find the nearest one, triggers get Enter/Stay/Exit from box overlaps, and a
// CharacterController stops its fall on the top of a solid box. No dynamics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, every collider here is tested as a box: a CharacterController is an upright
	/// box of its radius and height rather than a capsule, and RaycastHit carries only the collider
	/// and the distance, with no point or normal. CharacterController.Move only stops downward
	/// motion on the top of a non-trigger box and never blocks sideways or upward motion, where
	/// Unity's controller collides and slides in every direction.
	/// </summary>
	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		internal abstract Vector3 Center { get; }
		internal abstract Vector3 Size { get; }

		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		/// <summary>The axis-aligned world box around this collider.</summary>
		internal virtual void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = Center + Vector3.Scale(Size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
				Vector3 w = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}

		/// <summary>Distance along the ray to this box; false on a miss or when the ray starts inside.</summary>
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance)
		{
			distance = 0;
			Vector3 p = transform.InverseTransformPoint(origin) - Center;
			Vector3 s = transform.lossyScale, d = transform.InverseTransformDirection(direction);
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] pa = { p.x, p.y, p.z }, da = { d.x, d.y, d.z }, ha = { Size.x / 2, Size.y / 2, Size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(da[i]) < 1e-8f)
				{
					if (pa[i] < -ha[i] || pa[i] > ha[i]) return false;
					continue;
				}
				float t1 = (-ha[i] - pa[i]) / da[i], t2 = (ha[i] - pa[i]) / da[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (far < near || near < 0) return false;
			distance = near;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box is always centred on the object's origin, while Unity's BoxCollider has a center
		/// offset that this stub does not have.
		/// </summary>
		internal override Vector3 Center { get { return Vector3.zero; } }
		internal override Vector3 Size { get { return size; } }
	}

	/// <summary>A marker the host puts on things that move, so that their triggers fire.</summary>
	public class Rigidbody : Component { }

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float height = 2f;
		public float radius = 0.5f;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }

		/// <summary>The capsule stays upright whichever way its object turns.</summary>
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			min = c - Size / 2;
			max = c + Size / 2;
		}

		public void Move(Vector3 motion)
		{
			Vector3 before = transform.position;
			Bounds(out Vector3 oldMin, out Vector3 oldMax);
			transform.position = before + motion;
			isGrounded = false;
			if (motion.y <= 0)
			{
				Bounds(out Vector3 min, out Vector3 max);
				float top = float.NegativeInfinity;
				foreach (Collider c in Physics.All())
				{
					if (c == this || c.isTrigger || c is CharacterController) continue;
					c.Bounds(out Vector3 bmin, out Vector3 bmax);
					if (bmax.x <= min.x || bmin.x >= max.x || bmax.z <= min.z || bmin.z >= max.z) continue;
					if (bmax.y <= oldMin.y + 0.01f && bmax.y >= min.y - 0.01f) top = Math.Max(top, bmax.y);
				}
				if (top > float.NegativeInfinity)
				{
					transform.position += new Vector3(0, top - min.y, 0);
					isGrounded = true;
				}
			}
			velocity = Time.deltaTime > 0 ? (transform.position - before) / Time.deltaTime : Vector3.zero;
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> All()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Scene.All)
				foreach (Component c in go.components)
					if (c is Collider col && col.Live) list.Add(col);
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, ~(1 << 2));
		}

		/// <summary>The nearest live collider on the mask's layers within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			float best = maxDistance;
			foreach (Collider c in All())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Cast(origin, dir, out float d) && d <= best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = c, distance = d };
				}
			}
			return hitInfo.collider != null;
		}

		static bool Moves(Collider c)
		{
			for (Transform t = c.transform; !(t is null); t = t.parent)
				if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null) return true;
			return false;
		}

		static void Send(Collider to, string message, Collider other) { to.gameObject.SendMessage(message, other); }

		/// <summary>Enter, Stay and Exit for every trigger pair whose boxes overlap, sent to both sides.</summary>
		internal static void Triggers()
		{
			List<Collider> all = All();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				Collider m = all[i];
				if (!Moves(m)) continue;
				m.Bounds(out Vector3 amin, out Vector3 amax);
				for (int j = 0; j < all.Count; j++)
				{
					Collider o = all[j];
					if (!m.isTrigger && !o.isTrigger || m.gameObject == o.gameObject) continue;
					(Collider a, Collider b) = i < j ? (m, o) : (o, m);
					if (now.Contains((a, b))) continue;
					o.Bounds(out Vector3 bmin, out Vector3 bmax);
					if (amax.x < bmin.x || bmax.x < amin.x || amax.y < bmin.y || bmax.y < amin.y || amax.z < bmin.z || bmax.z < amin.z) continue;
					now.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				if (a.Live && b.Live) Send(a, message, b);
				if (a.Live && b.Live) Send(b, message, a);
			}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a.Live && b.Live)
				{
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			touching = now;
		}

		internal static void Clear() { touching.Clear(); }
	}
}
