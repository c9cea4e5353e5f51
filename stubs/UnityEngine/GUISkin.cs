// Stand-in for Unity's GUISkin.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		public GUIStyle box => GetStyle("box");
		public GUIStyle button => GetStyle("button");

		public GUIStyle GetStyle(string styleName)
		{
			// An unknown name creates a new style here; Unity logs an error instead.
			if (!styles.TryGetValue(styleName, out GUIStyle style))
			{
				style = new GUIStyle { name = styleName };
				styles[styleName] = style;
			}
			return style;
		}
	}
}
