// Stand-in for NGUI's SpringPanel: eases a panel to a target position over frames, moving its clip
// offset with it, then calls onFinished.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		Vector3 before = transform.localPosition;
		Vector3 after = before;
		// NGUI's spring: one lerp step of strength/1000 per millisecond of the frame.
		int ms = Mathf.RoundToInt(Mathf.Min(Time.unscaledDeltaTime, 1f) * 1000f);
		float step = 0.001f * strength;
		for (int i = 0; i < ms; ++i) after = Vector3.Lerp(after, target, step);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		transform.localPosition = after;
		Vector3 moved = after - before;
		Vector2 co = mPanel.clipOffset;
		co.x -= moved.x;
		co.y -= moved.y;
		mPanel.clipOffset = co;
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}
