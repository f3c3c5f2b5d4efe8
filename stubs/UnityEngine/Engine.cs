// Stand-in for the game engine's services (Unity 4 API): time, input, plain box physics, the
// orthographic camera, PlayerPrefs in a text file, scene loading, logging, sound and effect
// components, immediate-mode GUI buttons and HTTP form posts. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 s here, so deltaTime always equals fixedDeltaTime; in
		/// Unity deltaTime follows the real frame rate.
		/// </summary>
		public static float deltaTime { get { return EngineHost.FrameTime; } }
		public static float fixedDeltaTime { get { return EngineHost.FrameTime; } }
		public static float time { get { return (float)EngineHost.Now; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static int mouseDown = -1;
		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown == button; }
		/// <summary>
		/// True only on the frame that the host presses the button, just like GetMouseButtonDown;
		/// in Unity it stays true for as long as the button is held.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseDown == button; }
		internal static void Clear() { touches.Clear(); mouseDown = -1; mousePosition = Vector3.zero; }
	}

	public static class LayerMask
	{
		/// <summary>
		/// Only "Default" is known and any other name gives -1, whereas Unity also returns the
		/// index of its other built-in and project layers.
		/// </summary>
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object o;
			return EngineHost.Resources.TryGetValue(path, out o) ? o : null;
		}
	}

	#region Physics
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		/// <summary>
		/// The velocity changes at once here; Unity gathers the force and applies it at the next
		/// physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		// Axis-aligned: the object's rotation is not applied.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 size = Vector3.Scale(LocalSize, s);
				return new Bounds(transform.position + Vector3.Scale(LocalCenter, s), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f); } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			return EngineHost.Live().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		static bool Overlap(Bounds a, Bounds b, float slackY)
		{
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.z < b.max.z && a.max.z > b.min.z
				&& a.min.y <= b.max.y + slackY && a.max.y >= b.min.y - slackY;
		}

		static void SendTo(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
				if (!m.destroyed && m.enabled && go.activeInHierarchy) EngineHost.Call(m, message, arg);
		}

		// Moves each body by its velocity; a body resting on a solid collider gets OnCollisionStay, and
		// a collider that starts to overlap a trigger sends OnTriggerEnter to both objects.
		internal static void Step()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody rb in EngineHost.Live().SelectMany(g => g.components).OfType<Rigidbody>().ToList())
			{
				if (rb.isKinematic || rb.destroyed) continue;
				if (rb.useGravity) rb.velocity += gravity * Time.fixedDeltaTime;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) rb.velocity.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) rb.velocity.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) rb.velocity.z = 0;
				rb.transform.position += rb.velocity * Time.fixedDeltaTime;

				List<Collider> own = rb.GetComponentsInChildren<Collider>().Where(c => c.enabled).ToList();
				Collision contact = null;
				foreach (Collider body in own.Where(c => !c.isTrigger))
					foreach (Collider solid in all.Where(c => !c.isTrigger && !own.Contains(c)))
					{
						Bounds b = body.bounds, s = solid.bounds;
						if (!Overlap(b, s, 1e-4f)) continue;
						// An overlap is only pushed out upward and only a fall is stopped, and no
						// OnCollisionEnter, OnCollisionExit, OnTriggerStay or OnTriggerExit is
						// ever sent, unlike Unity's physics, which separates bodies in any
						// direction and sends all of these.
						if (s.max.y > b.min.y) rb.transform.position += new Vector3(0f, s.max.y - b.min.y, 0f);
						if (rb.velocity.y < 0f) rb.velocity.y = 0f;
						contact = new Collision { contacts = new[] { new ContactPoint { point = new Vector3(b.center.x, s.max.y, b.center.z) } } };
					}
				if (contact != null) SendTo(rb.gameObject, "OnCollisionStay", contact);

				foreach (Collider body in own)
					foreach (Collider trigger in all.Where(c => c.isTrigger && !own.Contains(c)))
					{
						if (!Overlap(body.bounds, trigger.bounds, 0f)) continue;
						now.Add((body, trigger));
						if (touching.Contains((body, trigger))) continue;
						SendTo(body.gameObject, "OnTriggerEnter", trigger);
						SendTo(trigger.gameObject, "OnTriggerEnter", body);
					}
			}
			touching = now;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo);
		}

		// The nearest collider that the ray enters; one that it starts inside is passed over.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				float tmin = float.MinValue, tmax = float.MaxValue;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
					if (t1 > tmin) { tmin = t1; axis = i; }
					if (t2 < tmax) tmax = t2;
				}
				if (miss || axis < 0 || tmin < 0f || tmax < tmin || tmin >= best) continue;
				best = tmin;
				Vector3 n = Vector3.zero;
				n[axis] = -Math.Sign(ray.direction[axis]);
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * tmin, normal = n, collider = c };
			}
			return hitInfo.collider != null;
		}
	}
	#endregion

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>
		/// The screen is always 960 by 640 pixels, and rays leave an orthographic view along +z
		/// whatever the camera's rotation or projection.
		/// </summary>
		public int pixelWidth { get { return 960; } }
		public int pixelHeight { get { return 640; } }
		float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x / pixelWidth * 2f - 1f) * HalfWidth, p.y + (position.y / pixelHeight * 2f - 1f) * orthographicSize, p.z), Vector3.forward);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x * 2f - 1f) * HalfWidth, p.y + (position.y * 2f - 1f) * orthographicSize, p.z + position.z);
		}
	}

	public static class PlayerPrefs
	{
		internal static bool loaded;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (loaded) return values;
				loaded = true;
				values.Clear();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3) values[p[0]] = p[1] == "int" ? (object)int.Parse(p[2]) : p[2];
					}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		/// <summary>
		/// Nothing reaches the file until Save is called; Unity also writes the preferences when
		/// the application quits, which Quit here does not do.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// Loads at the end of the frame.
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(EngineHost.Scenes[index]); }
		// No browser here: the address is printed.
		public static void OpenURL(string url) { EngineHost.Print("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { EngineHost.Print("Error: " + message); }
	}

	#region Sound and effects
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// The volume scale is ignored and only the clip's name is printed.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!mute) EngineHost.Print("Sound: " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public bool isPaused;
		public void Play() { isPaused = false; }
		public void Pause() { isPaused = true; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		/// <summary>
		/// Kept apart from the color field, so SetColor with "_Color" does not change color as it
		/// does in Unity.
		/// </summary>
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
	}

	public class Renderer : Component
	{
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } }
	}

	public class TrailRenderer : Renderer
	{
		public float time = 1f;
	}

	public class Animation : Behaviour { }
	#endregion

	public static class GUILayout
	{
		public static void Label(string text) { EngineHost.GuiLabels.Add(text); }
		// True on the frame that the host clicks this caption.
		public static bool Button(string text)
		{
			EngineHost.GuiLabels.Add("[" + text + "]");
			return EngineHost.guiClick == text;
		}
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	// A real HTTP POST of the form's fields; it is done when the constructor returns.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; }

		public WWW(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage answer = client.Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) });
				text = new StreamReader(answer.Content.ReadAsStream()).ReadToEnd();
				if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; text = ""; }
			isDone = true;
		}
	}
}
