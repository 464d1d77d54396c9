// Stand-in for NGUI's UIEventListener: turns the click, press and drag messages sent to its object into
// delegate calls (while the object's collider, if any, is enabled).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	bool isColliderEnabled
	{
		get
		{
			Collider c = NGUITools.Own<Collider>(gameObject);
			return c == null || c.enabled;
		}
	}

	void OnClick()
	{
		if (isColliderEnabled && onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (isColliderEnabled && onPress != null) onPress(gameObject, isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null) onDrag(gameObject, delta);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = NGUITools.Own<UIEventListener>(go);
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
