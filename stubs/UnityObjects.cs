// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, SerializeField): a plain scene of objects with Unity's lifecycle
// (Awake, OnEnable, Start, Update, FixedUpdate, OnDisable), messages, coroutines and invokes,
// driven frame by frame by EngineHost. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		private string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}

		/// <summary>
		/// The object is destroyed at once in this stub, so it tests as null on the very next line;
		/// Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj) { DestroyNow(obj); }

		public static void Destroy(Object obj, float t) { EngineHost.DestroyLater(obj, Time.time + t); }

		internal static void DestroyNow(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is GameObject go)
			{
				go.Kill();
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.RemoveComponent(c);
			}
			else
			{
				// A Transform passed to Destroy is only marked destroyed here; Unity refuses to
				// destroy a Transform, logs an error and leaves it in place.
				obj.destroyed = true;
			}
		}

		/// <summary>
		/// When the object is a child, this stub keeps its root across level loads; Unity applies
		/// DontDestroyOnLoad only to root objects and gives a warning for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			go.transform.Root().gameObject.keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return Copy(original, null); }

		/// <summary>The copy is placed before its Awake and OnEnable run.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Copy(original, t => { t.position = position; t.rotation = rotation; });
		}

		private static T Copy<T>(T original, Action<Transform> place) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			GameObject copy = GameObject.Clone(source, place);
			if (original is Component comp)
			{
				return (T)(Object)copy.components[source.components.IndexOf(comp)];
			}
			return (T)(Object)copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool keep;
		private bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !destroyed && !transform.Root().gameObject.isPrefab; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			EngineHost.Sync(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			EngineHost.FillLists(c);
			components.Add(c);
			EngineHost.Sync(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return default(T);
		}

		internal void RemoveComponent(Component c)
		{
			if (c is Behaviour b) EngineHost.Sleep(b);
			c.destroyed = true;
			components.Remove(c);
		}

		public void SendMessage(string methodName) { Send(methodName, null, false); }

		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		private void Send(string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo method = EngineHost.FindMessage(c.GetType(), methodName, value, hasValue);
				if (method == null) continue;
				received = true;
				EngineHost.Invoke(method, c, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal void Kill()
		{
			for (int i = transform.childCount - 1; i >= 0; i--)
			{
				transform.GetChild(i).gameObject.Kill();
			}
			foreach (Component c in components.ToList())
			{
				if (c is Behaviour b) EngineHost.Sleep(b);
				c.destroyed = true;
			}
			destroyed = true;
			transform.Detach();
			EngineHost.all.Remove(this);
		}

		// Instantiate: a copy of the object and its children, each component copied field by field,
		// references inside the copied hierarchy pointing at the copies.
		internal static GameObject Clone(GameObject source, Action<Transform> place)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					EngineHost.CopyFields(from, (Component)pair.Value, map);
				}
			}
			if (place != null) place(copy.transform);
			EngineHost.Sync(copy);
			return copy;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			go.active = source.active;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.Attach(parent);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				CloneTree(source.transform.GetChild(i).gameObject, go.transform, map);
			}
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		internal bool awoken, live, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				EngineHost.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = EngineHost.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
		}

		private Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine { routine = routine, name = methodName };
			coroutines.Add(co);
			EngineHost.Advance(this, co);
			return co;
		}

		public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.name == methodName); }

		public void StopAllCoroutines() { coroutines.Clear(); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new PendingInvoke { name = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { invokes.Clear(); }

		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.name == methodName); }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal float until;
		internal int frame;
	}

	internal class PendingInvoke
	{
		internal string name;
		internal float due;
		internal float rate;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate { }

	public class Transform : Component
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only the world position and angles are kept when the parent changes, and
				// localScale stays as it was; Unity's parent setter also keeps the world scale.
				Vector3 worldPosition = position;
				Vector3 worldAngles = eulerAngles;
				Detach();
				if (value != null) Attach(value);
				position = worldPosition;
				eulerAngles = worldAngles;
				EngineHost.Sync(gameObject);
			}
		}

		internal void Attach(Transform newParent)
		{
			parentTransform = newParent;
			newParent.children.Add(this);
		}

		internal void Detach()
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = null;
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.ToWorld(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.ToLocal(value); }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		// The plane's transforms: scale, turn about z, move; then the parent's.
		private Vector3 ToWorld(Vector3 p)
		{
			// Only the z angle turns points here, and world angles add up the parents' angles
			// component by component; Unity composes full 3D rotations, so the two agree only for
			// turns about z.
			Vector3 q = localPosition + Turn(localEulerAngles.z, Vector3.Scale(localScale, p));
			return parentTransform == null ? q : parentTransform.ToWorld(q);
		}

		private Vector3 ToLocal(Vector3 p)
		{
			Vector3 q = Turn(-localEulerAngles.z, (parentTransform == null ? p : parentTransform.ToLocal(p)) - localPosition);
			return new Vector3(Unscale(q.x, localScale.x), Unscale(q.y, localScale.y), Unscale(q.z, localScale.z));
		}

		private static float Unscale(float v, float s) { return s == 0f ? 0f : v / s; }

		private static Vector3 Turn(float degrees, Vector3 p)
		{
			double r = degrees * Math.PI / 180.0;
			return new Vector3((float)(p.x * Math.Cos(r) - p.y * Math.Sin(r)), (float)(p.x * Math.Sin(r) + p.y * Math.Cos(r)), p.z);
		}
	}
}
