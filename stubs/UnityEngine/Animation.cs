// Stand-in for Unity's legacy Animation: no curves; states only keep time, fire clip events through SendMessage and stop or loop at the clip's end.
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationEvent {
		public float time;
		public string functionName, stringParameter;
	}

	public class AnimationClip : Object {
		readonly List<AnimationEvent> evs = new List<AnimationEvent>();
		public float length;
		public WrapMode wrapMode;
		public AnimationEvent[] events { get => evs.ToArray(); set { evs.Clear(); if (value != null) evs.AddRange(value); } }
		public void AddEvent(AnimationEvent e) => evs.Add(e);
	}

	public class AnimationState {
		internal bool fresh;
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float time, speed = 1;
		public bool enabled;
		public WrapMode wrapMode;
		public float length => clip.length;
	}

	public class Animation : Behaviour {
		readonly List<AnimationState> states = new List<AnimationState>();
		AnimationClip main;
		public bool playAutomatically = true;
		public AnimationClip clip { get => main; set { main = value; if (value != null && this[value.name] == null) AddClip(value, value.name); } }
		public AnimationState this[string name] { get { foreach (var s in states) if (s.name == name) return s; return null; } }
		public bool isPlaying => states.Exists(s => s.enabled);
		public bool IsPlaying(string name) => this[name]?.enabled == true;
		public void AddClip(AnimationClip c, string name) {
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { name = name, clip = c, wrapMode = c.wrapMode });
		}
		public bool Play() => main != null && Play(main.name);
		public bool Play(string name) {
			var st = this[name];
			if (st == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (var s in states) if (s != st) { s.enabled = false; s.time = 0; }
			if (!st.enabled) { st.enabled = true; st.fresh = true; }
			return true;
		}
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		internal override void OnLive() { if (playAutomatically) Play(); }
		internal void Step() {
			foreach (var s in states.ToArray()) {
				if (!s.enabled) continue;
				float from = s.time, to = from + Time.deltaTime * s.speed, len = s.length;
				bool first = s.fresh && from == 0; s.fresh = false;
				var wm = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
				// PingPong is treated as Loop here, so time wraps to the start; Unity plays the
				// clip backwards on alternate passes.
				bool loop = wm == WrapMode.Loop || wm == WrapMode.PingPong, end = to >= len;
				float now = !end ? to : loop && len > 0 ? to % len : len;
				s.time = now;
				Fire(s, from, end ? len : to, first);
				if (end && loop) Fire(s, -1, now, false);
				if (end && !loop && wm != WrapMode.ClampForever && s.enabled && s.time == now) { s.enabled = false; s.time = 0; }
			}
		}
		void Fire(AnimationState s, float from, float to, bool withZero) {
			var evs = new List<AnimationEvent>(s.clip.events);
			evs.Sort((a, b) => a.time.CompareTo(b.time));
			// Each event always passes its stringParameter; Unity picks the float, int, string or
			// object parameter from the receiver's signature.
			foreach (var e in evs) if (e.time > from && e.time <= to || withZero && e.time == 0) gameObject.SendMessage(e.functionName, e.stringParameter);
		}
		internal override void CopyFrom(Component src) {
			var a = (Animation)src;
			playAutomatically = a.playAutomatically; enabled = a.enabled;
			foreach (var s in a.states) { AddClip(s.clip, s.name); var n = this[s.name]; n.speed = s.speed; n.wrapMode = s.wrapMode; }
			main = a.main;
		}
	}
}
