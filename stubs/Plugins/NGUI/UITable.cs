// Stand-in for NGUI's UITable: places its children in rows of `columns` cells sized by their widgets'
// bounds, when it starts and on the frame after repositionNow (or enabling it).
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
	public delegate void OnReposition();
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public int columns;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;

	// Asks for a layout on the next frame.
	public bool repositionNow
	{
		set { if (value) enabled = true; }
	}

	protected virtual void Start()
	{
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		Reposition();
		enabled = false;
	}

	public void Reposition()
	{
		var children = new List<Transform>();
		Transform myTrans = transform;
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (t != null && (!hideInactive || t.gameObject.activeSelf)) children.Add(t);
		}
		if (sorting == Sorting.Alphabetic) children.Sort(UIGrid.SortByName);
		else if (sorting == Sorting.Horizontal) children.Sort(UIGrid.SortHorizontal);
		else if (sorting == Sorting.Vertical) children.Sort(UIGrid.SortVertical);
		if (children.Count > 0) RepositionVariableSize(children);
		if (onReposition != null) onReposition();
	}

	// NGUI's layout: each cell as wide as its column's widest and as tall as its row's tallest child.
	void RepositionVariableSize(List<Transform> children)
	{
		int cols = columns > 0 ? children.Count / columns + 1 : 1;
		int rows = columns > 0 ? columns : children.Count;
		var bounds = new Bounds[cols, rows];
		var boundsRows = new Bounds[rows];
		var boundsCols = new Bounds[cols];
		int x = 0, y = 0;
		foreach (Transform t in children)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t, !hideInactive);
			Vector3 scale = t.localScale;
			b = new Bounds(Vector3.Scale(b.center, scale), Vector3.Scale(b.size, scale));
			bounds[y, x] = b;
			boundsRows[x].Encapsulate(b);
			boundsCols[y].Encapsulate(b);
			if (++x >= columns && columns > 0)
			{
				x = 0;
				++y;
			}
		}
		x = 0;
		y = 0;
		float xOffset = 0f, yOffset = 0f;
		foreach (Transform t in children)
		{
			Bounds b = bounds[y, x];
			Bounds br = boundsRows[x];
			Bounds bc = boundsCols[y];
			Vector3 pos = t.localPosition;
			pos.x = xOffset + b.extents.x - b.center.x + padding.x;
			if (direction == Direction.Down) pos.y = -yOffset - b.extents.y - b.center.y - padding.y;
			else pos.y = yOffset + (b.extents.y - b.center.y) + padding.y;
			xOffset += br.size.x + padding.x * 2f;
			t.localPosition = pos;
			if (++x >= columns && columns > 0)
			{
				x = 0;
				++y;
				xOffset = 0f;
				yOffset += bc.size.y + padding.y * 2f;
			}
		}
	}
}
