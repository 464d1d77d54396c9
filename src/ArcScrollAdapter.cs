/*
 * Scales the children of a scrolling NGUI panel by distance from the clip centre, full size in the
 * middle and itemScale near the edges, and restacks their depths so the largest draws on top. Init
 * hooks the panel's clip-move callback, so every scroll reruns ArcScroll, and so does every spring
 * started by ScrollLeft or ScrollRight once it settles. ArcScroll rebuilds the child lists,
 * rescales, sorts and assigns depths, and GetTopItem reads the result of the latest pass.
 */
using UnityEngine;

public class ArcScrollAdapter : MonoBehaviour {
    public float itemWidth;
    public float itemHeight;
    public Vector3 basePosition;
    public Vector3 itemScale;

	Transform m_trans;
	UIPanel m_panel;
	UIScrollView m_scroll;
    /// <summary>
    /// Active direct children, rebuilt from scratch by ResetList at the start of every ArcScroll
    /// pass; ScrollLeft uses its size as the item count.
    /// </summary>
    BetterList<Transform> m_children=new BetterList<Transform>();
    /// <summary>
    /// Children inside the scaling range of the latest pass, sorted by ascending x scale, so the
    /// last entry is the biggest.
    /// </summary>
    BetterList<Transform> m_sortList = new BetterList<Transform>();
	bool m_bHorizontal=false;
	int m_baseDepth=0;
    /// <summary>
    /// Attach ScrollAdapter
    /// </summary>
    public static ArcScrollAdapter Attach(GameObject adapterObj, Vector3 size, Vector3 basePos, Vector3 scale)
    {
        // Reuses an adapter already on the object rather than adding a second one, then overwrites
        // its settings and runs Init again.
        ArcScrollAdapter aa = adapterObj.GetComponent<ArcScrollAdapter>();

        if(aa == null)
        {
            aa = adapterObj.AddComponent<ArcScrollAdapter>();
        }
        aa.itemWidth = size.x;
        aa.itemHeight = size.y;
        aa.itemScale = scale;
        aa.basePosition = basePos;
        aa.Init();
        return aa;
    }
	public void Init(){
		bool attached=false;
		m_trans = transform;
		// The adapter stays detached, with no callback and no scaling, unless a panel with a
		// UIScrollView is found and that scroll view moves only horizontally or only vertically.
		m_panel = GenericHelper.FindParentByType<UIPanel>(gameObject);
		if(m_panel!=null){
			m_scroll = m_panel.GetComponent<UIScrollView>();
			m_baseDepth = m_panel.depth;
		}
		if(m_scroll!=null){
			attached=true;
			if(m_scroll.movement == UIScrollView.Movement.Horizontal){
				m_bHorizontal = true;
			}
			else if(m_scroll.movement ==UIScrollView.Movement.Vertical){
				m_bHorizontal = false;
			}
			else{
				attached=false;
			}
		}
        
        if (attached)
        {
            // Plain assignment replaces any onClipMove handler already on that panel; from here
            // each clip move calls OnMove and reruns ArcScroll.
            m_scroll.GetComponent<UIPanel>().onClipMove = OnMove;

            var cc = gameObject.GetComponent<UICenterOnChild>();
            if (cc == null)
                cc = gameObject.AddComponent<UICenterOnChild>();

            ArcScroll();
        }
    }
	void OnMove(UIPanel panel){
		ArcScroll();
	}
	void ArcScroll(){
		ResetList ();
        if (m_children.size == 0 || m_scroll == null) {
			return;
		}
		// The corners are converted into this transform's space, where children's localPosition
		// lives; [0] is bottom-left and [2] is top-right.
		Vector3[] corners =m_panel.worldCorners;
		for(int n =0;n<4;n++){
			Vector3 corner = corners[n];
			corner = m_trans.InverseTransformPoint(corner);
			corners[n]=corner;
		}
		Vector3 pos = Vector3.Lerp(corners[0],corners[2],0.5f);
		if(m_bHorizontal==true){

			// The range runs one item width past each clip edge, so items partly outside the clip
			// area still scale as they enter or leave.
			float min =corners[0].x -itemWidth;
			float max = corners[2].x+itemWidth;
			foreach(Transform item in m_children){
				float dis = item.localPosition.x-pos.x;

                // Adds the panel's clip offset minus this transform's local x, so dis tracks the
                // scrolled position.
                dis += (m_panel.clipOffset.x - m_trans.localPosition.x);
				
				float half=(min+max)*0.5f;
                // Scale rises linearly from itemScale at min to full size at half, then falls back
                // to itemScale at max. For example, min -400, max 400 and dis -200 give t 0.5, so
                // an itemScale of 0.6 becomes 0.8. Out-of-range items keep their last scale and
                // get no depth.
                if (dis >min && dis<max){
                    if (dis <= half)
                    {
                        float t = (dis - min) / (half - min);
                        Vector3 scale = Vector3.Lerp(itemScale, Vector3.one, t);
                        item.localScale = scale;
                    }
                    else
                    {
                        float t = (dis - half) / (max - half);
                        Vector3 scale = Vector3.Lerp(Vector3.one, itemScale, t);
                        item.localScale = scale;
                    }
                    m_sortList.Add(item);
				}

			}

		}
		else{

			float min =corners[0].y -itemHeight;
			float max = corners[2].y+itemHeight;
			foreach(Transform item in m_children){
				float dis = item.localPosition.y-pos.y;
                dis += (m_panel.clipOffset.y - m_trans.localPosition.y);
				float half =(min+max)*0.5f;
				if(dis >min && dis<max){
                    if (dis <= half)
                    {
                        float t = (dis - min) / (half - min);
                        Vector3 scale = Vector3.Lerp(itemScale, Vector3.one, t);
                        item.localScale = scale;
                    }
                    else
                    {
                        float t = (dis - half) / (max - half);
                        Vector3 scale = Vector3.Lerp(Vector3.one, itemScale, t);
                        item.localScale = scale;
                    }
                    m_sortList.Add(item);
				}
				
			}

        }

        m_sortList.Sort
        (
            delegate (Transform lhs, Transform rhs)
            {
                if(lhs.localScale.x < rhs.localScale.x)
                {
                    return -1;
                }

                if(lhs.localScale.x == rhs.localScale.x)
                {
                    return 0;
                }
                
                return 1;
            }
        );

        // Depths count up from the base, so a base of 5 with three sorted items gives 6, 7 and 8,
        // which puts the biggest item on top; only items with their own UIPanel change.
        int depth = m_baseDepth;

        foreach (Transform item in m_sortList)
        {
            depth++;
            UIPanel itemPanel = item.GetComponent<UIPanel>();
            if (itemPanel != null)
            {
                itemPanel.depth = depth;
            }
        }
	}

	void ResetList(){
        m_sortList.Clear();
        m_children.Clear ();
		// Only children whose own activeSelf is true are kept, so hidden items are neither scaled
		// nor sorted.
		for(int n = 0;n<m_trans.childCount;n++){
			Transform item = m_trans.GetChild(n);
			if(item !=null && item.gameObject.activeSelf)
				m_children.Add(m_trans.GetChild(n));
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Set Scroll Position
	public void ScrollTo(int idx){

		if(m_bHorizontal){
			// Works for horizontal layouts only. The step is itemWidth times (1 - itemScale.x), so
			// 200 and 0.6 give 80, and index 3 sets the scroll view's x to -240 and its offset x
			// to 240 at once, with no spring.
			float pos = (itemWidth* (1f-itemScale.x))*idx;
			if(m_scroll !=null){
				Vector3 clipPos =m_scroll.transform.localPosition;
				clipPos.x = -pos;
				m_scroll.transform.localPosition=clipPos;

				Vector3 offset = m_scroll.offset;
				offset.x = pos;
				m_scroll.offset=offset;
			}

		}
	}

    public Transform GetTopItem()
    {
        if (m_sortList == null || m_sortList.size == 0)
            return null;

        return m_sortList[m_sortList.size - 1];
    }

    public void ScrollLeft()
    {
        if (m_bHorizontal)
        {
            float pos = (itemWidth * (1f - itemScale.x));
            if (m_scroll != null)
            {
                Vector3 clipPos = m_panel.transform.localPosition;

                // Refuses a step that would reach or pass minus one step per child; with a step of
                // 80 and five children, the panel can go to -320 but not to -400.
                if(clipPos.x-pos <= -(pos * m_children.size))
                {
                    return;
                }

                clipPos.x -= pos;

                // The strength passed to Begin is then replaced by 8; onFinished reruns ArcScroll
                // once the spring settles.
                var sp = SpringPanel.Begin(m_panel.gameObject, clipPos, 13.0f);
                sp.strength = 8.0f;
                sp.onFinished = ArcScroll;
            }
        }
    }

    public void ScrollRight()
    {
        if (m_bHorizontal)
        {
            float pos = (itemWidth * (1f - itemScale.x));
            if (m_scroll != null)
            {
                Vector3 clipPos = m_panel.transform.localPosition;

                // Stops before x would reach half an item width; with itemWidth 200 and a step of
                // 80, x 0 may move to 80, but x 80 may not move to 160.
                if (clipPos.x + pos >= itemWidth / 2f)
                {
                    return;
                }

                clipPos.x += pos;

                var sp = SpringPanel.Begin(m_panel.gameObject, clipPos, 13.0f);
                sp.strength = 8.0f;
                sp.onFinished = ArcScroll;
            }
        }
    }
}
