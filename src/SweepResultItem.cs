/*
 * Shows one sweep result entry: a title, experience and gold labels, and one or more rows ("bars")
 * of up to six reward icons, revealed either at once or step by step. Init stores the reward data
 * and works out the row count and total height, and Start then runs InitUI. InitUI reads those
 * values, clones the icon bar template for each extra row, fills each icon slot, and then hides
 * everything. mItemBarObjList holds the bar for each row, and mItemObjList maps a row index to its
 * filled slots. ShowResultImmediately and PlayAnimation walk both lists to reveal the entry, so
 * Init must run before Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;

public class SweepResultItem : MonoBehaviour
{
    /// <summary>
    /// Reward data for this entry, set by Init and read by InitUI for the labels and the icons.
    /// </summary>
    WidgetStateSweepResult.RewardInfo mRewardInfo;
    public WidgetStateSweepResult.RewardInfo RewardInfoValue
    {
        get { return mRewardInfo; }
    }

    GameObject mObj_ItemBg;
    GameObject mObj_Title;
    GameObject mObj_TextInfo;
    GameObject mObj_Icon;

    public const string IconPrefix = "Obj_Icon_";

    //本来用于控制不同界面的item内容显示模板，现只有一种模板（1行icon），1行160高
    public const int mNormalHeight = 160;
    /// <summary>
    /// Total entry height: the 160 base plus one bar height for each row after the first, set at
    /// the end of Init.
    /// </summary>
    int mHeight;
    public int Height
    {
        set { mHeight = value; }
        get { return mHeight; }
    }

    private int mItemObjCount;//本item总的item个数
    private const int mItemBarMaxCount = 6;//1行item最大个数
    private int mItemBarHeight;//1行item高度
    /// <summary>
    /// 一个itembar栏就是一个包含皮肤，经验，金币等信息的只有一行iten图标的面板，多行就多增加几个itembar，附加在一个item的下面
    /// </summary>
    Dictionary<int, List<GameObject>> mItemObjList = new Dictionary<int, List<GameObject>>();
    //包含一个未使用定义的物件"obj_icon"，我们拷贝多个为了装各种item
    List<GameObject> mItemBarObjList = new List<GameObject>();

    /// <summary>
    /// 初始变量
    /// </summary>
    void Start()
    {
        InitUI();

    }
    
    bool isHuodongDouble = false;
    /// <summary>
    /// 设置此扫荡结果的结构值，计算显示所需的所有数据。
    /// 参数rewardInfo是此次扫荡1行item各个详细信息的收集
    /// </summary>
    public void Init(WidgetStateSweepResult.RewardInfo rewardInfo,bool ishuodongdouble = false)
    {
        isHuodongDouble = ishuodongdouble;
        mRewardInfo = rewardInfo;

        int itemTotalNumber = rewardInfo.detaillist.Count;
        // Ceiling division into rows of six, e.g. 13 rewards give (13 + 5) / 6 = 3 rows and 6
        // rewards give 1. Zero rewards give 0 here, which the next line raises to 1 so the "no
        // reward" label still has a bar.
        mItemObjCount = (itemTotalNumber + mItemBarMaxCount - 1) / mItemBarMaxCount;//算出本item一共几行
        mItemObjCount = Mathf.Max(mItemObjCount, 1);//保证item最少有1行


        //show icon
        mObj_Icon = GenericHelper.FindChildByName(gameObject, "Obj_Icon");
        // The template bar becomes row 0, and the clones made in InitUI are appended after it in
        // row order.
        mItemBarObjList.Add(mObj_Icon);
        mItemBarHeight = GenericHelper.FindChildWidgetByName<UISprite>(mObj_Icon, "Sprite_IconBg").height;
        // Example: 3 rows with a bar height of 100 give 160 + 100 * 2 = 360.
        Height = mNormalHeight + mItemBarHeight * (mItemObjCount - 1);
    }

    void OnBtnClickItem(GameObject go)
    {
        // Sets the shared skip flag. PlayAnimation checks it before every wait, so a click in the
        // middle of the animation makes the rest appear without delays.
        WidgetStateSweepResult.isskipsweep = true;
    }

    /// <summary>
    /// 逻辑shifou为大物体首次加载初始化用
    /// </summary>
    void InitUI()
    {
        // Fills and lays out the UI from the values Init computed, then hides every part so that
        // only the reveal methods show them.
        if (this.gameObject == null)
        {
            return;
        }
        mObj_Title = GenericHelper.FindChildByName(this.gameObject, "Obj_Title");
        mObj_TextInfo = GenericHelper.FindChildByName(this.gameObject, "Obj_TextInfo");

        //show title text.
        GenericHelper.FindChildWidgetByName<UILabel>(mObj_Title, "Label_Title").text = string.Format(MLString.Text00116, mRewardInfo.mIndex);

        //show text info
        GenericHelper.FindChildWidgetByName<UILabel>(mObj_TextInfo, "Label_Exp").text = mRewardInfo.mExp.ToString();
        GenericHelper.FindChildWidgetByName<UILabel>(mObj_TextInfo, "Label_Gold").text = mRewardInfo.mGoldCount.ToString();

        GameObject go = null;

        GenericHelper.NGUIOnClick(this.gameObject, OnBtnClickItem);
        //set item Bg height
        mObj_ItemBg = GenericHelper.FindChildByName(this.gameObject, "Sprite_ItemBg");
        UISprite itemsprite = mObj_ItemBg.GetComponent<UISprite>();
        // The background grows by the height of the extra rows, and its position drops by half
        // that amount, e.g. 2 extra rows of 100 add 200 to the height and lower it by 100.
        int height = mItemBarHeight * (mItemObjCount - 1);
        itemsprite.height += height;
        Vector3 tmpPos = itemsprite.transform.localPosition;
        tmpPos.y -= height / 2;
        itemsprite.transform.localPosition = tmpPos;

        //init item Icon bar.
        for (int i = 1; i < mItemBarMaxCount + 1; i++)
        {
            // Deactivates slots Obj_Icon_1 to Obj_Icon_6 on the template before it is cloned, so
            // every clone also starts with no visible slots.
            GenericHelper.FindChildByName(mObj_Icon, IconPrefix + i).SetActive(false);
        }

        //if no reward, show no reward label.
        List<RandRewardDetail> detailList = mRewardInfo.detaillist;
        int detailCount = detailList.Count;
        // This runs before cloning, so the cloned bars copy the template's "no reward" label
        // state.
        if (detailCount > 0)
        {
            GenericHelper.FindChildByName(mObj_Icon, "Label_NoReward").SetActive(false);
        }
        else
        {
            UILabel labe = GenericHelper.FindChildWidgetByName<UILabel>(mObj_Icon, "Label_NoReward", true);
            labe.text = MLString.Label_NoReward;
        }

        float oldY = mObj_Icon.transform.localPosition.y;
        //from the 2nd line item bar,copy 
        for (int i = 1; i < mItemObjCount; i++)
        {
            //view the 2n -> nline.
            go = NGUITools.AddChild(this.gameObject, mObj_Icon);
            // Each clone sits one bar height below the one before it, e.g. a template at y = 0
            // with a height of 100 puts the clones at -100 and -200.
            oldY -= mItemBarHeight;
            // Clones stay inactive until ShowResultImmediately or PlayAnimation turns them on.
            go.SetActive(false);
            go.transform.localPosition = new Vector3(0, oldY, 0);//行自动下移排列
            mItemBarObjList.Add(go);
        }

        for (int i = 0; i < detailCount; i++)
        {
            RandRewardDetail detail = detailList[i];

            // Example: reward index 7 gives row 7 / 6 = 1 and column 7 - 6 + 1 = 2, so it fills
            // "Obj_Icon_2" on the second bar.
            int x = i / mItemBarMaxCount;//当前奖励物体在界面的行数
            //获得规定行上的物体gameobject(bar)
            GameObject goItemBar = mItemBarObjList[x];
            //在每一行物体集合中获取规定顺序的奖励物体go,规定顺序依然以界面的走向行为准
            int tmpiconsequence = i - x * mItemBarMaxCount + 1;//当前奖励物体在界面的列数
            GameObject go2 = null;

            go2 = GenericHelper.FindChildByName(goItemBar, IconPrefix + tmpiconsequence, true);

            GameObject icon = GenericHelper.FindChildByName(go2, "icon", true);
            Icons icons = Icons.Get(icon);

            RewardInfo info = new RewardInfo(detail);
            icons.Init(info);

            //是否显示双倍标记,先显示为空，默认不显示
            GameObject flag = GenericHelper.FindChildByName(go2, "Sprite_double", true);
            UILabel flagLabel = GenericHelper.FindChildWidgetByName<UILabel>(flag, "Label_double", true);
            // The badge starts hidden. The three checks below can each turn it on, and a later
            // match overwrites the label of an earlier one, so the order of precedence is:
            // isHuodongDouble, then a match by object ID, then a match by object type.
            flag.SetActive(false);

            if (WidgetStateSweepChoice.share.doublehuodongitemtypelist != null && WidgetStateSweepChoice.share.doublehuodongitemtypelist.Count > 0)
            {
                foreach (int itr in WidgetStateSweepChoice.share.doublehuodongitemtypelist)
                {
                    if ((int)info.ObjectType == itr)
                    {
                        flag.SetActive(true);
                        flagLabel.text = MLString.ShuangBei;
                    }
                }
            }
            if (WidgetStateSweepChoice.share.specialhuodongitemtypelist != null && WidgetStateSweepChoice.share.specialhuodongitemtypelist.Count > 0)
            {
                foreach (int itr in WidgetStateSweepChoice.share.specialhuodongitemtypelist)
                {
                    if (itr == info.ObjectID)
                    {
                        flag.SetActive(true);
                        flagLabel.text = MLString.huodong;
                    }
                }
            }
            if (isHuodongDouble)
            {
                flag.SetActive(true);
                flagLabel.text = "UP"; 
            }

            GameObject flags = GenericHelper.FindChildByName(go2, "Flag", true);
            // A count of 0 or 1 shows no count text, and 2 or more shows the number.
            if (detail.object_num < 2)
            {
                icons.TipText = string.Empty;
            }
            else
            {
                icons.TipText = detail.object_num.ToString();
            }
            // The "Flag" marker is shown when IsShowFlag finds that the reward fits a lineup card.
            flags.SetActive(IsShowFlag(detail));

            if (!mItemObjList.ContainsKey(x))
            {
                mItemObjList.Add(x, new List<GameObject>());
            }
            // Records the slot under its row so that the reveal methods can activate the slots row
            // by row.
            mItemObjList[x].Add(go2);
        }

        //Hide.
        mObj_ItemBg.SetActive(false);
        mObj_Title.SetActive(false);
        mObj_TextInfo.SetActive(false);
        mObj_Icon.SetActive(false);
    }

    /// <summary>
    /// Returns true for an equipment reward whose attack_type matches any card in the storyline
    /// lineup. For a rune reward, it returns true when the rune is the item_id of one of the card's
    /// first four colour-grow entries and that card's matching rune_N field is 0. Cards with no
    /// colour-grow entries are skipped. Other reward types and a null detail return false.
    /// </summary>
    public bool IsShowFlag(RandRewardDetail detail)
    {
        if (detail != null)
        {
            if (detail.type == (int)RewardType.Equip)
            {
                foreach (Lineup up in GameRuntimeData.userinfo.storyline)
                {
                    UserCardData cardData = GameRuntimeData.FindUserCard(up.id);
                    Equip equip = GameInfoDatabase.FindEquip(detail.object_id);
                    if (cardData.Card.attack_type == equip.attack_type)
                    {
                        return true;
                    }
                }
            }
            else if (detail.type == (int)RewardType.Rune)
            {
                foreach (Lineup up in GameRuntimeData.userinfo.storyline)
                {
                    UserCardData cardData = GameRuntimeData.FindUserCard(up.id);
                    Rune rune = GameInfoDatabase.FindRune(detail.object_id);
                    Card2pb.CardColorGrowConfig[] sameItem = GameInfoDatabase.FindCardColorGrowArray(cardData.card_id, cardData.color);
                    if (sameItem == null)
                    {
                        continue;
                    }
                    CardColorGrowConfig config = sameItem[0];
                    if (config.item_id == rune.id && cardData.rune_1 == 0)
                    {
                        return true;
                    }
                    config = sameItem[1];
                    if (config.item_id == rune.id && cardData.rune_2 == 0)
                    {
                        return true;
                    }
                    config = sameItem[2];
                    if (config.item_id == rune.id && cardData.rune_3 == 0)
                    {
                        return true;
                    }
                    config = sameItem[3];
                    if (config.item_id == rune.id && cardData.rune_4 == 0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 立即显示扫荡结果。
    /// </summary>
    public void ShowResultImmediately()
    {
        mObj_Title.SetActive(true);
        mObj_ItemBg.SetActive(true);
        mObj_TextInfo.SetActive(true);

        // Every bar is activated, but only rows recorded in mItemObjList have slots to turn on.
        for (int i = 0; i < mItemBarObjList.Count; i++)
        {
            mItemBarObjList[i].SetActive(true);
            if (!mItemObjList.ContainsKey(i))
            {
                continue;
            }
            foreach (var itr in mItemObjList[i])
            {
                itr.SetActive(true);
            }
        }
    }


    /// <summary>
    /// 逐步显示扫荡结果。
    /// </summary>
    public IEnumerator PlayAnimation()
    {
        // Coroutine that reveals the title and background, then the text, then each bar followed
        // by its icons. With no skip, one bar with 3 icons takes 0.15 + 0.15 + 0.2 + 0.1 + 3 * 0.1
        // = 0.9 seconds.
        if (!WidgetStateSweepResult.isskipsweep)
        {

            yield return new WaitForSeconds(0.15f);
        }
        mObj_Title.SetActive(true);
        mObj_ItemBg.SetActive(true);

        if (!WidgetStateSweepResult.isskipsweep)
        {
            yield return new WaitForSeconds(0.15f);
        }
        mObj_TextInfo.SetActive(true);

        if (!WidgetStateSweepResult.isskipsweep)
        {
            yield return new WaitForSeconds(0.2f);
        }
        else
        {
            // In skip mode it still yields once, to the end of the frame, before the bars appear.
            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < mItemBarObjList.Count; i++)
        {
            mItemBarObjList[i].SetActive(true);
            if (!WidgetStateSweepResult.isskipsweep)
            {
                yield return new WaitForSeconds(0.1f);
            }
            if (!mItemObjList.ContainsKey(i))
            {
                continue;
            }
            foreach (var itr in mItemObjList[i])
            {
                itr.SetActive(true);
                if (!WidgetStateSweepResult.isskipsweep)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
    }
}
