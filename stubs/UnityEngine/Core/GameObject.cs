// Stand-in for Unity's GameObject: Find among active objects, activation, tags, layers and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool activeSelfValue = true;

		internal bool isPrefab;

		/// <summary>
		/// Any string can be assigned here, whereas Unity throws when the tag is not defined in its
		/// tag manager.
		/// </summary>
		public string tag = "Untagged";

		public int layer;

		public Transform transform { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform();
			this.transform.gameObject = this;
			this.components.Add(this.transform);
			Player.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
			{
				this.AddComponent(t);
			}
		}

		internal GameObject(string name, bool copy)
		{
			this.name = name;
		}

		public bool activeSelf
		{
			get { return this.activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				return this.activeSelfValue && !this.destroyed && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
			}
		}

		public bool active
		{
			get { return this.activeInHierarchy; }
			set { this.SetActive(value); }
		}

		public AudioSource audio
		{
			get { return this.GetComponent<AudioSource>(); }
		}

		public void SetActive(bool value)
		{
			if (value == this.activeSelfValue)
			{
				return;
			}
			List<GameObject> all = this.transform.SelfAndDescendants().Select(t => t.gameObject).ToList();
			List<GameObject> was = all.Where(g => g.activeInHierarchy).ToList();
			this.activeSelfValue = value;
			if (this.isPrefab || !Player.Running)
			{
				return;
			}
			if (value)
			{
				Player.Wake(all.Where(g => g.activeInHierarchy && !was.Contains(g)).ToList());
			}
			else
			{
				foreach (GameObject g in was)
				{
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
					{
						if (b.enabled)
						{
							Player.Send(b, "OnDisable");
						}
					}
				}
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.Objects())
			{
				if (go.activeInHierarchy && go.PathMatches(name))
				{
					return go;
				}
			}
			return null;
		}

		private bool PathMatches(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			Transform t = this.transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != parts[i])
				{
					return false;
				}
				t = t.parent;
			}
			return !path.StartsWith("/") || t == null;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is RectTransform rt)
			{
				return this.transform.BecomeRect(rt);
			}
			this.components.Add(c);
			if (c is MonoBehaviour b && Player.Running && !this.isPrefab && this.activeInHierarchy)
			{
				Player.Wake(b);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)this.GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return this.components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public Component GetComponent(string type)
		{
			return this.components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		}

		public T[] GetComponents<T>()
		{
			return this.components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return this.GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return this.transform.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = this.transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && !c.Equals(null))
				{
					return c;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			this.SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in this.components.OfType<MonoBehaviour>().ToList())
			{
				received |= Player.Send(b, methodName, value);
			}
			if (!received)
			{
				// This is a plain log line, whereas Unity, with its default RequireReceiver
				// option, logs it as an error.
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
