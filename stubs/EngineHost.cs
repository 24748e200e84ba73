// The stand-in engine's own part for the host program (not Unity's API): it runs frames of a given
// length, empties the scene, marks prefabs, builds registered scenes, and keeps what the stand-ins
// printed. The saved-data file of PlayerPrefs is named by the PLAYERPREFS_FILE setting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		private static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>What the stand-ins printed, oldest first; the host reads and clears it.</summary>
		public static readonly List<string> Printed = new List<string>();
		public static string PrefsPath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
		public static bool QuitRequested;
		public static string LoadedLevel;

		public static void Print(string line) { Printed.Add(line); }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Takes the object out of the scene: no lifecycle, not found; Instantiate copies it.</summary>
		public static void MarkPrefab(GameObject go)
		{
			go.isPrefab = true;
			Sync(go);
		}

		/// <summary>Destroys every object, kept ones and prefabs too, and starts time again.</summary>
		public static void Reset()
		{
			foreach (GameObject go in all.Where(g => g.transform.parent == null).ToList()) go.Kill();
			all.Clear();
			doomed.Clear();
			Printed.Clear();
			QuitRequested = false;
			LoadedLevel = null;
			Time.Restart();
			Random.Seed();
			GL.lines.Clear();
			Physics.ignored.Clear();
			PlayerPrefs.Reload();
			Advertisement.Restart();
			OnePF.OpenIABEventManager.Restart();
		}

		internal static void LoadLevel(string name)
		{
			foreach (GameObject go in all.Where(g => g.transform.parent == null && !g.keep && !g.isPrefab).ToList()) go.Kill();
			LoadedLevel = name;
			if (builders.TryGetValue(name, out Action build)) build();
		}

		/// <summary>Runs one frame that lasts the given seconds of real time.</summary>
		public static void Step(float seconds)
		{
			Time.Advance(seconds);
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
			{
				if (Alive(b) && b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			if (Time.deltaTime > 0f)
			{
				// FixedUpdate and the WaitForFixedUpdate coroutines run once in each frame whose
				// deltaTime is above zero, whatever its length. Unity instead runs FixedUpdate on
				// a fixed timestep, zero or more times per frame.
				foreach (MonoBehaviour b in live) if (Alive(b) && b.enabled) Call(b, "FixedUpdate");
				Resume(live, co => co.wait is WaitForFixedUpdate);
			}
			foreach (MonoBehaviour b in live) if (Alive(b) && b.enabled) Call(b, "Update");
			Resume(live, co => !(co.wait is WaitForFixedUpdate) && (!(co.wait is WaitForSeconds) || Time.time >= co.until));
			foreach (MonoBehaviour b in live)
			{
				foreach (PendingInvoke pending in b.invokes.ToList())
				{
					for (int n = 0; n < 100 && Alive(b) && b.invokes.Contains(pending) && pending.due <= Time.time; n++)
					{
						if (pending.rate > 0f) pending.due += pending.rate;
						else b.invokes.Remove(pending);
						Call(b, pending.name);
					}
				}
			}
			foreach (MonoBehaviour b in live) if (Alive(b) && b.enabled && b.GetComponent<Camera>() != null) Call(b, "OnPostRender");
			foreach (KeyValuePair<Object, float> entry in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(entry);
				Object.DestroyNow(entry.Key);
			}
		}

		internal static void DestroyLater(Object obj, float time) { doomed.Add(new KeyValuePair<Object, float>(obj, time)); }

		internal static IEnumerable<GameObject> SceneObjects() { return all.Where(g => g.InScene).ToList(); }

		private static List<MonoBehaviour> Behaviours()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		private static bool Alive(Behaviour b) { return !b.destroyed && b.gameObject.InScene && b.gameObject.activeInHierarchy; }

		private static void Resume(List<MonoBehaviour> live, Func<Coroutine, bool> due)
		{
			foreach (MonoBehaviour b in live)
			{
				foreach (Coroutine co in b.coroutines.ToList())
				{
					if (Alive(b) && b.coroutines.Contains(co) && co.frame < Time.frameCount && due(co)) Advance(b, co);
				}
			}
		}

		internal static void Advance(MonoBehaviour b, Coroutine co)
		{
			co.frame = Time.frameCount;
			if (!co.routine.MoveNext())
			{
				b.coroutines.Remove(co);
				return;
			}
			co.wait = co.routine.Current;
			if (co.wait is WaitForSeconds ws) co.until = Time.time + ws.seconds;
		}

		/// <summary>Brings each behaviour under the object in line with its state: Awake and OnEnable
		/// when it is live in the scene, OnDisable when it stops being so.</summary>
		internal static void Sync(GameObject go)
		{
			bool active = go.InScene && go.activeInHierarchy;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (b.destroyed) continue;
				if (active)
				{
					if (!b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake");
					}
					if (b.enabled && !b.live && !b.destroyed && go.activeInHierarchy)
					{
						b.live = true;
						Call(b, "OnEnable");
					}
				}
				if ((!active || !b.enabled) && b.live) Sleep(b);
				if (!active && b is MonoBehaviour m) m.coroutines.Clear();
			}
			for (int i = 0; i < go.transform.childCount; i++) Sync(go.transform.GetChild(i).gameObject);
		}

		internal static void Sleep(Behaviour b)
		{
			if (b.live)
			{
				b.live = false;
				Call(b, "OnDisable");
			}
		}

		private static void Call(Component c, string name)
		{
			MethodInfo method = FindMethod(c.GetType(), name, 0);
			if (method != null) Invoke(method, c, null);
		}

		internal static void Invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				found = Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == parameters);
				methods[key] = found;
			}
			return found;
		}

		/// <summary>SendMessage's choice: the method whose one parameter fits the value, else the one
		/// without parameters.</summary>
		internal static MethodInfo FindMessage(Type type, string name, object value, bool hasValue)
		{
			if (hasValue)
			{
				foreach (MethodInfo m in Methods(type, name))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
				}
			}
			return FindMethod(type, name, 0);
		}

		private static IEnumerable<MethodInfo> Methods(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name) yield return m;
				}
			}
		}

		private static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return f;
				}
			}
		}

		/// <summary>As Unity's serializer does: a null public or [SerializeField] List field is an empty list.</summary>
		internal static void FillLists(Component c)
		{
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
				if (serialized && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
				{
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
		}

		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Copies every instance field that is not readonly, private ones included, whereas
			// Unity's Instantiate carries over only serialized fields.
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				if (f.IsInitOnly) continue;
				object value = f.GetValue(from);
				if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
				else if (value is IList list && value.GetType().IsGenericType) value = Activator.CreateInstance(value.GetType(), list);
				f.SetValue(to, value);
			}
			if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
		}
	}
}
