// Stand-in for Unity's audio: no sound; clips have a length, sources keep play time and record what they started.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; internal set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute;
		public float pitch = 1, volume = 1, time;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// played is not part of Unity's AudioSource; Play and PlayOneShot make no sound here and
		/// only add the clip to this list.
		/// </summary>
		public List<AudioClip> played = new List<AudioClip>();
		public void Play() { if (clip == null) return; isPlaying = true; time = 0; played.Add(clip); }
		public void Stop() { isPlaying = false; time = 0; }
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1);
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) played.Add(c); }
		internal void Step() {
			if (!isPlaying || clip == null) return;
			time += EngineHost.FrameLength * System.Math.Abs(pitch);
			if (time < clip.length) return;
			if (loop && clip.length > 0) time %= clip.length; else { isPlaying = false; time = 0; }
		}
		internal override void CopyFrom(Component src) {
			var a = (AudioSource)src;
			clip = a.clip; loop = a.loop; mute = a.mute; pitch = a.pitch; volume = a.volume; enabled = a.enabled;
		}
	}
}
