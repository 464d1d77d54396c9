// Stand-in for NGUI's UIGrid: places its children in cells of cellWidth x cellHeight, maxPerLine to a
// line, when it starts and on the frame after repositionNow (or enabling it).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public delegate void OnReposition();
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;

	// Asks for a layout on the next frame.
	public bool repositionNow
	{
		set { if (value) enabled = true; }
	}

	public static int SortByName(Transform a, Transform b) => string.CompareOrdinal(a.name, b.name);
	public static int SortHorizontal(Transform a, Transform b) => a.localPosition.x.CompareTo(b.localPosition.x);
	public static int SortVertical(Transform a, Transform b) => b.localPosition.y.CompareTo(a.localPosition.y);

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

	List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		Transform myTrans = transform;
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		// Sorting.Custom leaves the children in the order found, whereas NGUI would sort them
		// through its onCustomSort hook.
		if (sorting == Sorting.Alphabetic) list.Sort(SortByName);
		else if (sorting == Sorting.Horizontal) list.Sort(SortHorizontal);
		else if (sorting == Sorting.Vertical) list.Sort(SortVertical);
		return list;
	}

	public void AddChild(Transform trans)
	{
		if (trans == null) return;
		trans.SetParent(transform, true);
		ResetPosition(GetChildList());
	}

	public bool RemoveChild(Transform t)
	{
		List<Transform> list = GetChildList();
		if (!list.Remove(t)) return false;
		ResetPosition(list);
		return true;
	}

	public void Reposition()
	{
		ResetPosition(GetChildList());
		if (onReposition != null) onReposition();
	}

	void ResetPosition(List<Transform> list)
	{
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			// No pivot offset is applied, so the first cell always sits at the local origin, as
			// with NGUI's TopLeft pivot.
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
