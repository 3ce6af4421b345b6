// Part of the Unity engine stand-in: what the engine does for the game that no script calls.
// The host (example/) registers scene builders, marks prefabs, sets input and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		/// <summary>
		/// Each frame moves game time forward by this fixed step, unlike Unity, where deltaTime is
		/// the measured length of the last frame.
		/// </summary>
		public const float step = 1 / 30f;
		public static List<GameObject> scene = new(), kept = new();
		public static Dictionary<string, Action> builders = new();
		public static HashSet<KeyCode> keys = new();
		public static Vector3 mouse;
		public static bool down, up, quit;
		internal static string pending;

		public static GameObject Prefab(GameObject o) {
			scene.Remove(o);
			return o;
		}

		public static void Reset() {
			scene.Clear();
			kept.Clear();
			down = quit = false;
			Time.time = 0;
		}

		public static void Load(string level) {
			if (!builders.TryGetValue(level, out var build)) {
				Console.WriteLine($"Level '{level}' is not in the build");
				return;
			}
			Console.WriteLine("LoadLevel " + level);
			scene.RemoveAll(o => !kept.Contains(o));
			Application.loadedLevelName = level;
			build();
		}

		public static void Frame() {
			Time.deltaTime = step;
			Time.time += step;
			var all = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in Running(all).Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in Running(all)) b.Call("Update");
			foreach (var b in Running(all)) b.Resume();
			if (pending != null) Load(pending);
			pending = null;
			keys.Clear();
			up = false;
		}

		static IEnumerable<MonoBehaviour> Running(List<MonoBehaviour> all) =>
			all.Where(b => b.gameObject.activeSelf && scene.Contains(b.gameObject) && b.gameObject.components.Contains(b));
	}
}
