/*
 * Drives one draggable card icon on the formation screen. Create attaches the component to an
 * instantiated icon object, and Init fills its child icon from a user card and keeps a lineup
 * entry that the screen edits by site. While the icon is held, SetFront saves its home position
 * and raises its panel depth; Swap or SetBack then places it and lowers the depth again. A click
 * runs the callback with the card and destroys the icon.
 */
using System;
using UnityEngine;

public class PVPFormationIcon : MonoBehaviour
{
    private GameObject m_uiroot;
    private Card2pb.CardSiteArray m_lineup = new Card2pb.CardSiteArray();
    private UserCardData m_usercard;
    private System.Action<UserCardData> callback;
    /// <summary>
    /// Position saved by SetFront; Swap sends the other card here, and SetBack returns this one to
    /// it and then zeroes it.
    /// </summary>
    private Vector3 original;
    private UIPanel heroPanel;
    public UserCardData usercard
    {
        get{
            return m_usercard;
        }
    }

    public Card2pb.CardSiteArray lineup
    {
        get{
            return m_lineup;
        }
    }

    public static PVPFormationIcon Create(GameObject go,UserCardData uc,Card2pb.CardSiteArray lu,System.Action<UserCardData> mcallback=null)
    {
        PVPFormationIcon c = go.AddComponent<PVPFormationIcon>();
        c.Init(go,uc,lu,mcallback);
        return c;
    }

    public void Init(GameObject go,UserCardData uc,Card2pb.CardSiteArray lu,System.Action<UserCardData> mCallback)
    {
        m_uiroot=go;
        m_usercard=uc;
        m_lineup=lu;
        callback=mCallback;
        // Inactive children are searched too; if several children are named gadget_icon, the last
        // one found is used.
        Transform[] all=m_uiroot.GetComponentsInChildren<Transform>(true);
        Icons cardIcon=null;
        foreach(Transform x in all)
        {
            if(x.name.CompareTo("gadget_icon")==0)
            {
                cardIcon=Icons.Get(x.gameObject);
            }
        }
        // Returning here leaves the panel unset and the click handler unregistered.
        if(uc==null)
        {
            Debug.LogError("can not find card from user card id");
            return;
        }
        if(cardIcon==null)
        {
            Debug.LogError("can not find card icon");
            return;
        }
        RewardInfo ri=new RewardInfo(uc);
        cardIcon.Init(ri);
        UILabel lb = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_prefix", true);
        if (null != lb)
        {
            lb.gameObject.SetActive(false);
        }

        // This is the panel on the icon's parent; its depth moves between 11 and 12 so that a
        // picked card draws above the others.
        heroPanel = cardIcon.transform.parent.GetComponent<UIPanel>();
        GenericHelper.NGUIOnClickSound(gameObject, ClickCard, string.Empty);
    }
    void ClickCard(GameObject go)
    {
        if(callback!=null)
        {
            callback(m_usercard);
        }
        GameObject.Destroy(gameObject);
    }


    /// <summary>
    /// With no target, the icon lands on targetslot one unit nearer in z, the same offset
    /// CreatAssets gives icons over frames. With a target, this icon takes the target's position
    /// and the target moves to original, the position saved by SetFront, so SetFront must run
    /// first.
    /// </summary>
    public void Swap(PVPFormationIcon target,Vector3 targetslot)
    {
        if(target==null)
        {
           
            transform.localPosition=targetslot;
            Vector3 tar=targetslot;
            tar.z-=1f;
            transform.localPosition=tar;
            heroPanel.depth=11;
            return;
        }
        Vector3 tmp=original;
        transform.localPosition=target.transform.localPosition;
        target.SetLocalPosition(tmp);
        heroPanel.depth=11;
    }

    public void SetLocalPosition(Vector3 localPos)
    {
        if(this.transform!=null)
        {
            Debug.Log("new localposition "+localPos);
            transform.localPosition=localPos;
        }
    }

    public void SetFront()
    {
        original=transform.localPosition;
        heroPanel.depth=12;
    }

    public void SetBack()
    {
        transform.localPosition=original;
        heroPanel.depth=11;
        original=Vector3.zero;
    }

    public void SetCollider(bool flag)
    {
        Collider coll= GetComponent<Collider>();
        coll.enabled=flag;
    }
}
