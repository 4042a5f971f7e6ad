// The host's side of the Unity engine stand-in: it plays the engine's part for the game's scripts.
// It steps frames, resets the world, makes prefabs, adds components to the objects it builds, and
// passes on clicks, presses, drags, swipes and contacts the way NGUI, FingerGestures and the
// physics engine would.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		// A new, empty world on the given level, with nothing saved.
		public static void Reset(string level)
		{
			foreach (GameObject g in World.objects.Where(o => o.transform.parent == null).ToList())
				World.Kill(g);
			World.timers.Clear();
			World.doomed.Clear();
			World.nextLevel = null;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = level;
			Application.platform = RuntimePlatform.Android;
			Application.openedURL = null;
			Time.time = 0;
			Input.mousePosition = Vector3.zero;
			UICamera.lastHit = null;
		}

		// An object that only Instantiate copies: not in the level, and its scripts do not run.
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		public static GameObject Child(GameObject parent, string name)
		{
			var g = new GameObject(name);
			g.transform.Attach(parent.transform);
			return g;
		}

		// Adds a component; set fills its fields first, as a level's saved values are there before Awake.
		public static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
		{
			var c = new T();
			g.Attach(c);
			if (set != null)
				set(c);
			World.Refresh(g);
			return c;
		}

		// Steps frames of dt seconds: new objects wake, Start, Update, timers, then the end of frame.
		public static void Step(float dt = 0.02f, int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				World.Frame(dt);
		}

		// Sends a message by name to every script of an active object.
		public static void Send(GameObject g, string message, object arg = null)
		{
			if (World.Runs(g))
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					m.Call(message, arg);
		}

		public static void Click(GameObject g)
		{
			UICamera.lastHit = g;
			Send(g, "OnClick");
		}

		public static void Press(GameObject g, Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.buttonDown = true;
			UICamera.lastHit = g;
			Send(g, "OnPress", true);
		}

		public static void Drag(GameObject g, Vector3 screenPoint)
		{
			Vector3 delta = screenPoint - Input.mousePosition;
			Input.mousePosition = screenPoint;
			Send(g, "OnDrag", new Vector2(delta.x, delta.y));
		}

		public static void Swipe(FingerGestures.SwipeDirection direction)
		{
			FingerGestures.RaiseSwipe(Vector2.zero, direction, 1000);
		}

		// A contact between two objects, sent to both as the physics engine sends it.
		public static void Collide(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter", new Collision(b));
			Send(b, "OnCollisionEnter", new Collision(a));
		}

		// "OnTriggerEnter", "OnTriggerStay" or "OnTriggerExit" between two objects, sent to both.
		public static void Trigger(string message, GameObject a, GameObject b)
		{
			Send(a, message, b.GetComponent<Collider>() ?? Add<Collider>(b));
			Send(b, message, a.GetComponent<Collider>() ?? Add<Collider>(a));
		}
	}
}
