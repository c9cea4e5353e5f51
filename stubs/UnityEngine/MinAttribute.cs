// Stand-in for Unity's Min attribute.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class MinAttribute : Attribute
	{
		public MinAttribute(float min) {}
	}
}
