// Stand-in for the Unity engine's object model, run outside the editor: objects, components and
// their hierarchy, MonoBehaviour lifecycle calls, Invoke, coroutines, scenes and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>Copies the object with its children and components; the copy's fields that point
		/// into the original's hierarchy point into the copy's.</summary>
		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var copy = original.Copy(null, map);
			copy.name += "(Clone)";
			copy.transform.localPosition = original.transform.position;
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
			copy.Refresh();
			return copy;
		}

		/// <summary>
		/// Destroys at once, unlike Unity, which waits until the end of the current frame: the
		/// object tests false and leaves the scene immediately, so later steps of the same frame no
		/// longer find it.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o) return;
			if (o is GameObject g) {
				foreach (var x in g.Tree()) {
					x.destroyed = true;
					x.components.ForEach(c => c.destroyed = true);
				}
				g.Refresh();
				g.transform.parent?.children.Remove(g.transform);
				GameObject.live.RemoveAll(x => x.destroyed);
			} else {
				var c = (Component)o;
				c.destroyed = true;
				(c as MonoBehaviour)?.Sync();
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>The scene's objects, or the components of type T on them.</summary>
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
			GameObject.live.Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			live.Add(this);
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelf == value) return;
			activeSelf = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Refresh();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => Tree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		/// <summary>
		/// Matches only the exact name of an active object; Unity also accepts a slash-separated
		/// hierarchy path.
		/// </summary>
		public static GameObject Find(string name) => live.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		public void SendMessage(string method, object value = null)
		{
			// Does nothing when no behaviour has the method, unlike Unity's default, which logs a
			// no-receiver error.
			foreach (var b in GetComponents<MonoBehaviour>()) b.Call(method, value);
		}

		internal IEnumerable<GameObject> Tree() => transform.children.ToArray().SelectMany(c => c.gameObject.Tree()).Prepend(this);

		/// <summary>Brings the lifecycle of its behaviours and its children's in line with whether they
		/// are active; scenes are brought in line once they are built.</summary>
		internal void Refresh()
		{
			if (Application.loading) return;
			foreach (var b in GetComponents<MonoBehaviour>()) b.Sync();
			foreach (var c in transform.children.ToArray()) c.gameObject.Refresh();
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(name) { activeSelf = activeSelf };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			go.transform.parent = parent;
			parent?.children.Add(go.transform);
			foreach (var c in components) {
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				if (clone is MonoBehaviour b) b.awoken = b.enabledState = b.started = false;
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in transform.children) child.gameObject.Copy(go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal new object MemberwiseClone() => base.MemberwiseClone();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get; internal set; }

		public Vector3 position {
			// Adds positions only; Unity also applies the parents' rotation and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void SetParent(Transform newParent)
		{
			var world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }

		static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frameCount;
		internal bool awoken, enabledState, started;

		public void Invoke(string method, float delay)
		{
			if (this) invokes.Add((this, method, Time.time + delay));
		}

		/// <summary>
		/// On an inactive object the routine silently never runs, where Unity logs an error; it
		/// also returns nothing, unlike Unity's Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Resume(new Routine { owner = this, body = routine });

		public static void print(object message) => Debug.Log(message);

		static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.owner.enabledState || !r.body.MoveNext()) return;
			r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frameCount;
			if (r.owner.enabledState) routines.Add(r);
		}

		internal object Call(string method, object arg = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		/// <summary>Awake then OnEnable when first active in the hierarchy (OnEnable not, if Awake hid
		/// it again); OnEnable and OnDisable on every later change.</summary>
		internal void Sync()
		{
			bool on = !destroyed && gameObject.activeInHierarchy;
			if (on && !awoken) {
				awoken = true;
				Call("Awake");
				on = !destroyed && gameObject.activeInHierarchy;
			}
			if (on && !enabledState) {
				enabledState = true;
				Call("OnEnable");
			} else if (!on && enabledState) {
				enabledState = false;
				routines.RemoveAll(r => r.owner == this);
				Call("OnDisable");
			}
		}

		internal static void Frame()
		{
			frameCount++;
			// Every frame lasts exactly 1/60 s times timeScale, unlike Unity, where deltaTime
			// follows real frame time; at timeScale 0, Time.time stands still.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			var all = FindObjectsOfType<MonoBehaviour>(false);
			foreach (var b in all.Where(b => b.enabledState && !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			foreach (var b in all.Where(b => b.enabledState && b.started)) b.Call("Update");
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToArray()) {
				invokes.Remove(i);
				if (i.owner) i.owner.Call(i.method);
			}
			foreach (var r in routines.Where(r => r.frame < frameCount && r.at <= Time.time).ToArray())
				if (routines.Contains(r)) Resume(r);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Application
	{
		/// <summary>Set by the host: each scene's name and the method that builds its objects.</summary>
		public static (string name, Action build)[] scenes = { };
		internal static bool loading;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName => scenes[loadedLevel].name;

		public static void LoadLevel(int index)
		{
			foreach (var g in GameObject.live.Where(g => g.transform.parent == null).ToArray()) Object.Destroy(g);
			loadedLevel = index;
			loading = true;
			scenes[index].build();
			loading = false;
			foreach (var g in GameObject.live.Where(g => g.transform.parent == null).ToArray()) g.Refresh();
		}

		/// <summary>Runs the game for that many seconds in frames of 1/60 s.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)MathF.Round(seconds * 60); i > 0; i--) MonoBehaviour.Frame();
		}
	}
}
