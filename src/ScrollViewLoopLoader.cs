/*
 * Recycles a fixed set of child items in an NGUI vertical scroll view to show a larger data set.
 * Init finds the scroll view, lays the children out in a grid, resets the data window, fills every
 * child once and hooks the panel's onClipMove to WrapContent. On each move, a child drifting more
 * than half the block height from the panel centre jumps by the full block height to the other
 * end, and onInitializeItem is told its new data index, or -1 for a slot past the data. Only
 * vertical movement is supported.
 */
using UnityEngine;

[AddComponentMenu("GameMisc/ScrollViewLoopLoader")]
public class ScrollViewLoopLoader : MonoBehaviour
{
    
    public int itemWidth = 100;
    
    public int itemHeight = 100;
    
    public bool cullContent;

    /// <summary>
    /// wrapIndex is the child's position in the sorted list; realIndex is the data index, or -1
    /// when the slot lies beyond the data.
    /// </summary>
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public OnInitializeItem onInitializeItem;
    
    int mNumPerRow;
    
    int mDataSize;

    int mFirstIdx;
    int mLastIdx;
    
    Transform mTrans;
    
    UIPanel mPanel;
    
    UIScrollView mScroll;
    
    bool mHorizontal;
    
    bool mFirstTime = true;

    BetterList<Transform> mChildren = new BetterList<Transform>();

    public static ScrollViewLoopLoader Attach(GameObject go)
    {
        ScrollViewLoopLoader component = go.GetComponent<ScrollViewLoopLoader>();
        if(component == null)
        {
            component = go.AddComponent<ScrollViewLoopLoader>();
        }
        return component;
    }
    public void Init(int dataSize, int itemWidth, int itemHeight)
    {
        mDataSize = dataSize;
        this.itemWidth = itemWidth;
        this.itemHeight = itemHeight;
        // A size of 0 or less returns before any layout, so the children keep their old positions
        // and content.
        if(dataSize <= 0)
            return;

        mFirstTime = true;
        SortBasedOnScrollMovement();
        WrapContent();
        if (mScroll != null)
        {
            // Assignment replaces any handler already set on onClipMove rather than adding to it.
            mScroll.GetComponent<UIPanel>().onClipMove = OnMove;
            if (mScroll.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
                mScroll.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
        }
        mFirstTime = false;
    }

    protected virtual void OnMove(UIPanel panel) { WrapContent(); }

    [ContextMenu("Sort Based on Scroll Movement")]
    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView()) return;

        mChildren.Clear();
        for (int i = 0; i < mTrans.childCount; ++i)
            mChildren.Add(mTrans.GetChild(i));

        // mHorizontal is always false by now, since CacheScrollView rejects horizontal views, so
        // the vertical sort is the one used.
        if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal);
        else mChildren.Sort(UIGrid.SortVertical);
        ResetChildPositions();
        ResetDataIndex();
    }
    [ContextMenu("Sort Alphabetically")]
    public void SortAlphabetically()
    {
        if (!CacheScrollView()) return;

        mChildren.Clear();
        for (int i = 0; i < mTrans.childCount; ++i)
            mChildren.Add(mTrans.GetChild(i));

        mChildren.Sort(UIGrid.SortByName);

        ResetChildPositions();
        ResetDataIndex();
    }
    protected bool CacheScrollView()
    {
        mTrans = transform;
        // A UIPanel must exist on this object or a parent; the next line dereferences it.
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel.GetComponent<UIScrollView>();
        if (mScroll == null) return false;
        // Only vertical scroll views are accepted; horizontal or free movement returns false and
        // callers stop.
        if (mScroll.movement == UIScrollView.Movement.Horizontal)
            return false;
        else if (mScroll.movement == UIScrollView.Movement.Vertical)
        {
            mHorizontal = false;
            // Example: a 480-wide panel with itemWidth 100 gives 4 per row; an 80-wide panel gives
            // max(1, 0) = 1.
            mNumPerRow = Mathf.Max(1, (int)(mPanel.width / itemWidth));
        }
        else
            return false;
        return true;
    }

    void ResetChildPositions()
    {
        float x = 0.0f;
        float y = 0.0f;

        float w = itemWidth;
        float h = itemHeight;

        for (int i = 0; i < mChildren.size; ++i)
        {
            Transform t = mChildren[i];
            // Example with 4 per row: child 5 gets column 1 and x = 100, and y has dropped once at
            // child 4, so it sits one row down.
            int c = i % mNumPerRow;
            x = c * w;
            if (i != 0 && c == 0)
            {
                y -= h;
            }
            t.localPosition = new Vector3(x, y, 0);
            // The panel offset and scroll position are reset on every iteration, leaving the view
            // at its start once layout ends.
            mPanel.clipOffset = Vector2.zero;
            mPanel.transform.localPosition = Vector3.zero;
            mScroll.ResetPosition();
        }
    }
    /// <summary>
    /// 重置数据
    /// </summary>
    void ResetDataIndex()
    {
        mFirstIdx = 0;
        // mNumPerRow * (d / n) + d % n equals d, so this is min(dataSize, childCount) - 1: 10
        // items and 12 children give 9, 30 items give 11.
        mLastIdx = Mathf.Min(mNumPerRow * (mDataSize / mNumPerRow) + mDataSize % mNumPerRow, mChildren.size) - 1;
    }
    
    public void WrapContent()
    {
        // Computed in int before the 0.5f: itemHeight 100, 10 children, 4 per row gives 1000 / 4 =
        // 250, then 125.
        float extents = itemHeight * mChildren.size / mNumPerRow * 0.5f;

        Vector3[] corners = mPanel.worldCorners;
        for(int i = 0; i < 4; ++i)
        {
            Vector3 v = corners[i];
            v = mTrans.InverseTransformPoint(v);
            corners[i] = v;
        }

        // Corners 0 and 2 are opposite corners, so their midpoint is the panel centre in this
        // object's local space.
        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);

        if (mHorizontal) return;

        float extentsMin = corners[0].y - itemHeight;
        float extentsMax = corners[2].y + itemHeight;
        bool allowDrag = true;
        // Rounds the data size up to whole rows, adding a full row when it already divides evenly:
        // 10 items at 4 per row give 12, and 8 items also give 12.
        int extDataSize = mDataSize + (mNumPerRow - (mDataSize % mNumPerRow));

        for (int i = 0, imax = mChildren.size; i < imax; ++i)
        {
            Transform t = mChildren[i];
            if (t == null) continue;

            int dataIdx = -1;
            float distance;

            Vector3 v = t.localPosition;
            distance = v.y - center.y;
            
            if (distance < -extents)
            {
                // Moving a child from below to the top shifts the window back by one. Example with
                // 4 per row and mFirstIdx going 8 to 7: row start 4, a child at x 200 is column 2,
                // so dataIdx is 6.
                if (mFirstIdx > 0)
                {
                    --mFirstIdx;
                    --mLastIdx;
                    int start = mFirstIdx / mNumPerRow;                  
                    int first = start * mNumPerRow;             
                    int colIdx = (int)t.localPosition.x / itemWidth;
                    dataIdx = first + colIdx;
                    UpdateItem(t, i, dataIdx);

                    t.localPosition += new Vector3(0f, extents * 2f, 0f);
                    distance = t.localPosition.y - center.y;
                }
                if (mFirstIdx <= 0)
                {
                    // At the top of the data, a child lying more than a third of a row beyond the
                    // edge stops free dragging.
                    if (distance < -extents - itemHeight / 3)
                        allowDrag = false;
                }
            }
            else if (distance > extents)
            {
                // Moving a child from the top to the bottom advances the window; slots past the
                // data keep dataIdx -1.
                if (mLastIdx < extDataSize - 1)
                {
                    ++mLastIdx;
                    ++mFirstIdx;

                    if (mLastIdx < mDataSize)
                        dataIdx = mLastIdx;
                    UpdateItem(t, i, dataIdx);

                    t.localPosition -= new Vector3(0f, extents * 2f, 0f);
                    distance = t.localPosition.y - center.y;
                }
                if (mLastIdx >= mDataSize - 1)
                {
                    // With more data than one row the limit allows one extra row before free
                    // dragging stops.
                    if (distance > ((mDataSize > mNumPerRow) ? extents + itemHeight : extents))
                        allowDrag = false;
                }
            }
            
            if (mFirstTime)
            {
                // The first pass gives child i data index i, or -1 when the data is shorter than
                // the child list.
                if (i < mDataSize)
                    dataIdx = i;
                 UpdateItem(t, i, dataIdx);
            }

            if(cullContent)
            {
                // Children outside the band from one row below the panel bottom to one row above
                // its top are deactivated.
                distance += mPanel.clipOffset.y - mTrans.localPosition.y;
                SetActive(t.gameObject, (distance > extentsMin && distance < extentsMax));
            }
        }
        SetScrollDragable(allowDrag);
    }
    /// <summary>
    /// 子类overload
    /// </summary>
    protected virtual void UpdateItem(Transform item, int index, int dataIdx)
    {
        if (null != onInitializeItem)
            onInitializeItem(item.gameObject, index, dataIdx);
    }
    
    void SetScrollDragable(bool dragable)
    {
        if(mScroll != null)
        {
            // Clamping to the panel is switched on only when either end of the data has been
            // passed.
            if (dragable) mScroll.restrictWithinPanel = false;
            else mScroll.restrictWithinPanel = true;
        }
    }
    
    void SetActive(GameObject go, bool bActive)
    {
        // Only a change of state calls SetActive, so repeated calls on each move cost nothing for
        // children already in place.
        if (go && go.activeSelf != bActive)
            go.SetActive(bActive);
    }
}
