// Stand-in for Unity's Input. The Set*/ReleaseTouch/EndFrame members are the host's, not Unity's.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touches = new List<Touch>();
		static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
		/// <summary>
		/// An axis that was never set reads 0 here, where Unity throws for an axis missing from its
		/// input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		public static void SetKeyDown(KeyCode key) => keysDown.Add(key);
		public static void SetButtonDown(string buttonName) => buttonsDown.Add(buttonName);
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void SetAcceleration(Vector3 value) => acceleration = value;

		public static void SetMouse(Vector3 position, bool? down)
		{
			mousePosition = position;
			if (down == true) mouseDown = true;
			if (down == false) mouseUp = true;
		}

		public static void SetTouch(int fingerId, Vector2 position)
		{
			int i = touches.FindIndex(t => t.fingerId == fingerId);
			if (i < 0)
			{
				touches.Add(new Touch { fingerId = fingerId, position = position, phase = TouchPhase.Began });
				return;
			}
			Touch touch = touches[i];
			touch.deltaPosition = position - touch.position;
			touch.position = position;
			if (touch.phase != TouchPhase.Began) touch.phase = touch.deltaPosition == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
			touches[i] = touch;
		}

		public static void ReleaseTouch(int fingerId)
		{
			int i = touches.FindIndex(t => t.fingerId == fingerId);
			if (i < 0) return;
			Touch touch = touches[i];
			touch.deltaPosition = Vector2.zero;
			touch.phase = TouchPhase.Ended;
			touches[i] = touch;
		}

		public static void EndFrame()
		{
			keysDown.Clear();
			buttonsDown.Clear();
			mouseDown = false;
			mouseUp = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch touch = touches[i];
				touch.phase = TouchPhase.Stationary;
				touch.deltaPosition = Vector2.zero;
				touches[i] = touch;
			}
		}
	}
}
