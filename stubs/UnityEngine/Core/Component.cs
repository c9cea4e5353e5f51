// Stand-in for Unity's Component: what a script attached to a GameObject can reach.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public override string name
		{
			get { return this.gameObject.name; }
			set { this.gameObject.name = value; }
		}

		public AudioSource audio
		{
			get { return this.GetComponent<AudioSource>(); }
		}

		public Rigidbody rigidbody
		{
			get { return this.GetComponent<Rigidbody>(); }
		}

		public Renderer renderer
		{
			get { return this.GetComponent<Renderer>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return this.GetComponent<ParticleEmitter>(); }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return this.gameObject.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return this.gameObject.GetComponents<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.gameObject.GetComponentsInChildren<T>();
		}

		public T GetComponentInParent<T>()
		{
			return this.gameObject.GetComponentInParent<T>();
		}

		public bool CompareTag(string tag)
		{
			return this.gameObject.CompareTag(tag);
		}

		public void SendMessage(string methodName)
		{
			this.gameObject.SendMessage(methodName);
		}

		protected internal virtual void EngineTick(float dt)
		{
		}

		internal Component Copy()
		{
			return (Component)this.MemberwiseClone();
		}
	}
}
