// Stand-in for the Unity player loop (not Unity API): the scene builders by name, the loaded scene, the input that the
// next frame takes, and the frames themselves. The host program and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Driver
	{
		public record Drawn(string kind, string text, Rect rect);

		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static string scene;
		public static bool quit;
		internal static string load;
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		// A template for Instantiate: it stays out of the scene.
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Load(string name)
		{
			if (!scenes.TryGetValue(name, out var build))
				throw new ArgumentException("No scene is registered under the name '" + name + "'.");
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			touching.Clear();
			GUI.keyboard = new Rect();
			load = null;
			scene = name;
			build();
			foreach (var script in Scripts())
				script.Call("Awake");
		}

		public static void Tap(float x, float y)
		{
			Input.tap = true;
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		}

		public static void Escape()
		{
			Input.escape = true;
		}

		public static void Type(string text)
		{
			Input.typed = text;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
				Frame();
		}

		static void Frame()
		{
			frame++;
			// Every frame lasts exactly a sixtieth of a second, unlike Unity, where deltaTime
			// follows real frame time.
			Time.deltaTime = Time.timeScale / 60;
			Time.elapsed += Time.deltaTime;
			foreach (var script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (var script in Scripts())
				script.Call("Update");
			foreach (var due in routines.Where(r => r.frame < frame && r.until <= Time.time).ToList())
			{
				routines.Remove(due);
				if (objects.Contains(due.owner.gameObject))
					Resume(due.owner, due.routine);
			}
			foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
			{
				destroys.Remove(due);
				objects.Remove(due.obj as GameObject);
			}
			Contacts();
			drawn.Clear();
			// Each script's OnGUI runs once a frame here, unlike Unity, which calls it once per
			// GUI event, such as layout, repaint and input.
			foreach (var script in Scripts())
			{
				GUI.matrix = Matrix4x4.identity;
				script.Call("OnGUI");
			}
			Input.tap = Input.escape = false;
			Input.typed = "";
			if (load != null && !quit)
				Load(load);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}

		static void Contacts()
		{
			var colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Touches(colliders[j]))
					{
						now.Add((colliders[i], colliders[j]));
						if (!touching.Contains((colliders[i], colliders[j])))
						{
							// Both objects get the contact whenever their boxes overlap, with no
							// Rigidbody needed, unlike Unity, which needs one in the pair.
							Collide(colliders[i].gameObject, colliders[j].gameObject);
							Collide(colliders[j].gameObject, colliders[i].gameObject);
						}
					}
			touching = now;
		}

		static void Collide(GameObject self, GameObject other)
		{
			foreach (var script in self.components.OfType<MonoBehaviour>().ToList())
				script.Call("OnCollisionEnter", new Collision { gameObject = other });
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}
