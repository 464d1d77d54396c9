// Stand-in for the player's device: commands read one a line (tree, click, hold, drag, type, key, wait, quit)
// drive the frame loop of the engine stand-in and print what the screens show.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public sealed class Commands
{
	// Frames a second of wall time (the device's 30); 0 runs them as fast as they go (the tests).
	public int FramesPerSecond = 30;

	readonly TextWriter mOut;
	string mStates = "";

	public Commands(TextWriter output)
	{
		mOut = output;
	}

	// Runs one command; false when the player is to stop.
	public bool Execute(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return true;
		string rest;
		string verb = Next(line, out rest);
		switch (verb)
		{
			case "quit":
				return false;
			case "wait":
				float seconds;
				if (!Seconds(rest, out seconds))
					mOut.WriteLine("wait: seconds?");
				else
					RunFrames(Frames(seconds));
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, out key))
					mOut.WriteLine("key: unknown key " + rest);
				else
				{
					Input.PressKey(key);
					RunFrames(2);
				}
				break;
			case "tree":
				Tree(rest);
				break;
			case "click":
				Click(Next(rest, out rest));
				break;
			case "hold":
				string held = Next(rest, out rest);
				if (!Seconds(rest, out seconds))
					mOut.WriteLine("hold: seconds?");
				else
					Hold(held, seconds);
				break;
			case "drag":
				string from = Next(rest, out rest), to = Next(rest, out rest);
				if (rest.Length == 0)
					Drag(from, to);
				else if (!Seconds(rest, out seconds))
					mOut.WriteLine("drag: seconds?");
				else
					Drag(from, to, seconds);
				break;
			case "type":
				Type(Next(rest, out rest), rest);
				break;
			default:
				mOut.WriteLine("commands: tree [path], click <path>, hold <path> <seconds>, drag <path> <path> [seconds], type <path> <text>, key <KeyCode>, wait <seconds>, quit");
				break;
		}
		return !PlayerLoop.QuitRequested;
	}

	// Sends the NGUI click to the object at path and runs a frame; false when there is none. The
	// device feels it as a tap (a touch), as a phone does.
	public bool Click(string path)
	{
		GameObject go = Find(path);
		if (go == null) return false;
		Click(go);
		return true;
	}

	public void Click(GameObject go)
	{
		Input.PressTouch(Vector2.zero);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		RunFrames(1);
	}

	// Holds a finger on the object at path for so many seconds (NGUI's press, frames, its release); false
	// when there is none.
	public bool Hold(string path, float seconds)
	{
		GameObject go = Find(path);
		if (go == null) return false;
		Lift();
		Input.PointerDown(ScreenPoint(go));
		UICamera.Press(go);
		RunFrames(Frames(seconds));
		Input.PointerUp();
		UICamera.Release();
		RunFrames(1);
		return true;
	}

	// Puts a finger down on the first object's point of the screen, moves it over frames to the second's
	// and lifts it there, after holding it there so many seconds (as a thumb holds a joystick); false
	// when either is missing.
	public bool Drag(string from, string to, float hold = 0f)
	{
		GameObject a = Find(from), b = Find(to);
		if (a == null || b == null) return false;
		Vector2 p = ScreenPoint(a), q = OnScreen(p, ScreenPoint(b));
		Lift();
		Input.PointerDown(p);
		UICamera.Press(a);
		RunFrames(1);
		const int steps = 10;
		for (int i = 1; i <= steps; i++)
		{
			Vector2 next = p + (q - p) * (i / (float)steps);
			UICamera.Drag(next - (Vector2)Input.mousePosition);
			Input.PointerMove(next);
			RunFrames(1);
		}
		RunFrames(Frames(0.2f + hold));
		Input.PointerUp();
		UICamera.Release();
		RunFrames(2);
		return true;
	}

	// The point on the way from p to q where the way leaves the screen, if q is off it (a finger stays
	// on the glass).
	static Vector2 OnScreen(Vector2 p, Vector2 q)
	{
		Vector2 d = q - p;
		float t = 1f;
		if (d.x != 0f) t = Math.Min(t, ((d.x > 0f ? Screen.width - 1 : 0) - p.x) / d.x);
		if (d.y != 0f) t = Math.Min(t, ((d.y > 0f ? Screen.height - 1 : 0) - p.y) / d.y);
		return p + d * Math.Max(0f, t);
	}

	// Runs frames until the finger of the last tap is off the screen, so a new one comes down alone.
	void Lift()
	{
		while (Input.touchCount > 0 && !PlayerLoop.QuitRequested)
			RunFrames(1);
	}

	// Where the object is seen on the screen, through the camera of its own part of the scene (the
	// nearest camera on an ancestor or an ancestor's child, so a 3D screen's own camera), or else
	// through a camera that is not the UI root's (whose cameras see the UI's layers only): a battle's
	// units, seen by the battle's camera.
	public static Vector2 ScreenPoint(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			for (int c = -1; c < t.childCount; c++)
				foreach (Camera cam in (c < 0 ? t : t.GetChild(c)).GetComponents<Camera>())
					if (cam.enabled && cam.gameObject.activeInHierarchy)
						return cam.WorldToScreenPoint(go.transform.position);
		StateManager ui = StateManager.share;
		foreach (Camera cam in UnityEngine.Object.FindObjectsOfType<Camera>())
			if (cam.enabled && cam.gameObject.activeInHierarchy && (ui == null || cam != ui.ngui_2d_camera && cam != ui.ngui_3d_camera))
				return cam.WorldToScreenPoint(go.transform.position);
		return new Vector2(Screen.width / 2f, Screen.height / 2f);
	}

	// Sets the value of the UIInput at path and runs a frame; false when there is none.
	public bool Type(string path, string text)
	{
		GameObject go = Find(path);
		if (go == null) return false;
		UIInput input = go.GetComponent<UIInput>();
		if (input == null)
		{
			mOut.WriteLine("type: no UIInput on " + go.name);
			return false;
		}
		input.value = text;
		RunFrames(1);
		return true;
	}

	int Frames(float seconds)
	{
		return Math.Max(1, (int)Math.Round(seconds * (FramesPerSecond > 0 ? FramesPerSecond : 30)));
	}

	static bool Seconds(string text, out float seconds)
	{
		return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds);
	}

	// Frames keep the device's pace (30 a second of wall time): the game's own threads (downloads)
	// and DateTime timers run in real time, while Time advances the engine's fixed step per frame.
	public void RunFrames(int count)
	{
		var clock = Stopwatch.StartNew();
		for (int i = 0; i < count && !PlayerLoop.QuitRequested; i++)
		{
			PlayerLoop.RunFrame();
			ReportState();
			if (FramesPerSecond <= 0) continue;
			long ahead = (i + 1) * 1000L / FramesPerSecond - clock.ElapsedMilliseconds;
			if (ahead > 0) Thread.Sleep((int)ahead);
		}
	}

	// Prints the chain of current states when it changes.
	void ReportState()
	{
		string states = string.Join(" > ", States());
		if (states == mStates) return;
		mStates = states;
		mOut.WriteLine("[state] " + (states.Length > 0 ? states : "(none)"));
	}

	// The names of the current states, from the top one down.
	public static List<string> States()
	{
		var names = new List<string>();
		BaseState s = StateManager.share != null ? StateManager.share.current : null;
		for (; s != null && names.Count < 16; s = s.current)
			names.Add(s.GetType().Name);
		return names;
	}

	// The first word, or a "quoted" one (names may hold spaces).
	static string Next(string text, out string rest)
	{
		text = text.TrimStart();
		int end;
		string word;
		if (text.StartsWith("\""))
		{
			end = text.IndexOf('"', 1);
			if (end < 0) end = text.Length;
			word = text.Substring(1, Math.Max(0, end - 1));
			end = Math.Min(end + 1, text.Length);
		}
		else
		{
			end = text.IndexOf(' ');
			if (end < 0) end = text.Length;
			word = text.Substring(0, end);
		}
		rest = text.Substring(end).Trim();
		return word;
	}

	// An active object by path from a scene root ("ngui_root/2d/x"), or else by a path starting
	// at any object (so "x" alone finds the first active object named x). A step "x#n" is the n-th
	// (from 1) of the active siblings named x.
	public GameObject Find(string path, bool report = true)
	{
		string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject found = null;
		if (parts.Length > 0)
		{
			var roots = new List<Transform>();
			foreach (GameObject root in PlayerLoop.Roots)
				roots.Add(root.transform);
			found = Descend(roots, parts, 0) ?? Anywhere(roots, parts);
		}
		if (found == null && report) mOut.WriteLine("no active object at " + path);
		return found;
	}

	// The path's end below the objects of one level that its step i names.
	static GameObject Descend(List<Transform> level, string[] parts, int i)
	{
		foreach (Transform t in Step(level, parts[i]))
		{
			GameObject g = i == parts.Length - 1 ? t.gameObject : Descend(Children(t), parts, i + 1);
			if (g != null) return g;
		}
		return null;
	}

	static GameObject Anywhere(List<Transform> level, string[] parts)
	{
		List<Transform> named = Step(level, parts[0]);
		foreach (Transform t in level)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			GameObject g = !named.Contains(t) ? null : parts.Length == 1 ? t.gameObject : Descend(Children(t), parts, 1);
			if ((g = g ?? Anywhere(Children(t), parts)) != null) return g;
		}
		return null;
	}

	// The active objects of a level that a step names: all named x for "x", the n-th of them for "x#n".
	static List<Transform> Step(List<Transform> level, string step)
	{
		int n = 0, hash = step.LastIndexOf('#');
		if (hash > 0 && int.TryParse(step.Substring(hash + 1), out n)) step = step.Substring(0, hash);
		List<Transform> named = level.FindAll(t => t.gameObject.activeInHierarchy && t.name == step);
		if (n == 0) return named;
		return n <= named.Count ? named.GetRange(n - 1, 1) : new List<Transform>();
	}

	static List<Transform> Children(Transform t)
	{
		var children = new List<Transform>();
		for (int c = 0; c < t.childCount; c++)
			children.Add(t.GetChild(c));
		return children;
	}

	void Tree(string path)
	{
		mOut.Write(TreeText(path));
	}

	// The active objects under path (all roots when empty), with labels' texts and inputs' values.
	public string TreeText(string path)
	{
		var sb = new StringBuilder();
		if (path.Length > 0)
		{
			GameObject go = Find(path);
			if (go != null) Print(go.transform, 0, sb);
		}
		else
			foreach (GameObject root in PlayerLoop.Roots)
				if (root.activeInHierarchy) Print(root.transform, 0, sb);
		return sb.ToString();
	}

	// GetComponents (not GetComponent) so that looking adds nothing to a placeholder object. A name
	// that active siblings share gets its number among them ("x#2").
	static void Print(Transform t, int depth, StringBuilder sb, string number = "")
	{
		sb.Append(' ', depth * 2).Append(t.name).Append(number);
		foreach (UILabel label in t.GetComponents<UILabel>())
			sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		foreach (UIInput input in t.GetComponents<UIInput>())
			sb.Append(" [input \"").Append(input.value).Append("\"]");
		sb.AppendLine();
		List<Transform> children = Children(t).FindAll(c => c.gameObject.activeSelf);
		foreach (Transform child in children)
		{
			List<Transform> named = children.FindAll(c => c.name == child.name);
			Print(child, depth + 1, sb, named.Count > 1 ? "#" + (named.IndexOf(child) + 1) : "");
		}
	}
}
