/*
 * Builds the visual parts of one guide step around a target transform by parenting an arrow, a
 * dialog and a mask under one scene object found by name. The constructor moves that link object
 * onto the target and remembers its original z. Each chained Set method adds one part at a local
 * offset, and FollowTarget keeps the link object on the target while restoring that z. Destroy
 * removes the created parts but leaves the shared link object where it is.
 */
using System;
using UnityEngine;

public class GuideBuilder
{
    private Transform mParent;
    private GameObject indicatorObj;
    private GameObject dialogObj;
    private GameObject maskObj;
    private Transform mTarget;
    private GameObject mLinkObject;
    /// <summary>
    /// z of the link object when the builder was created; FollowTarget puts it back while copying
    /// the target's x and y.
    /// </summary>
    private float posZ = 0f;

    /// <summary>
    /// Local positions of the dialog's head texture and message texture, read in SetDialog; zero
    /// when those children are not found.
    /// </summary>
    private Vector3 dialogHeadPos = Vector3.zero;
    private Vector3 dialogMessagePos = Vector3.zero;

    public GameObject IndicatorObj
    {
        get
        {
            return indicatorObj;
        }
    }
    public GameObject DialogObj
    {
        get
        {
            return dialogObj;
        }
    }
    public GameObject MaskObj
    {
        get
        {
            return maskObj;
        }
    }
    public GameObject LinkObj
    {
        get
        {
            return mLinkObject;
        }
    }

    public Vector3 DialogHeadPos
    {
        get { return dialogHeadPos; }
    }

    public Vector3 DialogMessagePos
    {
        get { return dialogMessagePos; }
    }

    /// <summary>
    /// Scales the shared link object, so every part parented under it scales together.
    /// </summary>
    public void scale(float x,float y,float z)
    {
        mLinkObject.transform.localScale = new Vector3(x, y, z);
    }

    public GuideBuilder(Transform parent)
    {
        mTarget = parent;

        // The named object must already exist in the scene, and each builder moves that same
        // object.
        mLinkObject = GameObject.Find("guide_linkobject");
        posZ = mLinkObject.transform.position.z;

        // Copies the target's full position including z, unlike FollowTarget, which keeps the
        // saved z.
        mLinkObject.transform.position = mTarget.position;

        mParent = mLinkObject.transform;
    }

    /// <summary>
    /// Returns this for chaining; IndicatorType.None adds nothing. Down uses no rotation, Up turns
    /// 180 degrees, and Left and Right turn -90 and 90 degrees around z, with Left also mirroring
    /// the sprite.
    /// </summary>
    public GuideBuilder SetIndicator(IndicatorType indicatorType, DirectionType directionType, Vector3 offset)
    {
        if (indicatorType == IndicatorType.None)
        {
            return this;
        }
        string bundle = "Arrow";
        GameObject obj = ResManager.LoadNGUIRes(bundle);
        indicatorObj = UnityEngine.Object.Instantiate(obj);

        UISprite sprite = indicatorObj.FindChildWidgetByName<UISprite>("Sprite");
        Vector3 eulerAngle = Vector3.zero;
        switch (directionType)
        {
            case DirectionType.Up:
                eulerAngle = new Vector3(0f, 0f, 180f);
                break;
            case DirectionType.Down:
                eulerAngle = new Vector3(0f, 0f, 0f);
                break;
            case DirectionType.Left:
                eulerAngle = new Vector3(0f, 0f, -90f);
                if (sprite != null)
                {
                    sprite.flip = UIBasicSprite.Flip.Horizontally;
                }
                break;
            case DirectionType.Right:
                eulerAngle = new Vector3(0f, 0f, 90f);
                break;
        }
        indicatorObj.transform.parent = mParent;
        indicatorObj.transform.localPosition = offset;
        // eulerAngles sets world rotation after parenting, so the arrow's final angle ignores any
        // rotation of the link object.
        indicatorObj.transform.eulerAngles = eulerAngle;
        indicatorObj.transform.localScale = new Vector3(1f, 1f, 1f);
        return this;
    }

    /// <summary>
    /// A null or empty message adds no dialog. DialogDir.Right selects the alternate prefab; any
    /// other value uses the default one.
    /// </summary>
    public GuideBuilder SetDialog(string message, Vector3 offset, Vector3 scale, DialogDir dir = DialogDir.Left)
    {
        if (string.IsNullOrEmpty(message))
        {
            return this;
        }
        GameObject dialogObject = ResManager.LoadNGUIRes("dialog_guide");
        if (dir == DialogDir.Right)
        {
            dialogObject = ResManager.LoadNGUIRes("dialog_guide2");
        }
        dialogObj = UnityEngine.Object.Instantiate(dialogObject);
        dialogObj.transform.parent = mParent;
        dialogObj.transform.localPosition = offset;
        dialogObj.transform.localScale = scale;
        UILabel content = dialogObj.FindChildWidgetByName<UILabel>("CotentLab", true);
        if (content != null)
        {
            content.text = message;
        }
        // Head and message positions are stored so callers can read them through DialogHeadPos and
        // DialogMessagePos.
        UITexture header = dialogObj.FindChildWidgetByName<UITexture>("HeadTexture", false);
        if (header != null)
        {
            dialogHeadPos = header.transform.localPosition;
        }
        else
        {
            dialogHeadPos = Vector3.zero;
        }
        GameObject message_text = dialogObj.FindChildByPartName("Texture", true, true);
        if (message_text != null)
        {
            dialogMessagePos = message_text.transform.localPosition;
        }
        else
        {
            dialogMessagePos = Vector3.zero;
        }

        return this;
    }

    /// <summary>
    /// MaskType.None adds nothing; every other type uses the same square mask prefab, placed and
    /// scaled by the caller's values.
    /// </summary>
    public GuideBuilder SetMask(MaskType maskType, Vector3 offset, Vector3 scale)
    {
        if (maskType == MaskType.None)
        {
            return this;
        }
        string bundle = "SquareMask";
        GameObject obj = ResManager.LoadNGUIRes(bundle);
        maskObj = UnityEngine.Object.Instantiate(obj);
        maskObj.transform.parent = mParent;
        maskObj.transform.localPosition = offset;
        maskObj.transform.localScale = scale;
        return this;
    }

    /// <summary>
    /// Copies the target's x and y and keeps the saved z. Does nothing when the target is null or
    /// destroyed.
    /// </summary>
    public void FollowTarget()
    {
        if (mTarget != null)
        {
            Vector3 p = mTarget.position;
            p.z = posZ;
            mLinkObject.transform.position = p;
        }
    }

    /// <summary>
    /// Removes only the parts this builder created; the shared link object, and any scale set on
    /// it, remain.
    /// </summary>
    public void Destroy()
    {
        if (IndicatorObj != null)
        {
            UnityEngine.Object.Destroy(IndicatorObj);
        }
        if (DialogObj != null)
        {
            UnityEngine.Object.Destroy(DialogObj);
        }
        if (MaskObj != null)
        {
            UnityEngine.Object.Destroy(MaskObj);
        }
    }

}
