/*
 * A serializable bundle of Rigidbody options. The inspector attributes keep mass at least 0.001,
 * both drags non-negative and the solver count between 6 and 100.
 */
using System;
using UnityEngine;

namespace PrinoDex.QuickRopes
{
	[Serializable]
	public struct RigidbodySettings
	{
		[Min(0.001f)]
		public float mass;

		[Min(0f)]
		public float drag;

		[Min(0f)]
		public float angularDrag;

		public bool useGravity;

		public bool isKinematic;

		public RigidbodyInterpolation interpolate;

		public CollisionDetectionMode collisionDetection;

		[SerializeField]
		public RigidbodyConstraints constraints;

		[Range(6f, 100f)]
		public int solverCount;
	}
}
