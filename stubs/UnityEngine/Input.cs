// Stand-in for Unity's UnityEngine.Input: the device is the host, which presses keys and mouse
// buttons through PressKey/PressMouseButton (down in the next frame, up in the frame after).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		enum Phase { Queued, Down, Up }

		static readonly Dictionary<KeyCode, Phase> s_keys = new Dictionary<KeyCode, Phase>();
		static readonly Dictionary<int, Phase> s_buttons = new Dictionary<int, Phase>();

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches => new Touch[0];
		public static int touchCount => 0;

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

		public static bool GetKey(KeyCode key) => s_keys.TryGetValue(key, out Phase p) && p == Phase.Down;
		public static bool GetKeyDown(KeyCode key) => s_keys.TryGetValue(key, out Phase p) && p == Phase.Down;
		public static bool GetKeyUp(KeyCode key) => s_keys.TryGetValue(key, out Phase p) && p == Phase.Up;
		public static bool GetMouseButton(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Down;
		public static bool GetMouseButtonDown(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Down;
		public static bool GetMouseButtonUp(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Up;

		internal static void BeginFrame()
		{
			Advance(s_keys);
			Advance(s_buttons);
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
