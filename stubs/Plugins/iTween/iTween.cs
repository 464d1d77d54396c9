// Stand-in for the iTween plug-in: each tween is an iTween component on the moved GameObject,
// advanced by its Update; arguments come in a Hashtable (keys in any case); the onupdate and
// oncomplete callbacks are method names sent with SendMessage to their target (default: the
// tweened object). MoveTo/ScaleTo/RotateTo/RotateAdd/RotateBy/ValueTo/PunchScale/ShakePosition,
// the *From variants, MoveUpdate and Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only six ease curves exist here, while iTween's EaseType has many more (quad, cubic,
	/// elastic, bounce, spring and others); another name given as a string in easetype fails
	/// Enum.TryParse, so the type's default curve is used.
	/// </summary>
	public enum EaseType
	{
		easeInSine,
		easeOutSine,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo,
		linear
	}

	/// <summary>
	/// iTween also has pingPong; here a "pingPong" string in looptype fails to parse and gives
	/// none.
	/// </summary>
	public enum LoopType
	{
		none,
		loop
	}

	string type, method;
	Hashtable args;
	Transform tr;
	bool isLocal, realTime, isRunning, started, disposed;
	float time, delay, runningTime, percentage;
	EaseType easeType;
	LoopType loopType;
	Vector3 from, to;
	Vector3[] path;
	float valueFrom, valueTo;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		Hashtable hash = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
			hash.Add(args[i], args[i + 1]);
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "move", "to");
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale", "to");
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		Transform t = target.transform;
		Vector3 original = t.localScale;
		t.localScale = TargetVector(args, "scale", original, false, t);
		args["scale"] = original;
		Launch(target, args, "scale", "to");
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate", "to");
	}

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		Transform t = target.transform;
		bool local = IsLocal(args, false);
		Vector3 original = local ? t.localEulerAngles : t.eulerAngles;
		Vector3 start = TargetVector(args, "rotation", original, local, t);
		if (local)
			t.localEulerAngles = start;
		else
			t.eulerAngles = start;
		args["rotation"] = original;
		Launch(target, args, "rotate", "to");
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time)
	{
		RotateAdd(target, Hash("amount", amount, "time", time));
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate", "add");
	}

	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate", "by");
	}

	/// <summary>
	/// Only float from and to values work here: TweenStart casts both to float, so a Vector3, Color
	/// or Rect, which iTween's ValueTo accepts, throws instead of tweening.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "value", "float");
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Hash("amount", amount, "time", time), "punch", "scale");
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, "shake", "position");
	}

	// Called every frame by the caller: moves part of the way to the position at once, no tween.
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		Transform t = target.transform;
		bool local = IsLocal(args, false);
		Vector3 current = local ? t.localPosition : t.position;
		Vector3 goal = TargetVector(args, "position", current, local, t);
		float smooth = (args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f) * 0.05f;
		Vector3 next = new Vector3(Damp(current.x, goal.x, smooth), Damp(current.y, goal.y, smooth), Damp(current.z, goal.z, smooth));
		if (local)
			t.localPosition = next;
		else
			t.position = next;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>())
			item.Dispose();
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		if (target == null || args == null)
			return;
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.args = CleanArgs(args);
		tween.RetrieveArgs();
	}

	static Hashtable CleanArgs(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry item in args)
		{
			object value = item.Value;
			if (value is int || value is double)
				value = Convert.ToSingle(value);
			clean[item.Key.ToString().ToLower()] = value;
		}
		return clean;
	}

	void RetrieveArgs()
	{
		tr = transform;
		delay = args.Contains("delay") ? (float)args["delay"] : 0f;
		time = args.Contains("time") ? (float)args["time"] : 1f;
		easeType = ParseEnum(args["easetype"], type == "punch" || type == "shake" ? EaseType.linear : EaseType.easeOutExpo);
		loopType = ParseEnum(args["looptype"], LoopType.none);
		realTime = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		isLocal = IsLocal(args, false);
	}

	static T ParseEnum<T>(object value, T fallback) where T : struct
	{
		if (value is T)
			return (T)value;
		T parsed;
		if (value is string && Enum.TryParse((string)value, true, out parsed))
			return parsed;
		return fallback;
	}

	static bool IsLocal(Hashtable args, bool fallback)
	{
		return args.Contains("islocal") ? (bool)args["islocal"] : fallback;
	}

	// The value named key (a Vector3 or a Transform), or the x/y/z keys over the current value.
	static Vector3 TargetVector(Hashtable args, string key, Vector3 current, bool local, Transform t)
	{
		object value = args[key];
		if (value is Transform)
		{
			Transform other = (Transform)value;
			if (key == "position")
				return local ? other.localPosition : other.position;
			if (key == "rotation")
				return local ? other.localEulerAngles : other.eulerAngles;
			return other.localScale;
		}
		if (value is Vector3)
			return (Vector3)value;
		Vector3 v = current;
		if (args.Contains("x"))
			v.x = (float)args["x"];
		if (args.Contains("y"))
			v.y = (float)args["y"];
		if (args.Contains("z"))
			v.z = (float)args["z"];
		return v;
	}

	void TweenStart()
	{
		started = true;
		ConflictCheck();
		if (disposed)
			return;
		Vector3 current = Read();
		from = current;
		if (type == "value")
		{
			valueFrom = (float)args["from"];
			valueTo = (float)args["to"];
			if (args.Contains("speed"))
				time = Math.Abs(valueTo - valueFrom) / (float)args["speed"];
		}
		else if (type == "punch" || type == "shake")
		{
			to = args.Contains("amount") ? (Vector3)args["amount"] : TargetVector(args, "amount", Vector3.zero, false, tr);
		}
		else if (type == "rotate" && method != "to")
		{
			Vector3 amount = args.Contains("amount") ? (Vector3)args["amount"] : TargetVector(args, "amount", Vector3.zero, false, tr);
			to = current + (method == "by" ? amount * 360f : amount);
		}
		else if (type == "move" && args.Contains("path"))
		{
			Vector3[] points = (Vector3[])args["path"];
			path = new Vector3[points.Length + 1];
			path[0] = current;
			Array.Copy(points, 0, path, 1, points.Length);
			to = points[points.Length - 1];
		}
		else
		{
			to = TargetVector(args, type == "move" ? "position" : type == "scale" ? "scale" : "rotation", current, isLocal, tr);
			if (type == "rotate")
				to = new Vector3(Shortest(from.x, to.x), Shortest(from.y, to.y), Shortest(from.z, to.z));
		}
		if (args.Contains("speed") && type != "value")
			time = Length() / (float)args["speed"];
		isRunning = true;
	}

	// A new running tween of the same kind replaces the old one; an identical one is dropped.
	void ConflictCheck()
	{
		foreach (iTween item in GetComponents<iTween>())
		{
			if (item == this || !item.isRunning || item.disposed || item.type != type || item.method != method || type == "value")
				continue;
			if (SameArgs(item.args))
			{
				Dispose();
				return;
			}
			item.Dispose();
		}
	}

	bool SameArgs(Hashtable other)
	{
		if (other.Count != args.Count)
			return false;
		foreach (DictionaryEntry entry in args)
			if (!other.Contains(entry.Key) || !Equals(other[entry.Key], entry.Value))
				return false;
		return true;
	}

	void Update()
	{
		if (disposed)
			return;
		float dt = realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started)
		{
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f)
					return;
			}
			TweenStart();
			if (disposed)
				return;
		}
		if (!isRunning)
			return;
		if (percentage < 1f)
		{
			Apply();
			CallBack("onupdate");
			runningTime += dt;
			percentage = time > 0f ? runningTime / time : 1f;
		}
		else
		{
			TweenComplete();
		}
	}

	void TweenComplete()
	{
		percentage = 1f;
		Apply();
		if (type == "value")
			CallBack("onupdate");
		if (loopType == LoopType.none)
		{
			isRunning = false;
			Dispose();
		}
		else
		{
			runningTime = 0f;
			percentage = 0f;
			Apply();
		}
		CallBack("oncomplete");
	}

	void Apply()
	{
		float p = Ease(percentage);
		if (type == "value")
			return;
		Vector3 v;
		if (type == "punch")
			v = from + to * Punch(percentage);
		else if (type == "shake")
			v = percentage >= 1f ? from : from + new Vector3(Jitter(to.x), Jitter(to.y), Jitter(to.z)) * (1f - percentage);
		else if (path != null)
			v = OnPath(p);
		else
			v = from + (to - from) * p;
		Write(v);
	}

	Vector3 Read()
	{
		if (type == "scale" || (type == "punch" && method == "scale"))
			return tr.localScale;
		if (type == "rotate")
			return isLocal ? tr.localEulerAngles : tr.eulerAngles;
		return isLocal ? tr.localPosition : tr.position;
	}

	void Write(Vector3 v)
	{
		if (type == "scale" || (type == "punch" && method == "scale"))
			tr.localScale = v;
		else if (type == "rotate" && isLocal)
			tr.localEulerAngles = v;
		else if (type == "rotate")
			tr.eulerAngles = v;
		else if (isLocal)
			tr.localPosition = v;
		else
			tr.position = v;
	}

	void CallBack(string name)
	{
		object method = args[name];
		if (method == null)
			return;
		GameObject target = args[name + "target"] as GameObject ?? gameObject;
		object param = name == "onupdate" && type == "value" ? (object)(valueFrom + (valueTo - valueFrom) * Ease(percentage)) : args[name + "params"];
		if (method is string)
			target.SendMessage((string)method, param, SendMessageOptions.DontRequireReceiver);
		else if (method is Action<object>)
			((Action<object>)method)(param);
	}

	void Dispose()
	{
		disposed = true;
		isRunning = false;
		Destroy(this);
	}

	float Length()
	{
		if (path == null)
			return (to - from).magnitude;
		float length = 0f;
		for (int i = 1; i < path.Length; i++)
			length += (path[i] - path[i - 1]).magnitude;
		return length;
	}

	/// <summary>
	/// The path here is straight segments walked at constant speed by length, while iTween's path
	/// moves follow a curve through the points.
	/// </summary>
	Vector3 OnPath(float p)
	{
		float goal = Length() * Mathf.Clamp01(p);
		for (int i = 1; i < path.Length; i++)
		{
			float segment = (path[i] - path[i - 1]).magnitude;
			if (goal <= segment && segment > 0f)
				return path[i - 1] + (path[i] - path[i - 1]) * (goal / segment);
			goal -= segment;
		}
		return path[path.Length - 1];
	}

	float Ease(float t)
	{
		t = Mathf.Clamp01(t);
		switch (easeType)
		{
			case EaseType.easeInSine:
				return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInExpo:
				return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f)
					return t;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
		}
		return t;
	}

	static float Punch(float t)
	{
		if (t <= 0f || t >= 1f)
			return 0f;
		return (float)(Math.Pow(2, -10 * t) * Math.Sin(t * 2 * Math.PI / 0.3));
	}

	/// <summary>
	/// Shake offsets come from one fixed-seed generator shared by every tween, so they repeat from
	/// run to run; iTween draws them from UnityEngine.Random.
	/// </summary>
	static readonly System.Random shakeRandom = new System.Random(1);

	static float Jitter(float amount)
	{
		return (float)(shakeRandom.NextDouble() * 2.0 - 1.0) * amount;
	}

	static float Shortest(float from, float to)
	{
		float delta = ((to - from) % 360f + 540f) % 360f - 180f;
		return from + delta;
	}

	// Critically damped approach over one frame (smooth time t, starting at rest).
	static float Damp(float current, float target, float t)
	{
		// Unlike Mathf.SmoothDamp, which iTween's MoveUpdate relies on, there is no maximum speed
		// and no check that stops the result from passing the target.
		float omega = 2f / Math.Max(0.0001f, t);
		float x = omega * Time.deltaTime;
		float e = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
		float change = current - target;
		float temp = omega * change * Time.deltaTime;
		return target + (change + temp) * e;
	}
}
