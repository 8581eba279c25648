// Stand-in for Unity's smaller services (time, application, screen, log, prefs, camera, rendering, GUI, WWW): state kept in memory (PlayerPrefs.Save writes the host's prefs file, if it set one), nothing drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Application {
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel(string name) => EngineHost.LoadLevel(name);
		public static void Quit() => EngineHost.QuitRequested = true;
	}

	public static class Screen {
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	public static class Debug {
		public static void Log(object message) => EngineHost.Print(message?.ToString() ?? "Null");
		/// <summary>
		/// Errors go through the same plain Log output here, whereas Unity marks them as errors in
		/// its console.
		/// </summary>
		public static void LogError(object message) => Log(message);
		/// <summary>
		/// Empty body: nothing is drawn, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> data = new Dictionary<string, object>();
		internal static string file;
		static T Get<T>(string key, T def) => data.TryGetValue(key, out var v) && v is T t ? t : def;
		public static void SetInt(string key, int value) => data[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static void SetString(string key, string value) => data[key] = value;
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static bool HasKey(string key) => data.ContainsKey(key);
		public static void DeleteAll() => data.Clear();
		public static void Save() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(data)); }
		internal static void Keep(string path) {
			file = path;
			if (!File.Exists(path)) return;
			foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
				data[kv.Key] = kv.Value.ValueKind == JsonValueKind.Number ? kv.Value.GetInt32() : (object)kv.Value.GetString();
		}
	}

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main {
			get {
				foreach (var c in EngineHost.all) if (c is Camera cam && !cam.destroyed && cam.enabled && cam.gameObject.activeInHierarchy && cam.CompareTag("MainCamera")) return cam;
				return null;
			}
		}
		/// <summary>
		/// Always projects orthographically from orthographicSize whatever the orthographic flag
		/// says, unlike Unity, which uses a perspective projection when orthographic is false;
		/// WorldToScreenPoint below does the same.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) {
			var t = transform; float h = orthographicSize, w = h * aspect;
			return new Ray(t.position + t.right * ((p.x / Screen.width - 0.5f) * 2 * w) + t.up * ((p.y / Screen.height - 0.5f) * 2 * h), t.forward);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			var t = transform; float h = orthographicSize, w = h * aspect; Vector3 d = p - t.position;
			return new Vector3((Vector3.Dot(d, t.right) / (2 * w) + 0.5f) * Screen.width, (Vector3.Dot(d, t.up) / (2 * h) + 0.5f) * Screen.height, Vector3.Dot(d, t.forward));
		}
		internal override void CopyFrom(Component src) { var c = (Camera)src; orthographic = c.orthographic; orthographicSize = c.orthographicSize; enabled = c.enabled; }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		/// <summary>
		/// Reads and replaces the shared material itself, unlike Unity, which gives each renderer
		/// its own copy on first read, so a colour set here changes every renderer sharing it.
		/// </summary>
		public Material material { get => sharedMaterial; set => sharedMaterial = value; }
		public bool enabled = true;
		public bool isVisible => enabled && gameObject.activeInHierarchy;
		internal override void CopyFrom(Component src) { var r = (Renderer)src; sharedMaterial = r.sharedMaterial; enabled = r.enabled; }
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		internal override void CopyFrom(Component src) => enableEmission = ((ParticleSystem)src).enableEmission;
	}

	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor = Color.grey;
		public static float fogStartDistance, fogEndDistance = 300;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[Serializable]
	public class GUIStyle {
		public TextAnchor alignment;
	}

	public static class GUI {
		public static void Label(Rect position, string text) => EngineHost.Labels.Add(text);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static bool Button(Rect position, string text) {
			bool released = Input.GetMouseButtonUp(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended;
			Vector3 p = Input.mousePosition;
			return released && position.Contains(new Vector2(p.x, Screen.height - p.y));
		}
		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
	}

	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool finished;
		public bool isDone => finished;
		public string error { get; private set; }
		public string text { get; private set; } = "";
		public WWW(string url) {
			Task.Run(async () => {
				try {
					var r = await http.GetAsync(url);
					text = await r.Content.ReadAsStringAsync();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				} catch (Exception e) { error = e.Message; }
				finished = true;
			});
		}
	}
}
