// Stand-in for NGUI's NGUIMath: widget bounds and pivot offsets used by the layout parts.
using UnityEngine;

public static class NGUIMath
{
	// Bounds of every widget under content (active ones, or all), in relativeTo's local space.
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		return CalculateRelativeWidgetBounds(relativeTo, content, false);
	}

	internal static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
	{
		if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>(considerInactive);
		if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		var b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in widgets)
		{
			if (!considerInactive && !w.enabled) continue;
			foreach (Vector3 corner in w.worldCorners)
			{
				Vector3 p = relativeTo.InverseTransformPoint(corner);
				if (!any)
				{
					b = new Bounds(p, Vector3.zero);
					any = true;
				}
				else b.Encapsulate(p);
			}
		}
		return b;
	}

	internal static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		var v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	// The screen in UI units: the root's virtual size where a UIRoot scales it.
	internal static Vector2 ScreenSize(GameObject go)
	{
		var size = new Vector2(Screen.width, Screen.height);
		UIRoot root = go != null ? NGUITools.FindInParentsOwn<UIRoot>(go) : null;
		if (root != null) size *= root.GetPixelSizeAdjustment(size);
		return size;
	}
}
