// A plain stand-in for the Unity engine: the host's part (the frame loop, time, device inputs, screen and GUI).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	// Set by the host: axis values, the mouse in pixels (y from the bottom), and a click at the mouse for the next GUI pass.
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new();
		public static Vector3 mousePosition;
		public static bool click;
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true, lockCursor;
	}

	public class Texture : Object { public int width, height; }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour { }

	public class GUIText : Behaviour { public string text; }

	public class GUIStyle { public static GUIStyle none = new(); }

	public static class GUI
	{
		public static int depth;
		// What the last GUI pass drew and where, for the host to read.
		public static readonly List<(Rect rect, Texture image)> drawn = new();

		public static void Label(Rect position, Texture image) => drawn.Add((position, image));

		// GUI y runs from the top of the screen.
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Label(position, image);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.click && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	// The frame loop: the host calls Frame once for each frame of the given length.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new();
		internal static readonly List<Object> doomed = new();
		static readonly HashSet<(GameObject, GameObject)> touching = new();

		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			touching.Clear();
			Time.time = 0;
			Input.axes.Clear();
			Input.click = false;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Call("FixedUpdate");
			foreach (var body in Live<Rigidbody>()) body.Step(deltaTime);
			foreach (var source in Live<AudioSource>()) if (source.isPlaying) source.time += deltaTime;
			Contacts();
			Call("Update");
			Call("LateUpdate");
			GUI.drawn.Clear();
			Call("OnGUI");
			Input.click = false;
			foreach (var o in doomed) Kill(o);
			doomed.Clear();
			scene.RemoveAll(g => g.destroyed);
		}

		static List<T> Live<T>() => scene.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<T>()).ToList();

		static void Call(string method, params object[] args)
		{
			foreach (var behaviour in Live<MonoBehaviour>()) Send(behaviour, method, args);
		}

		// Start goes once before a behaviour's first call; methods are found by name, private or not.
		static void Send(MonoBehaviour behaviour, string method, params object[] args)
		{
			if (!behaviour.enabled || !behaviour) return;
			if (!behaviour.started)
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
		}

		// Objects that each hold an enabled collider and come within one unit get OnTriggerEnter once, with the other's collider.
		static void Contacts()
		{
			var held = scene.Where(g => !g.destroyed)
				.Select(g => (g, collider: g.components.OfType<Collider>().FirstOrDefault(c => c.enabled)))
				.Where(h => h.collider != null).ToList();
			foreach (var (a, _) in held)
				foreach (var (b, other) in held)
				{
					if (a == b) continue;
					if ((a.transform.position - b.transform.position).magnitude > 1) touching.Remove((a, b));
					else if (touching.Add((a, b)))
						foreach (var behaviour in a.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, "OnTriggerEnter", other);
				}
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
				foreach (var child in scene.Where(c => c.transform.parent == g.transform).ToList()) Kill(child);
		}
	}
}
