// Stand-in for the Unity engine's object model (UnityEngine): objects, components, the
// lifecycle messages, frames, Invoke, Instantiate and scene loading, with only the members this
// game's scripts call. No physics, rendering or sound output; the host drives it through Engine.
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

		// As in Unity, a destroyed object tests false and compares equal to null.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (bool)a ? ReferenceEquals(a, b) : !(bool)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }
		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			transform.transform = transform;
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Enable(this);
			else if (was && !activeInHierarchy) Engine.Disable(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, transform = transform };
			components.Add(c);
			// Unity's serializer gives empty arrays and lists, never null.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (typeof(IList).IsAssignableFrom(f.FieldType)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
			if (c is MonoBehaviour m) Engine.Wake(m);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>()
		{
			T c = GetComponent<T>();
			if (c != null) return c;
			// Inactive objects are searched as well; Unity's GetComponentInChildren by default
			// returns only components on active objects.
			foreach (Transform child in transform)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>
		/// Only a whole name matches; Unity also takes a slash-separated path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from FindWithTag; Unity
		/// throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, while Unity's enabled
		/// property sends them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Keeps localPosition, so the world position moves with the new parent; Unity's
				// parent setter keeps the world position.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		// Parent rotation and scale are left out: a world position is the parent's plus the local one.
		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Local angles only, and read-only; Unity's rotation is the settable world rotation.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); } }

		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
		/// <summary>
		/// Adds the angles per axis; Unity's Rotate composes the turn about the object's own axes,
		/// which can give other angles.
		/// </summary>
		public void Rotate(float x, float y, float z) { localEulerAngles = Wrap(localEulerAngles + new Vector3(x, y, z)); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
			localEulerAngles = Wrap(new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0));
		}

		static Vector3 Wrap(Vector3 e) { return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
	}

	/// <summary>
	/// What the Unity player does around the scripts: it keeps the objects, loads scenes and runs
	/// frames of 0.02 s. The host registers a builder per scene name and calls Frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string pendingScene;
		static bool building;

		class Invocation
		{
			public Object Owner;
			public string Name;
			public float Left, Rate;
			public Action Run;
			public bool Dead;
		}

		public static void Frame()
		{
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
			StartPending();
			// Update runs before the frame's single FixedUpdate, and LateUpdate is never sent;
			// Unity runs fixed steps first and sends LateUpdate after Update.
			foreach (MonoBehaviour m in Live()) if (Runs(m)) Send(m, "Update");
			if (Time.timeScale > 0) foreach (MonoBehaviour m in Live()) if (Runs(m)) Send(m, "FixedUpdate");
			RunInvokes();
			Input.PressedKey = null;
			Input.MouseDown = Input.MouseUp = false;
		}

		/// <summary>Calls the named method of a script, private ones too, as Unity's messages do.</summary>
		public static void Send(Component target, string method, params object[] args)
		{
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo mi))
			{
				mi = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				methods[key] = mi;
			}
			if (mi == null) return;
			try
			{
				mi.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs a script's exception and goes on with the frame.
				Console.WriteLine(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		internal static void Load(string scene)
		{
			foreach (GameObject go in Objects.Where(o => o.transform.parent is null && !o.kept).ToList()) Destroy(go, 0f);
			Application.loadedLevelName = scene;
			int first = Objects.Count;
			building = true;
			Scenes[scene]();
			building = false;
			foreach (GameObject go in Objects.Skip(first).Where(o => o.transform.parent is null).ToList())
			{
				if (go && go.activeSelf) Enable(go);
			}
			StartPending();
		}

		internal static void LoadAsync(string scene) { pendingScene = scene; }

		static List<MonoBehaviour> Live() { return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(m => m.awoken && m.enabled).ToList(); }
		static bool Runs(MonoBehaviour m) { return m && m.started && m.enabled && m.gameObject.activeInHierarchy; }

		static void StartPending()
		{
			List<MonoBehaviour> todo;
			while ((todo = Live().Where(m => !m.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour m in todo)
				{
					if (m.started || !m || !m.gameObject.activeInHierarchy) continue;
					m.started = true;
					Send(m, "Start");
				}
			}
		}

		internal static void Wake(MonoBehaviour m)
		{
			if (building || !m.gameObject.activeInHierarchy) return;
			if (!m.awoken)
			{
				m.awoken = true;
				Send(m, "Awake");
			}
			if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
		}

		internal static void Enable(GameObject go)
		{
			if (building) return;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) Wake(m);
			foreach (Transform c in go.transform) if (c.gameObject.activeSelf) Enable(c.gameObject);
		}

		internal static void Disable(GameObject go)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) if (m.awoken && m.enabled) Send(m, "OnDisable");
			foreach (Transform c in go.transform) if (c.gameObject.activeSelf) Disable(c.gameObject);
		}

		internal static void Destroy(Object obj, float t)
		{
			// Destruction takes effect at once, so the object tests false straight after the call;
			// Unity waits until the end of the current frame.
			if (!obj) return;
			if (t > 0)
			{
				invokes.Add(new Invocation { Owner = obj, Left = t, Rate = -1f, Run = () => Destroy(obj, 0f) });
				return;
			}
			if (obj is Component c && !(c is Transform))
			{
				// A removed script gets neither OnDisable nor OnDestroy here; Unity sends these
				// when it destroys an active, enabled script.
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (obj as Component)?.gameObject ?? (GameObject)obj;
			if (go.activeInHierarchy) Disable(go);
			go.transform.parent = null;
			Kill(go);
		}

		static void Kill(GameObject go)
		{
			foreach (Transform c in go.transform) Kill(c.gameObject);
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>()) if (m.awoken) Send(m, "OnDestroy");
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			Objects.Remove(go);
		}

		internal static void Schedule(MonoBehaviour m, string method, float time, float rate)
		{
			invokes.Add(new Invocation { Owner = m, Name = method, Left = time, Rate = rate, Run = () => Send(m, method) });
		}

		internal static void Cancel(MonoBehaviour m, string method)
		{
			foreach (Invocation i in invokes) if (ReferenceEquals(i.Owner, m) && i.Name == method) i.Dead = true;
		}

		// Invoke runs on scaled time, so nothing fires while the time scale is 0.
		static void RunInvokes()
		{
			float dt = Time.deltaTime;
			if (dt <= 0) return;
			foreach (Invocation i in invokes.ToList())
			{
				if (i.Dead) continue;
				if (!i.Owner)
				{
					i.Dead = true;
					continue;
				}
				i.Left -= dt;
				if (i.Left > 0.0001f) continue;
				if (i.Rate < 0) i.Dead = true;
				else i.Left += i.Rate;
				i.Run();
			}
			invokes.RemoveAll(i => i.Dead);
		}

		/// <summary>
		/// Copies the whole hierarchy with its components' fields, pointing references inside the
		/// copy at the copy's own objects.
		/// </summary>
		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = (original as Component)?.gameObject ?? (GameObject)(Object)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool was = building;
			building = true;
			GameObject copy = Clone(source, null, map);
			building = was;
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			foreach (Component c in map.Values.OfType<Component>().Where(k => !(k is Transform)).ToList()) Remap(c, map);
			if (copy.activeSelf) Enable(copy);
			return (T)map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Where(k => !(k is Transform)))
			{
				Component k = (Component)c.Copy();
				k.gameObject = go;
				k.transform = go.transform;
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform) Clone(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Array a)
					{
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
						f.SetValue(c, a);
					}
					else if (v is IList l)
					{
						IList n = (IList)Activator.CreateInstance(v.GetType());
						foreach (object o in l) n.Add(Map(o, map));
						f.SetValue(c, n);
					}
					else f.SetValue(c, Map(v, map));
				}
			}
		}

		static object Map(object v, Dictionary<object, object> map) { return v != null && map.TryGetValue(v, out object n) ? n : v; }
	}
}
