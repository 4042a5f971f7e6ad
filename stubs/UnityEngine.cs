// Stand-in for the Unity engine (old 3.x/4.x scripting API): objects, components, scripts and the
// frame loop that calls them. It is not the engine, only a plain host that lets the game's scripts
// run; Host.cs is the side that plays the engine's part (frames, input, contacts, levels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original)
		{
			GameObject source = World.Owner(original);
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = World.Owner(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = World.Copy(source, map);
			foreach (var pair in map)
				if (pair.Value is Component)
					World.CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Transform t in copy.transform.Tree())
				t.gameObject.born = true;
			World.Refresh(copy);
			return map[original];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>
		/// Only a GameObject is queued for destruction here, and a component passed in stays in
		/// place. Unity removes that component from its object.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj is GameObject)
				World.doomed.Add(Tuple.Create((GameObject)obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target) { World.Owner(target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true, born, prefab, kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			World.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			World.Refresh(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.Tree())
				t.gameObject.activeSelf = state;
			World.Refresh(this);
		}

		/// <summary>
		/// Names are compared whole here, so a path such as "Parent/Child" finds nothing. Unity's
		/// Find follows such a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return World.Scene().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that no object carries gives null here, even when the tag is not defined at all.
		/// Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return World.Scene().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return World.Scene().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool enabledNow, started;

		public void Invoke(string methodName, float time) { World.Schedule(this, methodName, null, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			World.Schedule(this, methodName, null, time, repeatRate);
		}

		public void CancelInvoke(string methodName) { World.timers.RemoveAll(t => t.owner == this && t.method == methodName); }

		public bool IsInvoking(string methodName) { return World.timers.Exists(t => t.owner == this && t.method == methodName); }

		/// <summary>
		/// The routine runs at once up to its first yield, as in Unity, but here nothing is
		/// returned. Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { World.Resume(this, routine); }

		public static void print(object message) { Debug.Log(message); }

		// A message by name reaches private methods too, with its argument where the method takes
		// one and without it where the method is written without.
		internal void Call(string method, object arg = null)
		{
			var found = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == method).ToList();
			MethodInfo withArg = found.FirstOrDefault(m => arg != null && m.GetParameters().Length == 1
				&& m.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
			MethodInfo bare = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			try
			{
				if (withArg != null)
					withArg.Invoke(this, new[] { arg });
				else if (bare != null)
					bare.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position, rotation and scale, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
				localScale = value == null ? s : Vector3.Divide(s, value.lossyScale);
				World.Refresh(gameObject);
			}
		}

		internal void Attach(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.Point(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InversePoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : Quaternion.Multiply(parentTransform.rotation, localRotation); }
			set { localRotation = parentTransform == null ? value : Quaternion.Multiply(Quaternion.Inverse(parentTransform.rotation), value); }
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		Vector3 Point(Vector3 p)
		{
			Vector3 q = localPosition + Quaternion.Rotate(localRotation, Vector3.Scale(localScale, p));
			return parentTransform == null ? q : parentTransform.Point(q);
		}

		Vector3 InversePoint(Vector3 p)
		{
			Vector3 q = parentTransform == null ? p : parentTransform.InversePoint(p);
			return Vector3.Divide(Quaternion.Rotate(Quaternion.Inverse(localRotation), q - localPosition), localScale);
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }

		public void Rotate(Vector3 eulerAngles) { localRotation = Quaternion.Multiply(localRotation, Quaternion.Euler(eulerAngles)); }

		public Vector3 TransformDirection(Vector3 direction) { return Quaternion.Rotate(rotation, direction); }

		internal IEnumerable<Transform> Tree()
		{
			yield return this;
			foreach (Transform child in children.ToArray())
				foreach (Transform t in child.Tree())
					yield return t;
		}
	}

	// The world of objects, the scripts' calls and timers, and the end of each frame.
	static class World
	{
		internal class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal float due, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Tuple<GameObject, float>> doomed = new List<Tuple<GameObject, float>>();
		internal static string nextLevel;

		internal static GameObject Owner(Object o) { return o is Component ? ((Component)o).gameObject : (GameObject)o; }

		static GameObject Root(GameObject g) { return g.transform.parent == null ? g : Root(g.transform.parent.gameObject); }

		internal static bool Runs(GameObject g) { return g.born && !g.destroyed && !Root(g).prefab && g.activeInHierarchy; }

		internal static IEnumerable<GameObject> Scene() { return objects.Where(g => !Root(g).prefab && g.activeInHierarchy).ToList(); }

		internal static IEnumerable<MonoBehaviour> Scripts() { return objects.Where(Runs).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		// Brings each script below g in line with its object: Awake once and OnEnable when it starts
		// to run, OnDisable when it stops.
		internal static void Refresh(GameObject g)
		{
			foreach (Transform t in g.transform.Tree())
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (!t.gameObject.born)
						continue;
					if (Runs(t.gameObject) && !c.awoken)
					{
						c.awoken = true;
						if (c is MonoBehaviour)
							((MonoBehaviour)c).Call("Awake");
						else if (c is AudioSource && ((AudioSource)c).playOnAwake)
							((AudioSource)c).Play();
					}
					var m = c as MonoBehaviour;
					if (m == null || Runs(t.gameObject) == m.enabledNow)
						continue;
					m.enabledNow = !m.enabledNow;
					m.Call(m.enabledNow ? "OnEnable" : "OnDisable");
				}
		}

		internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[source] = copy;
			map[from] = to;
			foreach (Component c in source.components.Skip(1))
			{
				var made = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(made);
				map[c] = made;
			}
			foreach (Transform child in from.children)
				Copy(child.gameObject, map).transform.Attach(to);
			return copy;
		}

		// The copy gets the public fields, as the engine copies a script's saved fields; references
		// into the copied object point at the copy's own parts.
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Only public fields are carried over, and an array or list value is shared with the
			// original rather than duplicated. Unity also copies private fields marked
			// SerializeField, and it gives the clone its own copies of serialized arrays and
			// lists.
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = f.GetValue(from);
				Object mapped;
				if (value is Object && map.TryGetValue((Object)value, out mapped))
					value = mapped;
				f.SetValue(to, value);
			}
		}

		/// <summary>
		/// Here scripts get only OnDisable, through Refresh, and never OnDestroy. Unity calls
		/// OnDestroy on each script of a destroyed object that had been active.
		/// </summary>
		internal static void Kill(GameObject g)
		{
			if (g.destroyed)
				return;
			g.transform.Attach(null);
			var tree = g.transform.Tree().Select(t => t.gameObject).ToList();
			foreach (GameObject o in tree)
				o.destroyed = true;
			Refresh(g);
			foreach (GameObject o in tree)
			{
				foreach (Component c in o.components)
					c.destroyed = true;
				objects.Remove(o);
			}
		}

		internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float delay, float rate)
		{
			timers.Add(new Timer { owner = owner, method = method, routine = routine, due = Time.time + delay, rate = rate });
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			var wait = routine.Current as WaitForSeconds;
			// A yield of null, or of anything other than WaitForSeconds, waits no time here. A
			// coroutine started in Update therefore resumes in that same frame's timer pass, while
			// Unity resumes it in the next frame.
			Schedule(owner, null, routine, wait == null ? 0 : wait.seconds, 0);
		}

		/// <summary>
		/// FixedUpdate and LateUpdate are never called in this stub, although Unity calls both as
		/// part of its loop.
		/// </summary>
		internal static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (GameObject g in objects.ToArray())
				g.born = true;
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToList())
				Refresh(g);
			var scripts = Scripts().ToList();
			foreach (MonoBehaviour m in scripts)
				if (!m.started && m.enabledNow)
				{
					m.started = true;
					m.Call("Start");
				}
			foreach (MonoBehaviour m in scripts)
				if (m.started && m.enabledNow)
					m.Call("Update");
			foreach (Timer t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
				while (timers.Contains(t) && t.due <= Time.time)
				{
					if (t.rate > 0)
						t.due += t.rate;
					else
						timers.Remove(t);
					if (!t.owner)
						timers.Remove(t);
					else if (t.routine != null)
						Resume(t.owner, t.routine);
					else
						t.owner.Call(t.method);
				}
			Input.buttonDown = false;
			foreach (var d in doomed.Where(d => d.Item2 <= Time.time).ToList())
			{
				doomed.Remove(d);
				Kill(d.Item1);
			}
			if (nextLevel == null)
				return;
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.kept && !o.prefab).ToList())
				Kill(g);
			Application.loadedLevelName = nextLevel;
			nextLevel = null;
		}
	}
}
