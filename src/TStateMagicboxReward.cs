/*
 * Shows a popup that lists the contents of a RandReward. Create stores the instance in a static
 * slot, Init or UpdateInfo supplies the reward, and Start builds the NGUI panel once and then lays
 * out the list. Building the list converts the reward into RewardInfo entries and puts card,
 * card-part and item entries after all the others. It then reuses a pool of rows cloned from a
 * template. Each row is positioned by SetGiftItemInfo, which passes a running Y position from one
 * row to the next. Both buttons close and destroy the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TStateMagicboxReward : TempState
{
    /// <summary>
    /// Holds the most recent instance built by Create; each Create overwrites it and nothing here
    /// clears it.
    /// </summary>
    private static TStateMagicboxReward mShare;
    public static TStateMagicboxReward Share
    {
        get
        {
            return mShare;
        }
    }

    /// <summary>
    /// Init must set this before Start runs, because Start lays out the list from it.
    /// </summary>
    private Card2pb.RandReward mreward = null;
    private GameObject mGiftItemPrefab;
    private GameObject mBtnGetGift;
    private GameObject mGiftItemRoot;
    private UIScrollView mScrollView;
    private UILabel mLabelSender;
    private UILabel mLabelTitle;
    private UILabel mRewardTitle;
    private UILabel mBtnOKText;

    public static TStateMagicboxReward Create(GameObject parentObj, SceneState state, object input, System.Action<int> callback)
    {
        TStateMagicboxReward tempState = CreateTempState<TStateMagicboxReward>(parentObj, state, input, callback);
        mShare = tempState;
        return tempState;
    }

    void Start()
    {
        // CreateUI has to run first, because UpdateUI uses the scroll view, root and template that
        // it looks up.
        CreateUI();
        UpdateUI();
    }

    public override void OnEnter()
    {
    }

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        
    }

    public void Init(Card2pb.RandReward reward)
    {
        mreward = reward;
    }

    /// <summary>
    /// Swaps the reward and rebuilds the list in place, reusing existing rows; it relies on
    /// CreateUI having already run.
    /// </summary>
    public void UpdateInfo(Card2pb.RandReward reward)
    {
        mreward = reward;
        UpdateUI();
    }

    private void CreateUI()
    {
        GameObject uiRes = ResManager.LoadNGUIRes("ui_magicbox_reward");
        mUIRoot = NGUITools.AddChild(uiParent, uiRes);

        GameObject closeObj = GenericHelper.FindChildByName(mUIRoot, "Btn_Close");
        GenericHelper.NGUIOnClickSound(closeObj, OnBtnClose);

        GameObject scrollView = GenericHelper.FindChildByName(mUIRoot, "ScrollView_Content");
        mScrollView = scrollView.GetComponent<UIScrollView>();

        mGiftItemRoot = GenericHelper.FindChildByName(mUIRoot, "GiftItemRoot");

        // The GiftItem child is the template that every row is cloned from; it is hidden again
        // once the list is built.
        mGiftItemPrefab = GenericHelper.FindChildByName(mGiftItemRoot, "GiftItem");

        mRewardTitle = GenericHelper.FindChildWidgetByName<UILabel>(scrollView, "RewardTitle");

        mBtnGetGift = GenericHelper.FindChildByName(mUIRoot, "Btn_GetGift");
        GenericHelper.NGUIOnClickSound(mBtnGetGift, OnBtnGetGift);
        mBtnOKText = GenericHelper.FindChildWidgetByName<UILabel>(mBtnGetGift, "Label_GetGift");
    }

    private void UpdateUI()
    {
        mScrollView.ResetPosition();
        mGiftItemRoot.SetActive(true);
        CreateGiftList();
    }

    /// <summary>
    /// Pool of rows cloned from the template; rows are reused across rebuilds, and surplus rows are
    /// only hidden, never destroyed.
    /// </summary>
    private List<GameObject> mGiftItemList = new List<GameObject>();
    /// <summary>
    /// Vertical gap before each new row, and also the horizontal gap between a wide icon and its
    /// count label.
    /// </summary>
    private const int mSpan = 12;
    /// <summary>
    /// Entries without a border sit three to a row, 210 apart; bordered entries sit five to a row,
    /// 126 apart.
    /// </summary>
    private const float mColumnSpan = 210;
    private const float mItemColumnSpan = 126;
    /// <summary>
    /// Running counts of the two entry kinds; their remainders choose the column, and both are
    /// reset on every rebuild.
    /// </summary>
    private int mMoneyNum = 0;
    private int mItemNum = 0;
    private void CreateGiftList()
    {
        mMoneyNum = 0;
        mItemNum = 0;
        List<RewardInfo> infoList = RewardInfo.Convert(mreward);
        // An empty conversion returns before the pool is touched, so rows from an earlier build
        // keep showing.
        if (infoList.Count == 0)
        {
            return;
        }

        //创建主内容奖励,内容集中
        infoList.Sort(
        (lhs, rhs) =>
        {
            // Returns 1 when only lhs is bordered, so bordered entries sort last; List.Sort is not
            // stable, so the order within each group may change.
            bool IsCard = IsBorderType(lhs.ObjectType);
            bool IsCard2 = IsBorderType(rhs.ObjectType);
            if (IsCard ^ IsCard2)
            {
                if (IsCard)
                {
                    return 1;
                }
                return -1;
            }
            return 0;
        });
        // The template is made active while it is cloned so that new rows start out visible.
        mGiftItemPrefab.SetActive(true);
        float startPosY = 0;
        int total = mGiftItemList.Count;
        GameObject giftItem = null;
        int index = 0;
        for (; index < infoList.Count; index++)
        {
            // With a pool of 2 and 4 entries, indices 0 and 1 reuse pooled rows and indices 2 and
            // 3 clone new ones.
            if (index + 1 > total)
            {
                //对象池里对象不足，创建新对象
                giftItem = NGUITools.AddChild(mGiftItemRoot, mGiftItemPrefab);
                mGiftItemList.Add(giftItem);
            }
            else
            {
                mGiftItemList[index].SetActive(true);
                giftItem = mGiftItemList[index];
            }
            startPosY = SetGiftItemInfo(giftItem, infoList[index], startPosY);
        }

        // After the loop, index equals the entry count; the increment turns it into the 1-based
        // position of the first unused row. With 2 entries and a pool of 5, it becomes 3, and rows
        // 2, 3 and 4 (0-based) are hidden.
        if (++index <= total)
        {
            //对象池里对象过多，隐藏多余对象
            for (; index <= total; index++)
            {
                mGiftItemList[index - 1].SetActive(false);
            }
        }
        // Hidden again so the template itself never shows up as a row.
        mGiftItemPrefab.SetActive(false);
    }

    /// <summary>
    /// Card, card-part and item rewards are drawn as a framed texture; every other type is drawn as
    /// an atlas icon with a count label.
    /// </summary>
    private bool IsBorderType(RewardType type)
    {
        return RewardType.Card == type || RewardType.CardPart == type || RewardType.Item == type;
    }


    void OnBtnClose(GameObject go)
    {
        gameObject.SetActive(false);
        DestroyMe();
    }

    void OnBtnGetGift(GameObject go)
    {
        OnBtnClose(go);
    }

    /// <summary>
    /// 设置礼物条目信息
    /// </summary>
    private float SetGiftItemInfo(GameObject giftItem, RewardInfo info, float startPosY)
    {
        float endPosY = 0;
        UILabel numLabel = GenericHelper.FindChildWidgetByName<UILabel>(giftItem, "Label_Count", true);
        UISprite border = GenericHelper.FindChildWidgetByName<UISprite>(giftItem, "border", true);
        UITexture cardTex = GenericHelper.FindChildWidgetByName<UITexture>(giftItem, "Tex_Gift", true);
        UISprite itemIcon = GenericHelper.FindChildWidgetByName<UISprite>(giftItem, "ItemIcon", true);
        Vector3 borderScale = border.transform.localScale;
        // The border's displayed size is its width and height times its local scale; its height
        // also caps the icon height for unframed entries.
        Vector2 borderSize = new Vector2(border.width * borderScale.x, border.height * borderScale.y);
        bool IsCard = IsBorderType(info.ObjectType);
        float startPosX = mGiftItemPrefab.transform.localPosition.x;
        float location = 0;
        float offsetY = 0;
        if (IsCard)
        {
            border.gameObject.SetActive(true);
            border.spriteName = info.RimName;
            numLabel.gameObject.SetActive(false);
            itemIcon.gameObject.SetActive(false);
            cardTex.gameObject.SetActive(true);
            cardTex.mainTexture = ResManager.LoadTexture(info.ImageName);
            UILabel cardNumLabel = GenericHelper.FindChildWidgetByName<UILabel>(border.gameObject, "Label_Num", true);
            // The count badge on the frame appears only when the quantity is above one.
            if (info.ObjectNum > 1)
            {
                cardNumLabel.text = info.ObjectNum.ToString();
                cardNumLabel.gameObject.SetActive(true);
            }
            else
            {
                cardNumLabel.gameObject.SetActive(false);
            }

            // The sixth framed entry (mItemNum 5) gets column 0 and so starts a new row.
            location = mItemNum % 5;
            startPosX += location * mItemColumnSpan;
            offsetY = borderSize.y / 2;

            ++mItemNum;
        }
        else
        {
            border.gameObject.SetActive(false);
            cardTex.gameObject.SetActive(false);
            itemIcon.gameObject.SetActive(true);
            numLabel.gameObject.SetActive(true);
            numLabel.text = info.ObjectNum.ToString();
            int maxHeight = (int)borderSize.y;
            UIAtlas atlas = itemIcon.atlas;//小图集，保证不被剪裁，每个小图只会出现一次
            UISpriteData sprite = atlas.GetSprite(info.ImageName);
            int width = sprite.width;
            int height = sprite.height;
            // Oversized sprites are scaled down with their proportions kept: a 200x100 sprite with
            // maxHeight 80 gives xrate 2, height 80 and width 160. Smaller sprites keep their own
            // size.
            if (height > maxHeight)
            {
                float xrate = (float)width / height;
                height = maxHeight;
                width = (int)(xrate * height);
            }
            itemIcon.width = width;
            itemIcon.height = height;
            itemIcon.spriteName = info.ImageName;
            offsetY = itemIcon.height / 2;

            Vector3 numLabelPos = numLabel.transform.localPosition;
            // Only when the icon is wider than the frame does the count label move to the icon's
            // right, mSpan away; otherwise it keeps the template's X.
            if (itemIcon.width > borderSize.x)
            {
                Vector3 itemIconPos = itemIcon.transform.localPosition;
                numLabelPos.x = itemIconPos.x + itemIcon.width + mSpan;
            }
            numLabelPos.y = 26 - offsetY;
            numLabel.transform.localPosition = numLabelPos;

            // Unframed entries use three columns, so the fourth one starts a new row.
            location = mMoneyNum % 3;
            startPosX += location * mColumnSpan;

            ++mMoneyNum;
        }

        // Column 0 starts a row mSpan below startPosY, which is the bottom of the previous row.
        // Later columns reuse that row. For example, startPosY -100 with offsetY 40 puts the
        // centre at -152 and returns -192. A second-column entry with offsetY 40 is then centred
        // at -192+40 = -152 and returns -192 again.
        float locationY = 0;
        if (location == 0)
        {
            locationY = startPosY - mSpan - offsetY;
            endPosY = locationY - offsetY;
        }
        else
        {
            locationY = startPosY + offsetY;
            endPosY = startPosY;
        }

        giftItem.transform.localPosition = new Vector3(startPosX, locationY, 0);
        return endPosY;
    }
}
