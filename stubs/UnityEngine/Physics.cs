// Stand-in for the Unity engine's physics, kept plain: axis-aligned box colliders, rigidbodies
// with or without gravity, collision and trigger messages, and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>
		/// A collider that is not a box is a single point at the object's place in this stub, while
		/// Unity's sphere, capsule and mesh colliders have volume.
		/// </summary>
		internal virtual void Bounds(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}

	/// <summary>A box that keeps to the world axes whatever the object's rotation.</summary>
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.LossyScale;
			Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			Vector3 h = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			min = c - h;
			max = c + h;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;
		[NonSerialized] internal float fallSpeed;
	}

	public sealed class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		internal Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		const float Gravity = 9.81f;
		/// <summary>Sinking deeper than this is pushed back out.</summary>
		const float Depth = 1e-4f;
		/// <summary>Boxes closer than this touch.</summary>
		const float Skin = 1e-3f;

		// Keyed by the two colliders' ids, smaller first.
		internal static readonly HashSet<(int, int)> contacts = new HashSet<(int, int)>();
		internal static readonly Dictionary<(int, int), (Collider, Collider)> triggers = new Dictionary<(int, int), (Collider, Collider)>();

		/// <summary>A collider with its box as it was last worked out.</summary>
		sealed class Shape
		{
			public Collider collider;
			public Rigidbody body;
			public Vector3 min, max;

			public void Measure()
			{
				collider.Bounds(out min, out max);
			}
		}

		/// <summary>How far two boxes overlap on each axis (negative: the gap between them).</summary>
		static Vector3 Overlap(Shape a, Shape b)
		{
			// Most pairs lie apart along x; their overlap there is all that matters.
			float x = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
			if (x <= -Skin) return new Vector3(x, x, x);
			return new Vector3(
				Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x),
				Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y),
				Math.Min(a.max.z, b.max.z) - Math.Max(a.min.z, b.min.z));
		}

		static float Least(Vector3 v)
		{
			return Math.Min(v.x, Math.Min(v.y, v.z));
		}

		/// <summary>Pushes a rigidbody's box out of a solid box along the axis where it sank least.</summary>
		static void PushOut(Shape a, Shape b)
		{
			Vector3 o = Overlap(a, b);
			if (Least(o) <= Depth) return;
			int axis = o.x <= o.y && o.x <= o.z ? 0 : o.y <= o.z ? 1 : 2;
			float sign = a.min[axis] + a.max[axis] >= b.min[axis] + b.max[axis] ? 1 : -1;
			Vector3 move = Vector3.zero;
			move[axis] = sign * o[axis];
			a.collider.transform.position = a.collider.transform.position + move;
			a.Measure();
			if (axis == 1 && sign > 0) a.body.fallSpeed = 0;
		}

		internal static void Step()
		{
			var all = new List<Shape>();
			var bodies = new List<Shape>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && go.bornFrame < Engine.frame)
					foreach (Component c in go.components)
						if (c is Collider collider)
						{
							var shape = new Shape { collider = collider, body = go.GetComponent<Rigidbody>() };
							shape.Measure();
							all.Add(shape);
							if (shape.body != null) bodies.Add(shape);
						}

			foreach (Shape a in bodies)
			{
				if (a.body.useGravity)
				{
					a.body.fallSpeed += Gravity * Engine.DeltaTime;
					a.collider.transform.position = a.collider.transform.position - new Vector3(0, a.body.fallSpeed * Engine.DeltaTime, 0);
					a.Measure();
				}
				if (a.collider.isTrigger) continue;
				foreach (Shape b in all)
					if (b.collider.gameObject != a.collider.gameObject && !b.collider.isTrigger) PushOut(a, b);
			}

			// Of Unity's contact messages, only OnCollisionEnter, OnTriggerStay and OnTriggerExit
			// are raised here. OnTriggerEnter, OnCollisionStay and OnCollisionExit never are, and
			// a trigger pair gets OnTriggerStay from its first step of overlap.
			var events = new List<(string, Collider, Collider)>();
			var touching = new HashSet<(int, int)>();
			var inside = new Dictionary<(int, int), (Collider, Collider)>();
			foreach (Shape sa in bodies)
				foreach (Shape sb in all)
				{
					Collider a = sa.collider, b = sb.collider;
					if (b.gameObject == a.gameObject) continue;
					float least = Least(Overlap(sa, sb));
					if (least <= -Skin) continue;
					var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					if (a.isTrigger || b.isTrigger)
					{
						if (least > Depth && !inside.ContainsKey(key))
						{
							inside[key] = (a, b);
							events.Add(("OnTriggerStay", a, b));
						}
					}
					else if (touching.Add(key) && !contacts.Contains(key))
						events.Add(("OnCollisionEnter", a, b));
				}
			foreach (var entry in triggers)
				if (!inside.ContainsKey(entry.Key)) events.Add(("OnTriggerExit", entry.Value.Item1, entry.Value.Item2));
			contacts.Clear();
			contacts.UnionWith(touching);
			triggers.Clear();
			foreach (var entry in inside) triggers.Add(entry.Key, entry.Value);

			foreach (var (message, a, b) in events)
			{
				Send(a, b, message);
				Send(b, a, message);
			}
		}

		static void Send(Collider to, Collider other, string message)
		{
			if (to.destroyed || other.destroyed || !to.gameObject.activeInHierarchy) return;
			object argument = message == "OnCollisionEnter" ? new Collision { gameObject = other.gameObject } : (object)other;
			// Disabled behaviours get no message here, whereas Unity sends collision and trigger
			// messages to disabled MonoBehaviours too.
			foreach (MonoBehaviour b in to.gameObject.GetComponents<MonoBehaviour>())
				if (b.enabled && !b.destroyed) Engine.Call(b, message, argument);
		}

		/// <summary>The nearest collider that the ray enters within the distance; a collider the ray
		/// starts in is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			// No layer is skipped here, while Unity's default raycast leaves out objects on the
			// Ignore Raycast layer.
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
					{
						if (!(component is Collider c)) continue;
						c.Bounds(out Vector3 min, out Vector3 max);
						float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
						for (int i = 0; i < 3; i++)
						{
							if (Math.Abs(d[i]) < 1e-9f)
							{
								if (origin[i] < min[i] || origin[i] > max[i]) enter = float.PositiveInfinity;
								continue;
							}
							float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
							enter = Math.Max(enter, Math.Min(t1, t2));
							leave = Math.Min(leave, Math.Max(t1, t2));
						}
						if (enter >= 0 && enter <= leave && enter <= best)
						{
							best = enter;
							hitInfo = new RaycastHit { collider = c };
						}
					}
			return hitInfo.collider != null;
		}
	}
}
