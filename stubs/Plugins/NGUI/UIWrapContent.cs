// Stand-in for NGUI's UIWrapContent (with the game's ResetScrollView/UpdateChilds): lays its children
// out one itemSize apart along the scroll view's axis, binds each to a data index (0, -1, -2, ... going
// down a vertical list; 0, 1, 2, ... going right) through onInitializeItem, and moves rows that leave the
// view to the other end as the panel scrolls. A blank prefab's list makes the rows its view holds and
// culls none of them.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	Transform mTrans;
	UIPanel mPanel;
	UIScrollView mScroll;
	bool mHorizontal;
	bool mFirstTime = true;
	bool mFixedRows;
	readonly List<Transform> mChildren = new List<Transform>();

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mScroll != null) mPanel.onClipMove = OnMove;
		mFirstTime = false;
	}

	protected virtual void OnMove(UIPanel panel)
	{
		WrapContent();
	}

	// Back to the first rows: the view returns to the top and every row is bound again.
	public void ResetScrollView()
	{
		if (!CacheScrollView()) return;
		SortBasedOnScrollMovement();
		mScroll.ResetPosition();
		mFirstTime = true;
		WrapContent();
		mFirstTime = false;
		mPanel.onClipMove = OnMove;
	}

	// Binds every row again where it stands (the data changed, the view stays).
	public void UpdateChilds()
	{
		if (mChildren.Count == 0) SortBasedOnScrollMovement();
		for (int i = 0; i < mChildren.Count; ++i)
			if (mChildren[i] != null) UpdateItem(mChildren[i], i);
	}

	void SortBasedOnScrollMovement()
	{
		if (!CacheScrollView()) return;
		MakeRows();
		mChildren.Clear();
		for (int i = 0; i < mTrans.childCount; ++i) mChildren.Add(mTrans.GetChild(i));
		// by position, rows at one place (a blank prefab's) in their order as children
		var order = new List<Transform>(mChildren);
		mChildren.Sort((a, b) =>
		{
			int c = mHorizontal ? UIGrid.SortHorizontal(a, b) : UIGrid.SortVertical(a, b);
			return c != 0 ? c : order.IndexOf(a).CompareTo(order.IndexOf(b));
		});
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	// On a blank prefab (where Find makes the missing child) the rows the view shows are made, no more
	// than lie within half their span of the view's centre (a further row would wrap to the top at
	// once and take the first index again); rows the prefab holds already (its sketch) are the list's
	// own, as in NGUI.
	void MakeRows()
	{
		if (itemSize <= 0 || (mTrans.childCount > 0 && mTrans.GetChild(0).name != "Item 0")) return;
		float view = mHorizontal ? mPanel.width : mPanel.height;
		int wanted = Mathf.FloorToInt(view / itemSize) + 1;
		if (minIndex != maxIndex) wanted = Mathf.Min(wanted, maxIndex - minIndex + 1);
		for (int n = mTrans.childCount; n < wanted; ++n)
			if (mTrans.Find("Item " + n) == null) break;
	}

	bool CacheScrollView()
	{
		mTrans = transform;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		mScroll = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
		if (mScroll == null) return false;
		// A blank prefab's scroll view has no movement of its own: the game's lists that count their
		// indices down from 0 (maxIndex 0) run vertically.
		if (NGUITools.IsPlaceholder(mScroll.gameObject) && maxIndex <= 0) mScroll.movement = UIScrollView.Movement.Vertical;
		if (mScroll.movement == UIScrollView.Movement.Horizontal) mHorizontal = true;
		else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
		else return false;
		// A blank prefab's rows from its sketch stay where they are laid out, the first entries in order,
		// where its view is unclipped (no size to scroll them through); where its sketch clips it, they scroll.
		mFixedRows = NGUITools.IsPlaceholder(mPanel.gameObject) && mPanel.clipping == UIDrawCall.Clipping.None && mTrans.childCount > 0 && mTrans.GetChild(0).name != "Item 0";
		return true;
	}

	public void WrapContent()
	{
		if (mPanel == null || mScroll == null || mFixedRows) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector3[] corners = mPanel.worldCorners;
		for (int i = 0; i < 4; ++i) corners[i] = mTrans.InverseTransformPoint(corners[i]);
		Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
		bool allWithinRange = true;
		float ext2 = extents * 2f;
		float min = (mHorizontal ? corners[0].x : corners[0].y) - itemSize;
		float max = (mHorizontal ? corners[2].x : corners[2].y) + itemSize;
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			float distance = mHorizontal ? t.localPosition.x - center.x : t.localPosition.y - center.y;
			if (distance < -extents || distance > extents)
			{
				float shift = distance < -extents ? ext2 : -ext2;
				Vector3 pos = t.localPosition;
				if (mHorizontal) pos.x += shift;
				else pos.y += shift;
				distance += shift;
				int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
				if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
				{
					t.localPosition = pos;
					UpdateItem(t, i);
				}
				else allWithinRange = false;
			}
			else if (mFirstTime) UpdateItem(t, i);

			// A blank prefab's wrap culls none: the game's item handlers hide the rows past their list's end,
			// which the culling would turn on again, so these lists run with it off.
			if (cullContent && !NGUITools.IsPlaceholder(gameObject))
			{
				distance += mHorizontal ? mPanel.clipOffset.x - mTrans.localPosition.x : mPanel.clipOffset.y - mTrans.localPosition.y;
				bool show = distance > min && distance < max;
				if (t.gameObject.activeSelf != show) t.gameObject.SetActive(show);
			}
		}
		mScroll.restrictWithinPanel = !allWithinRange;
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		int realIndex = mScroll.movement == UIScrollView.Movement.Vertical
			? Mathf.RoundToInt(item.localPosition.y / itemSize)
			: Mathf.RoundToInt(item.localPosition.x / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
