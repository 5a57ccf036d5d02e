// Stand-in for UnityEngine (engine): 2D colliders and Physics2D triggers (OnTriggerEnter2D once per new overlap, IgnoreCollision).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		static int s_Next;
		internal int m_Id = ++s_Next;
		public Vector2 offset;

		internal override void ResetClone(GameObject go) { base.ResetClone(go); m_Id = ++s_Next; }

		internal Vector2 Center
		{
			get
			{
				Transform t = m_GameObject.m_Transform;
				Vector3 s = t.lossyScale;
				// The offset is scaled but not rotated here, unlike Unity, which applies the full
				// transform to it.
				return (Vector2)t.position + new Vector2(offset.x * s.x, offset.y * s.y);
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal Vector2 Half { get { Vector3 s = m_GameObject.m_Transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float Radius { get { Vector3 s = m_GameObject.m_Transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public static class Physics2D
	{
		static HashSet<long> s_Ignored = new HashSet<long>();
		static HashSet<long> s_Touching = new HashSet<long>();

		static long Key(Collider2D a, Collider2D b) { return a.m_Id < b.m_Id ? ((long)a.m_Id << 32) | (uint)b.m_Id : ((long)b.m_Id << 32) | (uint)a.m_Id; }

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
		{
			if (collider1 == null || collider2 == null) { Debug.LogError("IgnoreCollision: a collider is null"); return; }
			if (ignore) s_Ignored.Add(Key(collider1, collider2));
			else s_Ignored.Remove(Key(collider1, collider2));
		}

		internal static void Clear() { s_Ignored.Clear(); s_Touching.Clear(); }

		// Called once a frame: every pair of enabled colliders on active objects that starts to overlap
		// gets OnTriggerEnter2D(other) on both objects.
		internal static void Step()
		{
			// Pairs get OnTriggerEnter2D here without any check for a trigger collider or a
			// Rigidbody2D, both of which Unity requires, and no Stay or Exit message is ever sent.
			var live = Engine.s_Colliders.FindAll(c => !c.m_Destroyed && c.m_Enabled && c.m_GameObject.activeInHierarchy);
			var now = new HashSet<long>();
			var entered = new List<Collider2D>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider2D a = live[i], b = live[j];
					long k = Key(a, b);
					if (ReferenceEquals(a.m_GameObject, b.m_GameObject) || s_Ignored.Contains(k) || !Overlap(a, b)) continue;
					now.Add(k);
					if (!s_Touching.Contains(k)) { entered.Add(a); entered.Add(b); }
				}
			s_Touching = now;
			for (int i = 0; i < entered.Count; i += 2)
			{
				Send(entered[i], entered[i + 1]);
				Send(entered[i + 1], entered[i]);
			}
		}

		static void Send(Collider2D self, Collider2D other)
		{
			if (self.m_Destroyed || other.m_Destroyed) return;
			foreach (Component c in self.m_GameObject.m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed) Engine.Call(mb, "OnTriggerEnter2D", other, true);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D && b is BoxCollider2D) { Collider2D t = a; a = b; b = t; }
			Vector2 ca = a.Center, cb = b.Center;
			if (a is BoxCollider2D ba)
			{
				Vector2 ha = ba.Half;
				if (b is BoxCollider2D bb)
				{
					Vector2 hb = bb.Half;
					// Boxes are compared axis-aligned here, ignoring rotation, whereas Unity tests
					// rotated boxes.
					return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
				}
				float r = ((CircleCollider2D)b).Radius;
				Vector2 near = new Vector2(Mathf.Clamp(cb.x, ca.x - ha.x, ca.x + ha.x), Mathf.Clamp(cb.y, ca.y - ha.y, ca.y + ha.y));
				return (near - cb).sqrMagnitude < r * r;
			}
			float rr = ((CircleCollider2D)a).Radius + ((CircleCollider2D)b).Radius;
			return (ca - cb).sqrMagnitude < rr * rr;
		}
	}
}
