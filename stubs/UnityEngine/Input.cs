// Stand-in for Unity's UnityEngine.Input: the device is the host, which presses keys and mouse
// buttons through PressKey/PressMouseButton (down in the next frame, up in the frame after), and
// taps through PressTouch (a touch that begins in the next frame and ends in the frame after).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		enum Phase { Queued, Down, Up }

		static readonly Dictionary<KeyCode, Phase> s_keys = new Dictionary<KeyCode, Phase>();
		static readonly Dictionary<int, Phase> s_buttons = new Dictionary<int, Phase>();
		static readonly Dictionary<int, Phase> s_touch = new Dictionary<int, Phase>();
		static Vector2 s_touchPosition;

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches => s_touch.TryGetValue(0, out Phase p) && p != Phase.Queued
			? new[] { new Touch { position = s_touchPosition, phase = p == Phase.Down ? TouchPhase.Began : TouchPhase.Ended } }
			: new Touch[0];
		public static int touchCount => touches.Length;

		public static void PressTouch(Vector2 position)
		{
			s_touchPosition = position;
			s_touch[0] = Phase.Queued;
		}

		// As in Unity, the Mouse0..Mouse2 key codes are the mouse buttons.
		public static void PressKey(KeyCode key)
		{
			if (key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2) PressMouseButton(key - KeyCode.Mouse0, mousePosition);
			else s_keys[key] = Phase.Queued;
		}

		public static void PressMouseButton(int button, Vector3 position)
		{
			mousePosition = position;
			s_buttons[button] = Phase.Queued;
		}

		public static bool GetKeyUp(KeyCode key) => s_keys.TryGetValue(key, out Phase p) && p == Phase.Up;
		public static bool GetMouseButton(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Down;
		public static bool GetMouseButtonDown(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Down;
		public static bool GetMouseButtonUp(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Up;

		internal static void BeginFrame()
		{
			Advance(s_keys);
			Advance(s_buttons);
			Advance(s_touch);
		}

		static void Advance<K>(Dictionary<K, Phase> states)
		{
			foreach (K k in new List<K>(states.Keys))
			{
				Phase p = states[k];
				if (p == Phase.Up) states.Remove(k);
				else states[k] = p == Phase.Queued ? Phase.Down : Phase.Up;
			}
		}
	}
}
