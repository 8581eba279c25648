// Stand-in for Unity's physics: no simulation; colliders are axis-aligned boxes from the transform, rays test those boxes, rigidbodies only integrate velocity (see EngineHost).
using System;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = default;
			bool found = false;
			foreach (var c in EngineHost.all)
				if (c is Collider col && !col.destroyed && col.enabled && col.gameObject.activeInHierarchy && (layerMask & (1 << col.gameObject.layer)) != 0
					&& col.Raycast(ray, out var h, maxDistance) && (!found || h.distance < hitInfo.distance)) { hitInfo = h; found = true; }
			return found;
		}
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody {
			get { for (var t = transform; t is not null; t = t.parent) { var r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		/// <summary>
		/// The box comes only from the transform's position and absolute world scale, ignoring
		/// rotation, collider size and any mesh, whereas Unity tests the collider's real shape.
		/// </summary>
		internal void Box(out Vector3 min, out Vector3 max) {
			Vector3 p = transform.position, s = transform.lossyScale, h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			min = p - h; max = p + h;
		}
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			Box(out var min, out var max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z, d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0 || near > maxDistance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(near), distance = near, collider = this };
			return true;
		}
		internal override void CopyFrom(Component src) { var c = (Collider)src; enabled = c.enabled; isTrigger = c.isTrigger; }
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider {
		public Mesh sharedMesh;
		internal override void CopyFrom(Component src) { base.CopyFrom(src); sharedMesh = ((MeshCollider)src).sharedMesh; }
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => gameObject?.transform;
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true, isKinematic;
		public float mass = 1;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		/// <summary>
		/// Changes velocity at once, using Time.deltaTime for Force and Acceleration, unlike Unity,
		/// which applies forces in its physics step with the fixed timestep.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) {
			float dt = Time.deltaTime;
			velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.VelocityChange ? force : mode == ForceMode.Force ? force / mass * dt : force * dt;
		}
		internal override void CopyFrom(Component src) { var r = (Rigidbody)src; mass = r.mass; useGravity = r.useGravity; isKinematic = r.isKinematic; }
	}
}
