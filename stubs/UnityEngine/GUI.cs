// Stand-in for Unity's GUI. Shown, QueueClick, BeginFrame and EndFrame are the host's, not Unity's.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin = defaultSkin;
		static Vector2? click;

		public static readonly List<string> Shown = new List<string>();

		public static GUISkin skin
		{
			get => currentSkin;
			set => currentSkin = value ?? defaultSkin;
		}

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static void Label(Rect position, string text, GUIStyle style) => Show("Label", text, style);

		public static void Box(Rect position, string text) => Box(position, text, skin.box);
		public static void Box(Rect position, string text, GUIStyle style) => Show("Box", text, style);

		public static bool Button(Rect position, string text) => Button(position, text, skin.button);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Show("Button", text, style, string.Format(CultureInfo.InvariantCulture, " at {0:0},{1:0} {2:0}x{3:0}", position.x, position.y, position.width, position.height));
			// Unlike Unity, this hit test does not apply GUI.matrix to the rect first.
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) => DrawTexture(position, image, ScaleMode.StretchToFill);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			if (image != null) Shown.Add(("Texture " + image.name).TrimEnd());
		}

		/// <summary>
		/// Unity renders the control, but this stub draws nothing and only records its kind and
		/// text in Shown.
		/// </summary>
		static void Show(string kind, string text, GUIStyle style, string where = "")
		{
			string shown = string.IsNullOrEmpty(text) ? "(" + style.name + ")" : "\"" + text + "\"";
			Shown.Add(kind + " " + shown + where);
		}

		public static void QueueClick(Vector2 fromTopLeft) => click = fromTopLeft;

		public static void BeginFrame()
		{
			Shown.Clear();
			matrix = Matrix4x4.identity;
		}

		public static void EndFrame() => click = null;
	}
}
