// Stand-in for Unity's UnityEngine.Input: the device is the host, which presses keys and mouse
// buttons through PressKey/PressMouseButton (down in the next frame, up in the frame after), taps
// through PressTouch (a touch that begins in the next frame and ends in the frame after), and holds
// a finger down through PointerDown, PointerMove and PointerUp (each felt in the next frame); the
// held finger moves the mouse and holds its first button, as Unity simulates the mouse with touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		enum Phase { Queued, Down, Held, Up }

		static readonly Dictionary<KeyCode, Phase> s_keys = new Dictionary<KeyCode, Phase>();
		static readonly Dictionary<int, Phase> s_buttons = new Dictionary<int, Phase>();
		static readonly Queue<Touch> s_nextTouches = new Queue<Touch>();
		static Touch? s_touch;
		static bool s_held;

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches => s_touch.HasValue ? new[] { s_touch.Value } : new Touch[0];
		public static int touchCount => touches.Length;

		public static void PressTouch(Vector2 position)
		{
			s_nextTouches.Clear();
			s_nextTouches.Enqueue(new Touch { position = position, phase = TouchPhase.Began });
			s_nextTouches.Enqueue(new Touch { position = position, phase = TouchPhase.Ended });
		}

		public static void PointerDown(Vector2 position)
		{
			s_held = true;
			PressMouseButton(0, position);
			s_nextTouches.Enqueue(new Touch { position = position, phase = TouchPhase.Began });
		}

		public static void PointerMove(Vector2 position)
		{
			Vector2 from = mousePosition;
			mousePosition = position;
			s_nextTouches.Enqueue(new Touch { position = position, deltaPosition = position - from, phase = TouchPhase.Moved });
		}

		public static void PointerUp()
		{
			s_held = false;
			s_nextTouches.Enqueue(new Touch { position = mousePosition, phase = TouchPhase.Ended });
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
		public static bool GetMouseButton(int button) => s_buttons.TryGetValue(button, out Phase p) && (p == Phase.Down || p == Phase.Held);
		public static bool GetMouseButtonDown(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Down;
		public static bool GetMouseButtonUp(int button) => s_buttons.TryGetValue(button, out Phase p) && p == Phase.Up;

		internal static void BeginFrame()
		{
			Advance(s_keys, false);
			Advance(s_buttons, s_held);
			if (s_nextTouches.Count > 0)
				s_touch = s_nextTouches.Dequeue();
			else if (s_touch.HasValue)
				s_touch = s_touch.Value.phase == TouchPhase.Ended ? (Touch?)null : new Touch { position = s_touch.Value.position, phase = TouchPhase.Stationary };
		}

		// held: the pointer's first button stays down until PointerUp.
		static void Advance<K>(Dictionary<K, Phase> states, bool held)
		{
			foreach (K k in new List<K>(states.Keys))
			{
				Phase p = states[k];
				if (p == Phase.Up) states.Remove(k);
				else if (p == Phase.Queued) states[k] = Phase.Down;
				else states[k] = held && k.Equals(0) ? Phase.Held : Phase.Up;
			}
		}
	}
}
