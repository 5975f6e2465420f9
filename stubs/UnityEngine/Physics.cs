// Stand-in for Unity's physics, plain: rigidbodies fall by Physics.gravity and move by their
// velocity, colliders are axis-aligned boxes in world space, a falling body rests on the top of a
// solid static collider below it, and OnCollisionEnter/OnTriggerEnter are sent when two boxes begin
// to touch (one of them must have a Rigidbody; a collision needs a non-kinematic one, as in Unity).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The collider's box in local space.
		internal virtual Bounds Local()
		{
			return new Bounds(Vector3.zero, Vector3.one);
		}

		// The world axis-aligned box around the collider's (rotated, scaled) local box.
		internal Bounds World()
		{
			Transform t = transform;
			Bounds local = Local();
			Vector3 s = t.lossyScale;
			Vector3 h = Vector3.Scale(local.extents, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Quaternion r = t.rotation;
			Vector3 a = r * new Vector3(h.x, 0, 0), b = r * new Vector3(0, h.y, 0), c = r * new Vector3(0, 0, h.z);
			Vector3 e = new Vector3(Mathf.Abs(a.x) + Mathf.Abs(b.x) + Mathf.Abs(c.x), Mathf.Abs(a.y) + Mathf.Abs(b.y) + Mathf.Abs(c.y), Mathf.Abs(a.z) + Mathf.Abs(b.z) + Mathf.Abs(c.z));
			return new Bounds(t.TransformPoint(local.center), e * 2f);
		}

		// The Rigidbody on this object or the nearest parent, if any.
		internal Rigidbody Body()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
				if ((object)r != null)
				{
					return r;
				}
			}
			return null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Bounds Local()
		{
			return new Bounds(center, size);
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override Bounds Local()
		{
			float d = 2f * radius, l = Mathf.Max(height, d);
			return new Bounds(center, new Vector3(direction == 0 ? l : d, direction == 1 ? l : d, direction == 2 ? l : d));
		}
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<long> touching = new HashSet<long>();
		const float Skin = 0.001f, Climb = 0.2f;

		internal static void Reset()
		{
			gravity = new Vector3(0f, -9.81f, 0f);
			touching.Clear();
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = Engine.Active<Collider>();
			colliders.RemoveAll(c => !c.enabled);
			List<Rigidbody> owners = colliders.ConvertAll(c => c.Body());
			foreach (Rigidbody body in Engine.Active<Rigidbody>())
			{
				if (body.isKinematic)
				{
					continue;
				}
				if (body.useGravity)
				{
					body.velocity += gravity * dt;
				}
				body.transform.position += body.velocity * dt;
				if (body.velocity.y < 0f)
				{
					Land(body, body.velocity.y * dt, colliders, owners);
				}
			}
			List<Bounds> boxes = colliders.ConvertAll(c => c.World());
			HashSet<long> now = new HashSet<long>();
			List<int[]> began = new List<int[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				object a = owners[i];
				if (a == null)
				{
					continue;
				}
				for (int j = 0; j < colliders.Count; j++)
				{
					object b = owners[j];
					if (a == b || (b != null && j < i) || !Touch(boxes[i], boxes[j]))
					{
						continue;
					}
					long key = Key(colliders[i], colliders[j]);
					now.Add(key);
					if (!touching.Contains(key))
					{
						began.Add(new int[] { i, j });
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (int[] pair in began)
			{
				Begin(colliders[pair[0]], owners[pair[0]], colliders[pair[1]], owners[pair[1]]);
			}
		}

		static long Key(Collider a, Collider b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
		}

		static bool Touch(Bounds a, Bounds b)
		{
			Vector3 p = a.min, q = a.max, r = b.min, s = b.max;
			return p.x <= s.x + Skin && r.x <= q.x + Skin && p.y <= s.y + Skin && r.y <= q.y + Skin && p.z <= s.z + Skin && r.z <= q.z + Skin;
		}

		// A body that fell this step through the top of a solid static collider (one without a
		// body), or that was moved into one whose top is at most Climb above its feet, rests on that
		// top (as Unity's contact resolution lifts a body walking up a slope or a low step).
		static void Land(Rigidbody body, float fall, List<Collider> colliders, List<Rigidbody> owners)
		{
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider own = colliders[i];
				if ((object)owners[i] != body || own.isTrigger)
				{
					continue;
				}
				Bounds mine = own.World();
				float before = mine.min.y - fall;
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider other = colliders[j];
					if ((object)owners[j] != null || other.isTrigger)
					{
						continue;
					}
					Bounds box = other.World();
					float top = box.max.y;
					bool over = mine.min.x < box.max.x && box.min.x < mine.max.x && mine.min.z < box.max.z && box.min.z < mine.max.z;
					if (over && before >= top - Climb && mine.min.y < top)
					{
						body.transform.position += new Vector3(0f, top - mine.min.y, 0f);
						body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
						mine = own.World();
					}
				}
			}
		}

		static void Begin(Collider a, Rigidbody ra, Collider b, Rigidbody rb)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Send(a, ra, "OnTriggerEnter", b);
				Send(b, rb, "OnTriggerEnter", a);
			}
			else if (((object)ra != null && !ra.isKinematic) || ((object)rb != null && !rb.isKinematic))
			{
				Send(a, ra, "OnCollisionEnter", new Collision { collider = b });
				Send(b, rb, "OnCollisionEnter", new Collision { collider = a });
			}
		}

		// To the collider's object, and to its body's object when that is another one.
		static void Send(Collider c, Rigidbody body, string message, object arg)
		{
			if (c.destroyed)
			{
				return;
			}
			Engine.Deliver(c.gameObject, message, arg);
			if ((object)body != null && body.gameObject != c.gameObject)
			{
				Engine.Deliver(body.gameObject, message, arg);
			}
		}
	}
}
