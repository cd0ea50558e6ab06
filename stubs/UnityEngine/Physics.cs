// Plain stand-in of the Unity engine: a small physics of rigidbodies and box colliders, with Unity's
// meaning for the members that the scripts call. Not Unity itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>The world axis-aligned bounds of the turned box.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			Matrix4x4 matrix = transform.localToWorldMatrix;
			for (int corner = 0; corner < 8; corner++)
			{
				Vector3 p = matrix.MultiplyPoint3x4(center + Vector3.Scale(size / 2, new Vector3(corner % 2 * 2 - 1, corner / 2 % 2 * 2 - 1, corner / 4 * 2 - 1)));
				min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
				max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
			}
		}

		internal bool Overlaps(BoxCollider other)
		{
			const float touch = 0.001f;
			Bounds(out Vector3 aMin, out Vector3 aMax);
			other.Bounds(out Vector3 bMin, out Vector3 bMax);
			return aMin.x <= bMax.x + touch && bMin.x <= aMax.x + touch && aMin.y <= bMax.y + touch && bMin.y <= aMax.y + touch
				&& aMin.z <= bMax.z + touch && bMin.z <= aMax.z + touch;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;
		Vector3 force;
		internal static HashSet<(Rigidbody, BoxCollider, BoxCollider)> contacts = new HashSet<(Rigidbody, BoxCollider, BoxCollider)>();

		/// <summary>A force for one physics step.</summary>
		public void AddForce(Vector3 force) => this.force += force;

		/// <summary>
		/// One physics step: gravity and forces move each body; a body falling onto a solid box comes
		/// to rest on its top; then enter and exit messages go to both sides. The colliders on a
		/// body's object and on its active children are the body's, and their messages go to it.
		/// </summary>
		internal static void Simulate()
		{
			float dt = Time.fixedDeltaTime;
			List<BoxCollider> all = Host.objects.Where(o => o.activeInHierarchy && !Host.doomed.Contains(o))
				.SelectMany(o => o.components.OfType<BoxCollider>()).ToList();
			HashSet<(Rigidbody, BoxCollider, BoxCollider)> now = new HashSet<(Rigidbody, BoxCollider, BoxCollider)>();
			foreach (Rigidbody body in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				if (body.useGravity)
					body.velocity += new Vector3(0, -9.81f, 0) * dt;
				body.velocity += body.force / body.mass * dt;
				body.force = Vector3.zero;
				float fall = body.velocity.y * dt;
				body.transform.position += body.velocity * dt;
				BoxCollider[] own = body.GetComponentsInChildren<BoxCollider>();
				List<BoxCollider> others = all.Where(c => !own.Contains(c)).ToList();
				foreach (BoxCollider a in own.Where(c => !c.isTrigger))
					foreach (BoxCollider b in others.Where(c => !c.isTrigger && a.Overlaps(c)))
					{
						a.Bounds(out Vector3 aMin, out _);
						b.Bounds(out _, out Vector3 bMax);
						if (fall <= 0 && aMin.y - fall >= bMax.y - 0.01f)
						{
							body.transform.position += new Vector3(0, bMax.y - aMin.y, 0);
							body.velocity.y = 0;
						}
					}
				foreach (BoxCollider a in own)
					foreach (BoxCollider b in others.Where(a.Overlaps))
						now.Add((body, a, b));
			}
			foreach ((Rigidbody body, BoxCollider a, BoxCollider b) in now.Except(contacts).ToList())
				Message(body, a, b, "Enter");
			foreach ((Rigidbody body, BoxCollider a, BoxCollider b) in contacts.Except(now).ToList())
				if (!a.gameObject.destroyed && !b.gameObject.destroyed)
					Message(body, a, b, "Exit");
			contacts = now;
		}

		static void Message(Rigidbody body, BoxCollider a, BoxCollider b, string phase)
		{
			if (Host.doomed.Contains(a.gameObject) || Host.doomed.Contains(b.gameObject))
				return;
			if (a.isTrigger || b.isTrigger)
			{
				Host.Send(body.gameObject, "OnTrigger" + phase, b);
				Host.Send(b.gameObject, "OnTrigger" + phase, a);
			}
			else
			{
				Host.Send(body.gameObject, "OnCollision" + phase, new Collision { gameObject = b.gameObject });
				Host.Send(b.gameObject, "OnCollision" + phase, new Collision { gameObject = body.gameObject });
			}
		}
	}
}
