// Stand-in for Unity's Transform: a parent/child tree holding local position, rotation and scale; world values are composed on demand.
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform up_;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent { get => up_; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			if (p == up_) return;
			Vector3 pos = position, sc = lossyScale; Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (up_ is null) EngineHost.roots.Remove(gameObject); else up_.children.Remove(this);
			up_ = p;
			if (p is null) EngineHost.roots.Add(gameObject); else p.children.Add(this);
			if (worldPositionStays) {
				position = pos; rotation = rot;
				Vector3 ps = p is null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
			}
			EngineHost.ActiveChanged(gameObject, was);
		}
		internal void Detach() {
			if (up_ is null) EngineHost.roots.Remove(gameObject); else up_.children.Remove(this);
			up_ = null;
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;
		public Vector3 position {
			get => up_ is null ? localPosition : up_.TransformPoint(localPosition);
			set => localPosition = up_ is null ? value : up_.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => up_ is null ? localRotation : up_.rotation * localRotation;
			set => localRotation = up_ is null ? value : Quaternion.Inverse(up_.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => up_ is null ? localScale : Vector3.Scale(up_.lossyScale, localScale);
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public void Translate(Vector3 v) => position += rotation * v;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		/// <summary>
		/// Scales by lossyScale, then rotates; this matches Unity only while no rotated child sits
		/// under a parent with non-uniform scale, a case that gives Unity's matrices a skew.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public Transform FindChild(string n) => Find(n);
		public Transform Find(string n) {
			Transform t = this;
			foreach (var part in n.Split('/')) {
				Transform hit = null;
				foreach (var c in t.children) if (c.name == part && !c.destroyed) { hit = c; break; }
				if (hit is null) return null;
				t = hit;
			}
			return t;
		}
		public Transform root { get { var t = this; while (t.up_ is not null) t = t.up_; return t; } }
	}
}
