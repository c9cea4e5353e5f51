// Stand-in for Unity's Object: name, the null check of a destroyed object, Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = string.Empty;

		internal bool destroyed;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value; }
		}

		private static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return this.name;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
			{
				Player.QueueDestroy(obj, t);
			}
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				return CopyHierarchy(go);
			}
			if (original is Component c)
			{
				GameObject copy = CopyHierarchy(c.gameObject);
				return copy.GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)];
			}
			// Any other Object comes back as the same instance, whereas Unity returns a new copy.
			return original;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		private static GameObject CopyHierarchy(GameObject root)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<GameObject> copies = new List<GameObject>();
			foreach (Transform t in root.transform.SelfAndDescendants())
			{
				GameObject src = t.gameObject;
				GameObject dst = new GameObject(src == root ? src.name + "(Clone)" : src.name, true);
				dst.tag = src.tag;
				dst.layer = src.layer;
				dst.activeSelfValue = src.activeSelfValue;
				map[src] = dst;
				foreach (Component c in src.components)
				{
					// Every field, private ones included, is copied shallowly, whereas Unity
					// copies only serialized fields and leaves the rest at their initial values.
					Component cc = c.Copy();
					cc.gameObject = dst;
					if (cc is Behaviour b)
					{
						b.ResetLifecycle();
					}
					dst.components.Add(cc);
					map[c] = cc;
				}
				dst.transform = (Transform)map[src.transform];
				copies.Add(dst);
			}
			foreach (GameObject dst in copies)
			{
				foreach (Component c in dst.components)
				{
					Remap(c, map);
				}
			}
			GameObject result = (GameObject)map[root];
			result.transform.parentTransform = null;
			foreach (GameObject dst in copies)
			{
				Player.Add(dst);
			}
			Player.Wake(copies);
			return result;
		}

		/// <summary>
		/// References to objects inside the copied hierarchy are redirected, and arrays and generic
		/// lists are rebuilt, but other reference fields such as nested class instances or
		/// dictionaries stay shared with the original, whereas Unity deep-copies serializable
		/// fields.
		/// </summary>
		private static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type type = c.GetType(); type != null && type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null || f.FieldType.IsValueType || v is string || f.Name == "gameObject" || f.Name.Contains("<gameObject>"))
					{
						continue;
					}
					if (v is Object && map.TryGetValue(v, out object mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (v is Array array)
					{
						Array a = (Array)array.Clone();
						for (int i = 0; i < a.Length; i++)
						{
							object e = a.GetValue(i);
							if (e != null && map.TryGetValue(e, out object m))
							{
								a.SetValue(m, i);
							}
						}
						f.SetValue(c, a);
					}
					else if (v is IList list && v.GetType().IsGenericType)
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list)
						{
							l.Add(e != null && map.TryGetValue(e, out object m) ? m : e);
						}
						f.SetValue(c, l);
					}
				}
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Player.Objects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c) && !c.destroyed)
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}
	}
}
