// Stand-in for Unity's player loop and scene manager (not a Unity API): the host builds levels, feeds input and contacts, and runs frames here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static class EngineHost {
		public static float FrameLength = 1 / 60f;
		public static List<string> Log = new List<string>(), Labels = new List<string>();
		public static bool QuitRequested, FingerMode;
		public static Vector3 PointerPosition, Acceleration;
		public static IReadOnlyList<GameObject> Roots => roots.ToArray();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Component> all = new List<Component>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Action> posted = new List<Action>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<(GameObject a, GameObject b)> triggers = new List<(GameObject, GameObject)>(), contacts = new List<(GameObject, GameObject)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly Dictionary<FieldInfo, object> statics = new Dictionary<FieldInfo, object>();
		static readonly HashSet<Assembly> seen = new HashSet<Assembly>();
		static int mute;
		static bool inFrame, loading, press, release, moved, held;
		static string nextLevel;
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// ---- host API ----
		public static void RegisterLevel(string name, Action build) => levels[name] = build;
		public static void LoadLevel(string name) { if (inFrame) nextLevel = name; else DoLoad(name); }
		public static void Post(Action action) => posted.Add(action);
		public static void Print(string line) { Console.WriteLine(line); Log.Add(line); }
		public static GameObject Find(string nameOrPath) => Find(nameOrPath, true);
		public static void Press() => press = true;
		public static void Release() => release = true;
		public static void Drag(Vector3 pos) { PointerPosition = pos; moved = true; }
		public static void KeyDown(KeyCode key) => keys.Add(key);
		/// <summary>
		/// Trigger and collision enter and exit messages come only from these host calls, not from
		/// colliders overlapping as in Unity; a pair already listed, in either order, is ignored.
		/// </summary>
		public static void Trigger(GameObject a, GameObject b) { if (Has(triggers, a, b) < 0) { triggers.Add((a, b)); Pair(a, b, "OnTriggerEnter", false); } }
		public static void Untrigger(GameObject a, GameObject b) { int i = Has(triggers, a, b); if (i >= 0) { triggers.RemoveAt(i); Pair(a, b, "OnTriggerExit", false); } }
		public static void Collide(GameObject a, GameObject b) { if (Has(contacts, a, b) < 0) { contacts.Add((a, b)); Pair(a, b, "OnCollisionEnter", true); } }
		public static void Uncollide(GameObject a, GameObject b) { int i = Has(contacts, a, b); if (i >= 0) { contacts.RemoveAt(i); Pair(a, b, "OnCollisionExit", true); } }
		public static void ApplicationPause(bool paused) {
			foreach (var c in all.ToArray()) if (c is MonoBehaviour m && c.gameObject.activeInHierarchy) Send(m, "OnApplicationPause", paused, true);
			if (paused) PlayerPrefs.Save();
		}
		// PlayerPrefs are kept in this file, as the phone keeps them in the app's storage: read now, written by PlayerPrefs.Save.
		public static void KeepPrefs(string path) => PlayerPrefs.Keep(path);
		public static void Run(float seconds) {
			for (int n = (int)Math.Ceiling(seconds / FrameLength - 1e-3); n > 0 && !QuitRequested; n--) RunFrame();
		}

		/// <summary>
		/// A frame here runs posted actions, Start, Update, coroutines, one body step, animation
		/// and audio, then OnGUI once. Unlike Unity, no FixedUpdate or LateUpdate message is sent,
		/// physics steps once per frame after Update rather than at a fixed rate before it, and
		/// OnGUI is not repeated for layout and repaint events.
		/// </summary>
		public static void RunFrame() {
			inFrame = true;
			try {
				// deltaTime is always FrameLength times timeScale and unscaledDeltaTime is always
				// FrameLength, whereas Unity measures the real time elapsed between frames.
				float dt = FrameLength * Time.timeScale;
				Time.unscaledDeltaTime = FrameLength; Time.deltaTime = dt; Time.time += dt; Time.timeSinceLevelLoad += dt; Time.frameCount++;
				TakeInput(); Labels.Clear();
				var acts = posted.ToArray(); posted.Clear();
				foreach (var a in acts) Guard(() => { a(); return null; });
				foreach (var m in Monos(false)) if (m.live && !m.started && !m.destroyed) { m.started = true; Send(m, "Start", null, false); }
				foreach (var m in Monos(true)) if (m.live && !m.destroyed) Send(m, "Update", null, false);
				StepRoutines();
				StepBodies(dt);
				foreach (var c in all.ToArray())
					if (!c.destroyed && c.gameObject.activeInHierarchy) { if (c is Animation an && an.enabled) an.Step(); else if (c is AudioSource au && au.enabled) au.Step(); }
				foreach (var m in Monos(true)) if (m.live && !m.destroyed) Send(m, "OnGUI", null, false);
				Flush();
				if (nextLevel != null) { var n = nextLevel; nextLevel = null; DoLoad(n); }
			} finally { inFrame = false; }
			Input.down = Input.up = false; Input.keys.Clear();
			if (Input.touches.Length > 0) { if (Input.touches[0].phase == TouchPhase.Ended) Input.touches = new Touch[0]; else Input.touches[0].phase = TouchPhase.Stationary; }
		}

		public static void Reset(params Assembly[] game) {
			foreach (var c in all) { c.destroyed = true; c.gameObject.destroyed = true; }
			roots.Clear(); all.Clear(); doomed.Clear(); routines.Clear(); posted.Clear(); levels.Clear(); triggers.Clear(); contacts.Clear(); keys.Clear();
			mute = 0; inFrame = loading = press = release = moved = held = FingerMode = QuitRequested = false; nextLevel = null;
			PointerPosition = Acceleration = Vector3.zero; FrameLength = 1 / 60f;
			Input.down = Input.up = false; Input.keys.Clear(); Input.touches = new Touch[0]; Input.mousePosition = Input.acceleration = Vector3.zero;
			PlayerPrefs.DeleteAll(); Log.Clear(); Labels.Clear();
			Time.deltaTime = Time.unscaledDeltaTime = Time.time = Time.timeSinceLevelLoad = 0; Time.frameCount = 0; Time.timeScale = 1;
			// The screen is fixed at 1080 by 1920 here, while Unity reports the size of the real
			// window or device.
			Physics.gravity = new Vector3(0, -9.81f, 0); Screen.width = 1080; Screen.height = 1920;
			RenderSettings.fog = false; RenderSettings.fogColor = Color.grey; RenderSettings.fogStartDistance = 0; RenderSettings.fogEndDistance = 300;
			Random.InitState(0); Application.targetFrameRate = -1;
			foreach (var t in typeof(EngineHost).Assembly.GetTypes())
				t.GetMethod("ResetStub", BindingFlags.Static | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(null, null);
			foreach (var asm in game) {
				if (!seen.Add(asm)) { foreach (var kv in statics) if (kv.Key.DeclaringType.Assembly == asm) kv.Key.SetValue(null, kv.Value); continue; }
				foreach (var t in asm.GetTypes()) {
					if (t.ContainsGenericParameters) continue;
					try { RuntimeHelpers.RunClassConstructor(t.TypeHandle); } catch (Exception) { continue; }
					foreach (var f in t.GetFields(Any | BindingFlags.Static)) if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
				}
			}
		}

		// ---- levels and destruction ----
		static void DoLoad(string name) {
			if (!levels.TryGetValue(name, out var build)) { Print("Level '" + name + "' couldn't be loaded because it is not registered"); return; }
			bool was = loading; loading = true;
			try {
				foreach (var go in roots.ToArray()) if (!go.keep) Kill(go);
				Flush();
				Time.timeSinceLevelLoad = 0;
				mute++;
				try { build(); } finally { mute--; }
				foreach (var go in roots.ToArray()) Wake(go);
				Flush();
			} finally { loading = was; }
		}

		internal static void Destroy(Object o) {
			if (o == null) return;
			if (inFrame || loading) { if (!doomed.Contains(o)) doomed.Add(o); } else { Kill(o); all.RemoveAll(c => c.destroyed); }
		}

		static void Flush() {
			while (doomed.Count > 0) { var o = doomed[0]; doomed.RemoveAt(0); Kill(o); }
			all.RemoveAll(c => c.destroyed);
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			if (o is GameObject go) { Sleep(go); Bury(go); go.transform.Detach(); }
			else if (o is Transform) Print("Destroying the transform component is not allowed.");
			else if (o is Component c) {
				if (c is Behaviour b) { if (b.live) { b.live = false; b.OnUnlive(); } if (b.awoke && b is MonoBehaviour m) Send(m, "OnDestroy", null, false); }
				c.gameObject.comps.Remove(c); c.destroyed = true;
			} else o.destroyed = true;
		}

		static void Bury(GameObject go) {
			foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour m && m.awoke && !m.destroyed) Send(m, "OnDestroy", null, false);
			foreach (var t in go.transform.children.ToArray()) Bury(t.gameObject);
			go.destroyed = true;
			foreach (var c in go.comps) c.destroyed = true;
		}

		// ---- life cycle ----
		internal static void Attach(GameObject go, Component c) { c.gameObject = go; go.comps.Add(c); all.Add(c); }

		internal static void ActiveChanged(GameObject go, bool was) {
			bool now = go.activeInHierarchy;
			if (was && !now) Sleep(go); else if (!was && now) Wake(go);
		}

		internal static void EnabledChanged(Behaviour b) {
			if (b.destroyed) return;
			if (!b.enabled) { if (b.live) { b.live = false; b.OnUnlive(); } }
			else if (b.awoke && !b.live && b.gameObject.activeInHierarchy) { b.live = true; b.OnLive(); }
		}

		internal static void Wake(GameObject go) {
			if (mute > 0 || !go.activeInHierarchy) return;
			foreach (var c in go.comps.ToArray()) if (c is Behaviour b) { WakeOne(b); if (!go.activeInHierarchy) return; }
			foreach (var t in go.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static void WakeOne(Behaviour b) {
			if (mute > 0 || b.destroyed) return;
			if (!b.awoke) { b.awoke = true; if (b is MonoBehaviour m) Send(m, "Awake", null, false); }
			if (!b.live && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.live = true; b.OnLive(); }
		}

		static void Sleep(GameObject go) {
			foreach (var c in go.comps.ToArray()) if (c is Behaviour b && b.live) { b.live = false; b.OnUnlive(); }
			foreach (var t in go.transform.children.ToArray()) Sleep(t.gameObject);
		}

		static List<MonoBehaviour> Monos(bool started) {
			var l = new List<MonoBehaviour>();
			foreach (var c in all) if (c is MonoBehaviour m && m.live && m.started == started && !m.destroyed) l.Add(m);
			return l;
		}

		internal static void Send(MonoBehaviour b, string name, object arg, bool withArg) {
			if (mute > 0 || b.destroyed) return;
			var t = b.GetType();
			if (!methods.TryGetValue((t, name), out var m)) {
				for (var bt = t; m == null && bt != typeof(MonoBehaviour); bt = bt.BaseType)
					foreach (var mi in bt.GetMethods(Any | BindingFlags.Instance))
						if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length == 1)) m = mi;
				methods[(t, name)] = m;
			}
			if (m == null) return;
			var r = Guard(() => m.Invoke(b, m.GetParameters().Length == 1 ? new[] { withArg ? arg : null } : null));
			if (r is IEnumerator e) StartCoroutine(b, e);
		}

		static object Guard(Func<object> f) {
			try { return f(); } catch (Exception e) {
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Print(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
				return null;
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e) {
			var c = new Coroutine { owner = b };
			c.stack.Push(e);
			Advance(c);
			if (!c.done) routines.Add(c);
			return c;
		}


		static void Advance(Coroutine c) {
			while (c.stack.Count > 0) {
				var top = c.stack.Peek();
				if (!(bool)(Guard(() => top.MoveNext()) ?? false)) { c.stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.wait = top.Current; c.frame = Time.frameCount;
				return;
			}
			c.done = true;
		}

		static void StepRoutines() {
			foreach (var c in routines.ToArray()) {
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.frame >= Time.frameCount) continue;
				// A WWW holds the routine until it is done and a Coroutine until it finishes; any
				// other yielded value resumes on the next frame, so timed waits that Unity
				// honours, such as WaitForSeconds, do not delay the routine here.
				if (c.wait is WWW w ? w.isDone : !(c.wait is Coroutine k) || k.done) Advance(c);
			}
			routines.RemoveAll(c => c.done);
		}

		// ---- contacts and bodies ----
		static int Has(List<(GameObject a, GameObject b)> l, GameObject a, GameObject b) => l.FindIndex(p => p.a == a && p.b == b || p.a == b && p.b == a);

		static Collider Col(GameObject g) => g.GetComponent<Collider>() ?? g.GetComponentInChildren<Collider>(true);

		static void Pair(GameObject a, GameObject b, string msg, bool col) {
			Collider ca = Col(a), cb = Col(b);
			Deliver(a, ca, b, cb, msg, col); Deliver(b, cb, a, ca, msg, col);
		}

		static void Deliver(GameObject self, Collider sc, GameObject other, Collider oc, string msg, bool col) {
			object arg = col ? new Collision { gameObject = other, collider = oc } : oc;
			self.SendMessage(msg, arg);
			var rb = sc?.attachedRigidbody;
			if (rb != null && rb.gameObject != self) rb.gameObject.SendMessage(msg, arg);
		}

		static bool Mine(Rigidbody rb, GameObject g) { for (var t = g.transform; t is not null; t = t.parent) if (t == rb.transform) return true; return false; }

		static float Bottom(Rigidbody rb) {
			foreach (var c in rb.GetComponentsInChildren<Collider>()) if (!c.isTrigger) { c.Box(out var min, out _); return min.y; }
			return rb.transform.position.y;
		}

		static float? Top(GameObject g, bool solid) {
			float? top = null;
			foreach (var c in g.comps) if (c is Collider k && !k.destroyed && (!solid || k.enabled && !k.isTrigger)) { k.Box(out _, out var max); if (top == null || max.y > top) top = max.y; if (!solid) break; }
			return top;
		}

		/// <summary>
		/// Unlike Unity's physics engine, nothing is detected here: bodies fall by gravity and move
		/// by their velocity, stop only on top of objects the host reported through Collide, and
		/// leave such a contact only when rising more than 0.5 above the other's top; there is no
		/// sideways blocking, drag or rotation.
		/// </summary>
		static void StepBodies(float dt) {
			contacts.RemoveAll(p => p.a.destroyed || p.b.destroyed);
			foreach (var c in all.ToArray()) {
				if (!(c is Rigidbody rb) || rb.destroyed || rb.isKinematic || !rb.gameObject.activeInHierarchy) continue;
				float bottom = Bottom(rb), landOn = float.NegativeInfinity;
				if (rb.useGravity) rb.velocity += Physics.gravity * dt;
				Vector3 d = rb.velocity * dt;
				foreach (var (a, b) in contacts) {
					var other = Mine(rb, a) ? b : Mine(rb, b) ? a : null;
					float? top = other == null ? null : Top(other, true);
					if (top <= bottom + 0.05f && bottom + d.y < top && top > landOn) landOn = top.Value;
				}
				if (landOn > float.NegativeInfinity) { d.y = landOn - bottom; rb.velocity.y = Math.Max(0, rb.velocity.y); }
				rb.transform.position += d;
				float now = Bottom(rb);
				foreach (var p in contacts.ToArray()) {
					var other = Mine(rb, p.a) ? p.b : Mine(rb, p.b) ? p.a : null;
					float? top = other == null ? null : Top(other, false);
					if (rb.velocity.y > 0 && now > top + 0.5f) { contacts.Remove(p); Pair(p.a, p.b, "OnCollisionExit", true); }
				}
			}
			triggers.RemoveAll(p => !p.a.activeInHierarchy || !p.b.activeInHierarchy);
			foreach (var p in triggers.ToArray()) Pair(p.a, p.b, "OnTriggerStay", false);
		}

		// ---- input ----
		static void TakeInput() {
			Input.mousePosition = PointerPosition; Input.acceleration = Acceleration;
			Input.keys.UnionWith(keys); keys.Clear();
			TouchPhase? ph = null;
			if (press) { press = false; held = true; if (FingerMode) ph = TouchPhase.Began; else Input.down = true; }
			else if (release) { release = false; if (held) { if (FingerMode) ph = TouchPhase.Ended; else Input.up = true; } held = false; }
			else if (held && FingerMode) ph = moved ? TouchPhase.Moved : TouchPhase.Stationary;
			moved = false;
			Input.touches = ph == null ? new Touch[0] : new[] { new Touch { phase = ph.Value, position = PointerPosition } };
		}

		// ---- search ----
		internal static GameObject Find(string path, bool inactive) {
			var parts = path.Split('/');
			bool rooted = parts.Length > 1 && parts[0] == "";
			return Walk(roots.ConvertAll(g => g.transform), rooted ? parts[1..] : parts, inactive, !rooted);
		}

		static GameObject Walk(List<Transform> ts, string[] parts, bool inactive, bool deep) {
			foreach (var t in ts) {
				var g = t.gameObject;
				if (g.destroyed || !inactive && !g.activeInHierarchy) continue;
				if (g.name == parts[0]) { var r = Rest(t, parts, 1, inactive); if (r != null) return r; }
				if (deep) { var r = Walk(t.children, parts, inactive, true); if (r != null) return r; }
			}
			return null;
		}

		static GameObject Rest(Transform t, string[] parts, int i, bool inactive) {
			if (i == parts.Length) return t.gameObject;
			foreach (var c in t.children)
				if (c.name == parts[i] && !c.destroyed && (inactive || c.gameObject.activeInHierarchy)) { var r = Rest(c, parts, i + 1, inactive); if (r != null) return r; }
			return null;
		}

		internal static GameObject FindTag(IEnumerable<GameObject> gs, string tag) {
			foreach (var g in gs) {
				if (!g.activeInHierarchy) continue;
				if (g.tag == tag) return g;
				var r = FindTag(g.transform.children.ConvertAll(t => t.gameObject), tag);
				if (r != null) return r;
			}
			return null;
		}

		// ---- Instantiate and serialized defaults ----
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			mute++;
			try {
				copy = Copy(src, null, map);
				copy.name = src.name + "(Clone)";
				copy.transform.localPosition = pos ?? src.transform.position;
				copy.transform.localRotation = rot ?? src.transform.rotation;
				foreach (var kv in map) if (kv.Key is Component c && !(c is Transform)) Fill(c, (Component)kv.Value, map);
			} finally { mute--; }
			Wake(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			map[src] = go; map[src.transform] = go.transform;
			if (parent is not null) go.transform.SetParent(parent, false);
			var s = src.transform; var t = go.transform;
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (var c in src.comps)
				if (!(c is Transform) && !c.destroyed) { var n = (Component)Activator.CreateInstance(c.GetType(), true); Attach(go, n); map[c] = n; }
			foreach (var ch in s.children) if (!ch.destroyed) Copy(ch.gameObject, t, map);
			go.SetActive(src.activeSelf);
			return go;
		}

		static void Fill(Component src, Component dst, Dictionary<Object, Object> map) {
			if (src is Behaviour sb) ((Behaviour)dst).enabled = sb.enabled;
			if (!(src is MonoBehaviour)) { dst.CopyFrom(src); return; }
			CopyFields(src, dst, map, 0);
			Defaults(dst, 0);
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth) {
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Any | BindingFlags.Instance)) if (Serialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth) {
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a) {
				var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return r;
			}
			if (v != null && IsList(v.GetType())) {
				var r = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in (IList)v) r.Add(CopyValue(e, map, depth));
				return r;
			}
			if (v != null && IsSerClass(v.GetType())) {
				if (depth >= 7) return null;
				var r = New(v.GetType());
				CopyFields(v, r, map, depth + 1);
				return r;
			}
			return v;
		}

		internal static void Defaults(object o, int depth) {
			if (!(o is MonoBehaviour) && !IsSerClass(o.GetType())) return;
			for (var t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Any | BindingFlags.Instance)) {
					if (!Serialized(f)) continue;
					Type ft = f.FieldType; var v = f.GetValue(o);
					if (v == null) {
						if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
						else if (IsList(ft) || IsSerClass(ft) && depth < 7) v = New(ft);
						else continue;
						f.SetValue(o, v);
					}
					if (IsSerClass(v.GetType()) && depth < 7) Defaults(v, depth + 1);
				}
		}

		static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		static bool IsSerClass(Type t) => t.IsClass && !t.IsGenericType && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
			&& t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");

		static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Storable(f.FieldType);

		static bool Storable(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsSerClass(t)
			|| t.IsValueType && (t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false))
			|| t.IsArray && t.GetArrayRank() == 1 && Storable(t.GetElementType()) || IsList(t) && Storable(t.GetGenericArguments()[0]);
	}
}
