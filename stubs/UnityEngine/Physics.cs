// Stand-in for the engine's Physics (UnityEngine): bodies move by their velocity; enter-events when colliders start to overlap (x/y plane).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		// The project's layer collision settings: pairs of layers whose objects pass through each other.
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }

		static List<Collider> Active() {
			var all = new List<Collider>();
			foreach (var g in Engine.Active()) foreach (var c in g.comps) if (c is Collider k) all.Add(k);
			return all;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Active().Where(c => Touch(Shape(c), (position, Vector3.zero, radius))).ToArray();

		// Rounded boxes in x/y: a box has a half-size and no radius, a sphere a radius and no half-size.
		static bool Touch(in (Vector3 p, Vector3 h, float r) a, in (Vector3 p, Vector3 h, float r) b) {
			float x = Math.Max(0, Math.Abs(a.p.x - b.p.x) - a.h.x - b.h.x), y = Math.Max(0, Math.Abs(a.p.y - b.p.y) - a.h.y - b.h.y), r = a.r + b.r;
			return x * x + y * y <= r * r;
		}
		static (Vector3, Vector3, float) Shape(Collider c) => (c.Middle, c.Half, c.Round);

		internal static void Step(float dt) {
			foreach (var g in Engine.Active())
				foreach (var c in g.comps)
					if (c is Rigidbody b) g.transform.position += b.velocity * dt;
					else if (c is Rigidbody2D b2) g.transform.position += new Vector3(b2.velocity.x, b2.velocity.y, 0) * dt;
			var all = Active();
			foreach (var c in all)
				if (!c.isTrigger && c.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic)
					foreach (var wall in all) if (!wall.isTrigger && !wall.GetComponent<Rigidbody>()) PushOut(c, body, wall);
			var shapes = all.ConvertAll(Shape).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			var enter = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				if (all[i].GetComponent<Rigidbody>())
					for (int j = 0; j < all.Count; j++) {
						Collider a = all[i], b = all[j];
						if (!Touch(shapes[i], shapes[j]) || a.gameObject == b.gameObject || now.Contains((b, a)) || ignored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
						now.Add((a, b));
						if (!contacts.Contains((a, b)) && !contacts.Contains((b, a))) enter.Add((a, b));
					}
			contacts = now;
			foreach (var (a, b) in enter) { Hit(a, b); Hit(b, a); }
		}

		// Contact response: a body is pushed back out of a static collider along the shallower axis, and its velocity
		// into it is lost; it stays just touching (rounded shapes, as Touch), so the contact lasts.
		static void PushOut(Collider c, Rigidbody body, Collider wall) {
			var (p, h, r) = Shape(c);
			var (q, k, s) = Shape(wall);
			float dx = Math.Abs(p.x - q.x), dy = Math.Abs(p.y - q.y), gx = Math.Max(0, dx - h.x - k.x), gy = Math.Max(0, dy - h.y - k.y), rr = (r + s) * (r + s);
			if (gx * gx + gy * gy > rr) return;
			float ox = h.x + k.x + MathF.Sqrt(rr - gy * gy) - dx, oy = h.y + k.y + MathF.Sqrt(rr - gx * gx) - dy;
			if (ox <= 1e-4f || oy <= 1e-4f) return;
			Vector3 move = Vector3.zero, v = body.velocity;
			if (ox < oy) {
				move.x = Math.Sign(p.x - q.x) * (ox - 1e-4f);
				if (v.x * move.x < 0) v.x = 0;
			} else {
				move.y = Math.Sign(p.y - q.y) * (oy - 1e-4f);
				if (v.y * move.y < 0) v.y = 0;
			}
			c.transform.position += move;
			body.velocity = v;
		}

		static void Hit(Collider self, Collider other) {
			if (!self.gameObject.activeInHierarchy) return;
			foreach (var m in self.gameObject.comps.OfType<MonoBehaviour>().ToList())
				if (self.isTrigger || other.isTrigger) Engine.Call(m, "OnTriggerEnter", other);
				else Engine.Call(m, "OnCollisionEnter", new Collision(other));
		}
	}
}
