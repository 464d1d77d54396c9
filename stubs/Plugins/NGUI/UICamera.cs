// Stand-in for NGUI's UICamera: the UI's event side. Touches come from the host: Press(go), Drag(delta)
// and Release() are a finger put on an object, moved and lifted (OnSelect, OnPress, OnDrag, OnClick
// sent to it, as NGUI sends them); Notify sends any other event. Raycast finds the topmost enabled
// collider under a screen point.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();
	static GameObject mSelected, mPressed;
	static bool mDragged;

	public static Camera currentCamera;
	public static GameObject hoveredObject;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static RaycastHit lastHit;

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	public static bool IsHighlighted(GameObject go)
	{
		return go != null && hoveredObject == go;
	}

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	// A finger put on the object: OnSelect (when another was selected) and OnPress(true), as NGUI sends
	// them; false when the object can't be touched (inactive, or its collider is off).
	public static bool Press(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider c = NGUITools.Own<Collider>(go);
		if (c != null && !c.enabled) return false;
		Camera cam = FindCameraForLayer(go.layer);
		if (cam != null)
		{
			currentCamera = cam;
			Vector3 sp = cam.WorldToScreenPoint(go.transform.position);
			lastTouchPosition = new Vector2(sp.x, sp.y);
		}
		hoveredObject = go;
		if (mSelected != go)
		{
			GameObject was = mSelected;
			mSelected = go;
			if (was != null) Notify(was, "OnSelect", false);
			Notify(go, "OnSelect", true);
		}
		mPressed = go;
		mDragged = false;
		Notify(go, "OnPress", true);
		return true;
	}

	// The pressed finger moved by delta (pixels): OnDrag to the pressed object.
	public static void Drag(Vector2 delta)
	{
		mDragged = true;
		lastTouchPosition += delta;
		Notify(mPressed, "OnDrag", delta);
	}

	// The finger lifted: OnPress(false) to the pressed object, then OnClick when it was not dragged.
	public static void Release()
	{
		GameObject go = mPressed;
		mPressed = null;
		Notify(go, "OnPress", false);
		if (!mDragged) Notify(go, "OnClick", null);
	}

	// Hovers the topmost (by panel and widget depth) enabled collider under the screen point.
	public static bool Raycast(Vector3 inPos)
	{
		hoveredObject = null;
		lastHit = new RaycastHit();
		int bestDepth = int.MinValue;
		foreach (BoxCollider bc in Object.FindObjectsOfType<BoxCollider>())
		{
			if (!bc.enabled) continue;
			GameObject go = bc.gameObject;
			Camera cam = FindCameraForLayer(go.layer);
			if (cam == null) continue;
			UIWidget w = NGUITools.Own<UIWidget>(go);
			Vector3[] corners = w != null ? w.worldCorners : BoxCorners(bc);
			Vector3 a = cam.WorldToScreenPoint(corners[0]), b = cam.WorldToScreenPoint(corners[2]);
			if (inPos.x < Mathf.Min(a.x, b.x) || inPos.x > Mathf.Max(a.x, b.x) || inPos.y < Mathf.Min(a.y, b.y) || inPos.y > Mathf.Max(a.y, b.y))
				continue;
			UIPanel p = NGUITools.FindInParentsOwn<UIPanel>(go);
			int depth = (p != null ? p.depth * 1000 : 0) + (w != null ? w.depth : 0);
			if (depth <= bestDepth) continue;
			bestDepth = depth;
			hoveredObject = go;
			currentCamera = cam;
		}
		return hoveredObject != null;
	}

	static Vector3[] BoxCorners(BoxCollider bc)
	{
		Transform t = bc.transform;
		Vector3 min = bc.center - bc.size * 0.5f, max = bc.center + bc.size * 0.5f;
		return new[] { t.TransformPoint(min), t.TransformPoint(new Vector3(min.x, max.y, min.z)), t.TransformPoint(max), t.TransformPoint(new Vector3(max.x, min.y, min.z)) };
	}

	// The camera drawing the layer: a UICamera's first, else any active camera that sees it.
	static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (UICamera uc in list)
		{
			Camera cam = NGUITools.Own<Camera>(uc.gameObject);
			if (cam != null && (cam.cullingMask & mask) != 0) return cam;
		}
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
			if (cam.enabled && (cam.cullingMask & mask) != 0) return cam;
		return null;
	}
}
