// Stand-in for the Unity engine (UnityEngine): objects, components, messages by name, coroutines and the
// frame loop that the Unity player runs. Not Unity itself: only what Gjallarhorn's scripts and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get => _name; set => _name = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Unlike Unity, the copy keeps the original's name with no "(Clone)" suffix, and its root
		/// is always made active. Unity gives the copy the original's active state.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject go = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = go.Copy(null, map);
			foreach (var c in map.Values.OfType<Component>()) c.Remap(map);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			copy.SetActive(true);
			return (T)map[original];
		}

		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

		internal Object Clone() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (!before && activeInHierarchy) Engine.Activate(this);
			if (before && !activeInHierarchy) Engine.Deactivate(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			if (!Engine.loading && activeInHierarchy && c is MonoBehaviour mb) Engine.Wake(mb);
			return c;
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(name) { tag = tag, active = parent is not null && active };
			map[this] = g;
			g.components.Clear();
			foreach (var c in components)
			{
				var k = (Component)c.Clone();
				k.gameObject = g;
				k.OnClone();
				g.components.Add(k);
				map[c] = k;
			}
			g.transform = (Transform)map[transform];
			g.transform.parent = parent;
			foreach (var child in transform.children.ToList()) child.gameObject.Copy(g.transform, map);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool CompareTag(string t) => gameObject.tag == t;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal virtual void OnClone() { }

		internal void Remap(Dictionary<Object, Object> map)
		{
			for (var t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(this);
					if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(this, n);
					else if (v is Object[] a && a.Any(e => e is not null && map.ContainsKey(e)))
					{
						var copy = (Object[])a.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy[i] is not null && map.TryGetValue(copy[i], out var m)) copy[i] = m;
						f.SetValue(this, copy);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so setting it sends no OnEnable or OnDisable, as Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void OnClone()
		{
			awoken = started = false;
			coroutines = new List<Coroutine>();
		}

		public void StopAllCoroutines() => coroutines.Clear();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine };
			coroutines.Add(c);
			Engine.Step(this, c);
			return c;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The player loop: frames of 1/60 s, messages, coroutines, destruction and scene changes.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static bool loading;
		public static bool quit;
		public static int frame;
		public static TextWriter log = Console.Out;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Print(string line) => log.WriteLine(line);

		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

		public static IEnumerable<MonoBehaviour> Behaviours =>
			Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		public static MethodInfo Method(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			for (var t = type; m == null && t != null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}

		static string Brief(Exception e) => string.Join("\n", e.ToString().Split('\n').Take(2));

		public static bool Send(MonoBehaviour mb, string message, params object[] args)
		{
			var m = Method(mb.GetType(), message, args.Length);
			if (m == null) return false;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Print("Exception in " + mb.GetType().Name + "." + message + ": " + Brief(e.InnerException)); }
			return true;
		}

		/// <summary>
		/// A message that no script handles passes silently here. Unity's SendMessage logs an error
		/// by default.
		/// </summary>
		public static void SendMessage(GameObject go, string message, params object[] args)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
				if (mb.gameObject.activeInHierarchy && !mb.destroyed) Send(mb, message, args);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (loading) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		/// <summary>
		/// Stops coroutines as Unity does, but sends no OnDisable, which Unity calls on each
		/// enabled script.
		/// </summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>()) mb.coroutines.Clear();
			foreach (var child in go.transform.children) Deactivate(child.gameObject);
		}

		// Wakes every active object of a freshly built scene, as Unity does when a scene loads.
		public static void WakeAll()
		{
			loading = false;
			foreach (var go in objects.ToList())
				if (go.activeInHierarchy) foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
		}

		internal static void Step(MonoBehaviour mb, Coroutine c)
		{
			c.frame = frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Print("Exception in coroutine of " + mb.GetType().Name + ": " + Brief(e)); more = false; }
			if (!more) { mb.coroutines.Remove(c); return; }
			if (c.routine.Current is WaitForSeconds w) c.until = Time.time + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame >= frame) return false;
			switch (c.routine.Current)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		public static void Tick()
		{
			frame++;
			Time.Advance();
			Physics2D.Step(Time.deltaTime);
			foreach (var mb in Behaviours)
				if (!mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.started = true; Send(mb, "Start"); }
			foreach (var mb in Behaviours)
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "Update");
			foreach (var mb in Behaviours)
				foreach (var c in mb.coroutines.ToList())
					if (mb.coroutines.Contains(c) && !mb.destroyed && Ready(c)) Step(mb, c);
			foreach (var a in Objects.SelectMany(o => o.components.OfType<Animator>()).ToList())
				if (a.enabled) a.Step();
			foreach (var d in destroys.ToList())
				if (d.time <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
			SceneManager.Process();
			Input.EndFrame();
		}

		/// <summary>
		/// Sends neither OnDisable nor OnDestroy, which Unity calls on destroyed scripts.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is Component c && obj is not Transform) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
			var go = obj as GameObject ?? (obj as Component).gameObject;
			foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (var k in go.components) k.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		// Removes every object, as a scene change does.
		public static void Clear()
		{
			foreach (var go in objects.ToList()) DestroyNow(go);
			destroys.Clear();
			Physics2D.contacts.Clear();
		}
	}
}
