// Stand-in for the player's device: commands read one a line (tree, click, type, key, wait, quit) drive the frame
// loop of the engine stand-in and print what the screens show.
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
				if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					mOut.WriteLine("wait: seconds?");
				else
					RunFrames(Math.Max(1, (int)Math.Round(seconds * FramesPerSecond)));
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
			case "type":
				Type(Next(rest, out rest), rest);
				break;
			default:
				mOut.WriteLine("commands: tree [path], click <path>, type <path> <text>, key <KeyCode>, wait <seconds>, quit");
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
	// at any object (so "x" alone finds the first active object named x).
	public GameObject Find(string path, bool report = true)
	{
		string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		GameObject found = null;
		if (parts.Length > 0)
		{
			foreach (GameObject root in PlayerLoop.Roots)
				if ((found = Descend(root.transform, parts, 0)) != null) break;
			if (found == null)
				foreach (GameObject root in PlayerLoop.Roots)
					if ((found = Anywhere(root.transform, parts)) != null) break;
		}
		if (found == null && report) mOut.WriteLine("no active object at " + path);
		return found;
	}

	static GameObject Descend(Transform t, string[] parts, int i)
	{
		if (!t.gameObject.activeInHierarchy || t.name != parts[i]) return null;
		if (i == parts.Length - 1) return t.gameObject;
		for (int c = 0; c < t.childCount; c++)
		{
			GameObject g = Descend(t.GetChild(c), parts, i + 1);
			if (g != null) return g;
		}
		return null;
	}

	static GameObject Anywhere(Transform t, string[] parts)
	{
		if (!t.gameObject.activeInHierarchy) return null;
		GameObject g = Descend(t, parts, 0);
		for (int c = 0; g == null && c < t.childCount; c++)
			g = Anywhere(t.GetChild(c), parts);
		return g;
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

	// GetComponents (not GetComponent) so that looking adds nothing to a placeholder object.
	static void Print(Transform t, int depth, StringBuilder sb)
	{
		sb.Append(' ', depth * 2).Append(t.name);
		foreach (UILabel label in t.GetComponents<UILabel>())
			sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		foreach (UIInput input in t.GetComponents<UIInput>())
			sb.Append(" [input \"").Append(input.value).Append("\"]");
		sb.AppendLine();
		for (int c = 0; c < t.childCount; c++)
		{
			Transform child = t.GetChild(c);
			if (child.gameObject.activeSelf) Print(child, depth + 1, sb);
		}
	}
}
