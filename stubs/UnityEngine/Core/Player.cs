// Stand-in for the Unity player itself (not Unity's API): scenes by name, the frame loop and its messages,
// Invoke and coroutines, end-of-frame Destroy, and the physics messages the host delivers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		private class Invocation
		{
			public MonoBehaviour target;

			public string method;

			public float due;

			public float repeat;
		}

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

		private static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);

		private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		private static List<GameObject> objects = new List<GameObject>();

		private static List<Invocation> invokes = new List<Invocation>();

		private static List<Coroutine> routines = new List<Coroutine>();

		private static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

		private static List<KeyValuePair<Collider, Collider>> triggers = new List<KeyValuePair<Collider, Collider>>();

		private static List<AsyncOperation> loads = new List<AsyncOperation>();

		private static string pendingLoad;

		private static bool buildingPrefab;

		public static float FrameTime = 1f / 30f;

		public static readonly List<string> Errors = new List<string>();

		public static bool Running { get; private set; }

		public static string SceneName { get; private set; }

		public static bool QuitRequested;

		public static void Quit()
		{
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			prefabBuilders[path] = build;
			prefabs.Remove(path);
		}

		public static void Reset()
		{
			Running = false;
			objects = new List<GameObject>();
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
			triggers.Clear();
			loads.Clear();
			pendingLoad = null;
			QuitRequested = false;
			Errors.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.frameCount = 0;
			SceneName = null;
		}

		internal static IEnumerable<GameObject> Objects()
		{
			return objects;
		}

		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab))
			{
				return prefab;
			}
			Func<GameObject> build;
			if (!prefabBuilders.TryGetValue(path, out build))
			{
				return null;
			}
			buildingPrefab = true;
			try
			{
				prefab = build();
			}
			finally
			{
				buildingPrefab = false;
			}
			prefabs[path] = prefab;
			return prefab;
		}

		internal static void Add(GameObject go)
		{
			if (buildingPrefab)
			{
				go.isPrefab = true;
			}
			else
			{
				objects.Add(go);
			}
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				// This is a plain log line and the current scene stays; Unity logs it as an error.
				Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			// Objects of the old scene are only flagged destroyed, with no OnDisable or OnDestroy,
			// whereas Unity sends both to their scripts as the scene unloads.
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			objects = new List<GameObject>();
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
			triggers.Clear();
			SceneName = scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			Running = false;
			build();
			Running = true;
			Wake(objects.ToList());
		}

		internal static void RequestLoad(string name)
		{
			pendingLoad = name;
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = name };
			loads.Add(op);
			return op;
		}

		internal static void Wake(List<GameObject> list)
		{
			if (!Running)
			{
				return;
			}
			foreach (GameObject go in list)
			{
				if (!go.isPrefab && go.activeInHierarchy)
				{
					foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					{
						Wake(b);
					}
				}
			}
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy)
			{
				return;
			}
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
			{
				Send(b, "OnEnable");
			}
		}

		private static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static bool Send(Behaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null)
			{
				return false;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object result = m.Invoke(b, args);
				if (result is IEnumerator routine && b is MonoBehaviour mb)
				{
					StartCoroutine(mb, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Error(b.GetType().Name + "." + name, e.InnerException);
			}
			return true;
		}

		private static void Error(string where, Exception e)
		{
			string text = e.GetType().Name + " in " + where + ": " + e.Message;
			Errors.Add(text + "\n" + e.StackTrace);
			Console.WriteLine(text);
		}

		private static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
			{
				if (go.activeInHierarchy)
				{
					list.AddRange(go.components.OfType<MonoBehaviour>().Where(b => b.awoken && !b.destroyed));
				}
			}
			return list;
		}

		private static void Each(string name)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					if (!b.started)
					{
						b.started = true;
						Send(b, "Start");
					}
					if (name != null && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					{
						Send(b, name);
					}
				}
			}
		}

		private static void SendAll(GameObject go, string name, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.awoken && !b.destroyed)
				{
					Send(b, name, arg);
				}
			}
		}

		public static void Frame()
		{
			float dt = FrameTime * Time.timeScale;
			Time.unscaledDeltaTime = FrameTime;
			Time.realtimeSinceStartup += FrameTime;
			Time.frameCount++;
			Time.time += dt;
			Time.deltaTime = dt;
			Each(null);
			// FixedUpdate, the rigidbody and joint steps and OnTriggerStay run exactly once per
			// frame on the frame's scaled step, which also overwrites Time.fixedDeltaTime, whereas
			// Unity runs them zero or more times per frame on its own fixed timestep.
			if (dt > 0f)
			{
				Time.fixedDeltaTime = dt;
				Each("FixedUpdate");
				foreach (GameObject go in objects.ToList().Where(g => g.activeInHierarchy))
				{
					go.GetComponent<Rigidbody>()?.Step(dt);
					go.GetComponent<FixedJoint>()?.Step();
				}
				triggers.RemoveAll(p => !p.Key || !p.Value || !p.Key.gameObject.activeInHierarchy || !p.Value.gameObject.activeInHierarchy);
				foreach (KeyValuePair<Collider, Collider> p in triggers.ToList())
				{
					SendAll(p.Key.gameObject, "OnTriggerStay", p.Value);
					SendAll(p.Value.gameObject, "OnTriggerStay", p.Key);
				}
			}
			Each("Update");
			foreach (GameObject go in objects.ToList().Where(g => g.activeInHierarchy))
			{
				foreach (Component c in go.components.ToList())
				{
					c.EngineTick(dt);
				}
			}
			foreach (Invocation i in invokes.ToList())
			{
				if (i.due > Time.time)
				{
					continue;
				}
				if (i.repeat > 0f)
				{
					i.due += i.repeat;
				}
				else
				{
					invokes.Remove(i);
				}
				if (i.target)
				{
					Send(i.target, i.method);
				}
			}
			foreach (Coroutine c in routines.ToList())
			{
				Resume(c);
			}
			Each("LateUpdate");
			GUI.BeginFrame();
			// OnGUI is called once per frame here, whereas Unity calls it once per GUI event, at
			// least a layout and a repaint pass each frame.
			Each("OnGUI");
			GUI.EndFrame();
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToList())
			{
				if (d.Value <= Time.time)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			}
			foreach (AsyncOperation op in loads.ToList())
			{
				if (op.Advance())
				{
					loads.Remove(op);
					if (pendingLoad == null)
					{
						pendingLoad = op.scene;
					}
					else
					{
						LoadScene(op.scene);
					}
				}
			}
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
			Input.EndFrame();
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				Frame();
			}
		}

		public static void RunFor(float seconds)
		{
			if (Time.timeScale <= 0f)
			{
				Frames(Mathf.CeilToInt(seconds / FrameTime));
				return;
			}
			float end = Time.time + seconds - 0.0001f;
			for (int i = 0; i < 1000000 && Time.time < end; i++)
			{
				Frame();
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Resume(c);
			return c;
		}

		private static void Resume(Coroutine c)
		{
			if (!routines.Contains(c))
			{
				return;
			}
			if (!c.owner || !c.owner.gameObject.activeInHierarchy)
			{
				routines.Remove(c);
				return;
			}
			object w = c.waitingOn;
			if ((w is CustomYieldInstruction y && y.keepWaiting) || (w is AsyncOperation op && !op.isDone) || (w is Coroutine sub && routines.Contains(sub)))
			{
				return;
			}
			try
			{
				if (!c.routine.MoveNext())
				{
					routines.Remove(c);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(c);
				Error(c.owner.GetType().Name + " coroutine", e);
				return;
			}
			c.waitingOn = c.routine.Current;
			if (c.waitingOn is IEnumerator nested && !(c.waitingOn is CustomYieldInstruction))
			{
				c.waitingOn = StartCoroutine(c.owner, nested);
			}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
				{
					foreach (Component c in t.gameObject.components.ToList())
					{
						DestroyComponent(c);
					}
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
				}
				return;
			}
			if (obj is Component comp)
			{
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		private static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour b && b.awoken && !b.destroyed)
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					Send(b, "OnDisable");
				}
				Send(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		public static void Trigger(GameObject obj, GameObject other)
		{
			Collider a = obj.GetComponent<Collider>();
			Collider b = other.GetComponent<Collider>();
			// Neither isTrigger nor a Rigidbody is checked, whereas Unity sends trigger messages
			// only when one of the colliders is a trigger and a rigidbody is involved.
			if (!a || !b || !a.enabled || !b.enabled)
			{
				return;
			}
			triggers.Add(new KeyValuePair<Collider, Collider>(a, b));
			SendAll(obj, "OnTriggerEnter", b);
			SendAll(other, "OnTriggerEnter", a);
		}

		public static void Leave(GameObject obj, GameObject other)
		{
			Collider a = obj.GetComponent<Collider>();
			Collider b = other.GetComponent<Collider>();
			triggers.RemoveAll(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
			SendAll(obj, "OnTriggerExit", b);
			SendAll(other, "OnTriggerExit", a);
		}

		public static void Collide(GameObject obj, GameObject other, float speed)
		{
			Collider a = obj.GetComponent<Collider>();
			Collider b = other.GetComponent<Collider>();
			if (!a || !b || !a.enabled || !b.enabled)
			{
				return;
			}
			// Messages go out whether or not either collider is a trigger, and the relative
			// velocity is the unit vector between the two positions times the given speed, whereas
			// Unity sends no collision messages for triggers and reports the bodies' actual
			// relative velocity.
			Vector3 dir = (obj.transform.position - other.transform.position).normalized;
			if (dir == Vector3.zero)
			{
				dir = Vector3.up;
			}
			SendAll(obj, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = dir * speed });
			SendAll(other, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = -dir * speed });
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Live())
			{
				Send(b, "OnApplicationPause", paused);
			}
		}

		public static void ApplicationFocus(bool focus)
		{
			foreach (MonoBehaviour b in Live())
			{
				Send(b, "OnApplicationFocus", focus);
			}
		}
	}
}
