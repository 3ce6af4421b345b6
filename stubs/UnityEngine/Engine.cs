// Stand-in for the Unity engine, which does not run here: only the members the game's scripts call,
// done plainly enough for the game to run. Host.cs holds the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Equality here is exact, field by field, while Unity's == on Vector3 also counts vectors
	/// within a small tolerance as equal.
	/// </summary>
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion { public Vector3 eulerAngles; }

	public record struct Color(float r, float g, float b, float a) {
		public static Color cyan => new Color(0, 1, 1, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public class Object {
		string objectName;
		bool destroyed;
		public string name {
			get => destroyed ? throw new MissingReferenceException(GetType().Name + " has been destroyed") : objectName;
			set => objectName = value;
		}

		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) && (b is null || b.destroyed) || (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.components.Clear();
			foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
			return copy;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destruction takes effect at once, removing the component or object straight away,
		/// whereas Unity delays actual destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o) {
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			else Host.scene.Remove((GameObject)o);
		}

		public static void DontDestroyOnLoad(Object o) => Host.kept.Add((GameObject)o);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Host.scene.Add(this);
			Add(new Transform());
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Searches only this object's own components, unlike Unity, which also searches the
		/// children.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => components.OfType<T>().ToArray();

		public void SendMessage(string method) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(method);
		}

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (Host.scene.Contains(this)) c.Joined();
			return c;
		}

		public static GameObject Find(string name) => Active().FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(o => o.tag == tag).ToArray();
		internal static IEnumerable<GameObject> Active() => Host.scene.Where(o => o.activeSelf);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal virtual void Joined() { }
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public void Translate(Vector3 translation) => position += translation;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<(IEnumerator routine, float until)> routines = new();

		internal override void Joined() {
			routines = new();
			started = false;
			Call("Awake");
		}

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0.001f)));
		}

		public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.routine == routine);

		internal void Resume() {
			foreach (var r in routines.ToList())
				if (Time.time >= r.until && routines.Remove(r)) Safely(() => StartCoroutine(r.routine));
		}

		internal void Call(string method) =>
			Safely(() => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null));

		static void Safely(Action action) {
			try { action(); }
			catch (Exception e) { e = e.InnerException ?? e; Console.WriteLine(e.GetType().Name + ": " + e.Message); }
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) { }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object { }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Component {
		public AudioClip clip;
		public AudioRolloffMode rolloffMode;
		public float volume = 1;
		public void Play() => Console.WriteLine("Play " + clip.name);
	}

	public class Collider : Component { }
	public class SpriteRenderer : Component { public Color color = Color.white; }

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
		public float duration = 1;
		float started;
		public bool isStopped => Time.time - started >= duration;
		internal override void Joined() => started = Time.time;
	}

	public static class Screen { public static int sleepTimeout = -2; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static Vector3 mousePosition => Host.mouse;
		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
		/// <summary>
		/// The button argument is ignored and every button reads the one Host.down flag, while
		/// Unity tracks each button.
		/// </summary>
		public static bool GetMouseButton(int button) => Host.down;
		public static bool GetMouseButtonUp(int button) => Host.up;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Host.pending ??= name;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() { Console.WriteLine("Quit"); Host.quit = true; }
	}

	public record struct Ray(Vector3 origin, Vector3 direction);
	public struct RaycastHit { public Collider collider; public Vector3 point; }

	public class Camera {
		public static Camera main = new Camera();
		/// <summary>
		/// Both conversions here pass the screen point through unchanged, with none of Unity's
		/// camera projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(position, Vector3.forward);
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Physics {
		/// <summary>
		/// Ignores direction and distance and hits the first active collider whose box, centred on
		/// its position and sized by localScale, holds the ray origin's x and y, unlike Unity,
		/// which casts along the ray against collider shapes.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			var p = ray.origin;
			hit = new RaycastHit { point = new Vector3(p.x, p.y, 0) };
			hit.collider = GameObject.Active().Select(o => o.collider).FirstOrDefault(c => c != null
				&& MathF.Abs(p.x - c.transform.position.x) <= c.transform.localScale.x / 2
				&& MathF.Abs(p.y - c.transform.position.y) <= c.transform.localScale.y / 2);
			return hit.collider != null;
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing here, whereas Unity draws a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Mathf { public const float Infinity = float.PositiveInfinity; }
	public static class Time { public static float deltaTime, time; }

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
