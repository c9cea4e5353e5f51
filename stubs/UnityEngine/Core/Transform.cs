// Stand-in for Unity's Transform: position, rotation and scale in a hierarchy of parents and children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return this.parentTransform; }
			set { this.SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			this.SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = this.position;
			Quaternion rot = this.rotation;
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = p;
			if (p != null)
			{
				p.children.Add(this);
			}
			if (worldPositionStays)
			{
				this.position = pos;
				this.rotation = rot;
			}
		}

		public Vector3 lossyScale
		{
			get { return this.parentTransform == null ? this.localScale : Vector3.Scale(this.parentTransform.lossyScale, this.localScale); }
		}

		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.TransformPoint(this.localPosition); }
			set { this.localPosition = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.localRotation : this.parentTransform.rotation * this.localRotation; }
			set { this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
			set { this.rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
			set { this.rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 up
		{
			get { return this.rotation * Vector3.up; }
			set { this.rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public Vector3 right
		{
			get { return this.rotation * Vector3.right; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get { return Matrix4x4.TRS(this.position, this.rotation, this.lossyScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return this.position + this.rotation * Vector3.Scale(this.lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = this.lossyScale;
			Vector3 v = Quaternion.Inverse(this.rotation) * (p - this.position);
			return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return this.rotation * d;
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string n)
		{
			return this.Find(n);
		}

		/// <summary>
		/// Unity defaults relativeTo to Space.Self; this stub requires it to be given.
		/// </summary>
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			this.rotation = relativeTo == Space.Self ? this.rotation * q : q * this.rotation;
		}

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			this.Rotate(new Vector3(x, y, z), relativeTo);
		}

		/// <summary>
		/// Unity also defaults relativeTo to Space.Self here; this stub requires it to be given.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo)
		{
			this.position += relativeTo == Space.Self ? this.TransformDirection(translation) : translation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			this.LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - this.position;
			if (d.sqrMagnitude > 0f)
			{
				this.rotation = Quaternion.LookRotation(d, worldUp);
			}
		}

		/// <summary>
		/// Unity's enumerator reads the live child list, but this one walks a copy taken at the
		/// call.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.children.ToList().GetEnumerator();
		}

		/// <summary>
		/// Unity has no such member; this host method moves this transform's local values,
		/// children, parent and component slot 0 onto rt, so rt takes its place in the hierarchy.
		/// </summary>
		internal RectTransform BecomeRect(RectTransform rt)
		{
			rt.localPosition = this.localPosition;
			rt.localRotation = this.localRotation;
			rt.localScale = this.localScale;
			rt.children = this.children;
			rt.parentTransform = this.parentTransform;
			foreach (Transform c in this.children)
			{
				c.parentTransform = rt;
			}
			if (this.parentTransform != null)
			{
				this.parentTransform.children[this.parentTransform.children.IndexOf(this)] = rt;
			}
			this.gameObject.components[0] = rt;
			this.gameObject.transform = rt;
			return rt;
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform c in this.children.ToList())
			{
				foreach (Transform d in c.SelfAndDescendants())
				{
					yield return d;
				}
			}
		}
	}
}
