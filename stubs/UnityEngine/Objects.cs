// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour): in-memory objects, messages sent by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objName = "";
		public virtual string name { get => objName; set => objName = value; }
		public static Object Instantiate(Object original) => EngineHost.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineHost.Clone(original, position, rotation);
		public static void Destroy(Object obj) => EngineHost.Destroy(obj);
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override string ToString() => name + " (" + GetType().FullName + ")";
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool keep;
		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get; private set; } = true;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			EngineHost.Attach(this, transform);
			EngineHost.roots.Add(this);
		}
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			EngineHost.ActiveChanged(this, was);
		}
		public T GetComponent<T>() { foreach (var c in comps) if (c is T t && !c.destroyed) return t; return default; }
		public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) { var l = GetComponentsInChildren<T>(includeInactive); return l.Length > 0 ? l[0] : default; }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool all) {
			foreach (var c in go.comps) if (c is T t && !c.destroyed) list.Add(t);
			foreach (var ch in go.transform.children) if (all || ch.gameObject.activeSelf) Collect(ch.gameObject, list, all);
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			if (type == typeof(Transform)) return transform;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.type != null && GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type, true);
			EngineHost.Attach(this, c);
			EngineHost.Defaults(c, 0);
			if (c is Behaviour b && activeInHierarchy) EngineHost.WakeOne(b);
			return c;
		}
		public void SendMessage(string methodName) => SendMessage(methodName, null);
		public void SendMessage(string methodName, object value) {
			if (!activeInHierarchy) return;
			foreach (var c in comps.ToArray()) if (c is MonoBehaviour m) EngineHost.Send(m, methodName, value, true);
		}
		public static GameObject Find(string name) => EngineHost.Find(name, false);
		public static GameObject FindGameObjectWithTag(string tag) => EngineHost.FindTag(EngineHost.roots, tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		/// <summary>
		/// A plain string compare: an undefined tag just gives false here, unlike Unity, which
		/// reports an error for a tag that is not defined.
		/// </summary>
		public bool CompareTag(string t) => gameObject.tag == t;
		internal virtual void CopyFrom(Component src) { }
	}

	public class Behaviour : Component {
		internal bool awoke, live, started;
		bool on = true;
		public bool enabled {
			get => on;
			set { if (on == value) return; on = value; EngineHost.EnabledChanged(this); }
		}
		internal virtual void OnLive() { }
		internal virtual void OnUnlive() { }
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
		internal override void OnLive() => EngineHost.Send(this, "OnEnable", null, false);
		internal override void OnUnlive() => EngineHost.Send(this, "OnDisable", null, false);
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal bool done;
	}


	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	/// <summary>
	/// Only a one-type constructor here, whereas Unity's RequireComponent also takes two or three
	/// types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
