/*
 * Sets up one row of the boss dream scroll list, which is either a difficulty title or a group of
 * up to three stage entries. InitItem shows the label object for title types and the item object
 * for Item. For title types it then writes the C, B, A or S title text and returns; for Item it
 * fills the three item slots from the stage list. Each filled slot gets a YseraDreamItem set up
 * with its stage and a click handler that passes that item to StateBossDream.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class Yserascrollview: MonoBehaviour
{
    /// <summary>
    /// Item selects a stage row; each Title value selects the difficulty letter shown on a heading
    /// row.
    /// </summary>
    public enum BossDreamType
    {
        Item,
        TitleC,
        TitleB,
        TitleA,
        TitleS
    }

    public yseraitemlist ui;

    public int Line;

    public List<StoryStage> list;

    public void InitItem(BossDreamType type, List<StoryStage> list = null, int line = 0)
    {
        this.ui = base.gameObject.GetComponent<yseraitemlist>();
        this.ui.pgo_yseradifflabel.SetActive(type != BossDreamType.Item);
        this.ui.pgo_yseraitem.SetActive(type == BossDreamType.Item);
        // Line and list are stored as given for every type, including title rows.
        this.Line = line;
        this.list = list;
        // Title cases return after setting the label, so only Item reaches the slot filling.
        switch (type)
        {
            case BossDreamType.TitleC:
                {
                    this.ui.pgo_yseradifflabel.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "C");
                    return;
                }
            case BossDreamType.TitleB:
                {
                    this.ui.pgo_yseradifflabel.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "B");
                    return;
                }
            case BossDreamType.TitleA:
                {
                    this.ui.pgo_yseradifflabel.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "A");
                    return;
                }
            case BossDreamType.TitleS:
                {
                    this.ui.pgo_yseradifflabel.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "S");
                    return;
                }
            case BossDreamType.Item:
                break;
            // Values outside the enum return with only the visibility and fields set.
            default:
                return;
        }
        // A null list leaves the slots as they were. A non-null list hides all three first, so a
        // list of two shows only slots 1 and 2, and entries past the third are not shown.
        if (list != null)
        {
            this.ui.widget_yesraitem_1.gameObject.SetActive(false);
            this.ui.widget_yesraitem_2.gameObject.SetActive(false);
            this.ui.widget_yesraitem_3.gameObject.SetActive(false);
            if (list.Count > 0)
            {
                this.ui.widget_yesraitem_1.AddComponent<YseraDreamItem>().InitItem(list[0]);
                // The handler looks the item up on the slot at click time and hands it to
                // StateBossDream.
                GenericHelper.NGUIOnClickSound(this.ui.widget_yesraitem_1, delegate(GameObject go)
                {
                    StateBossDream.share.OnBtnClickYseraItem(this.ui.widget_yesraitem_1.GetComponent<YseraDreamItem>());
                }, string.Empty);
                this.ui.widget_yesraitem_1.gameObject.SetActive(true);
            }
            if (list.Count > 1)
            {
                this.ui.widget_yesraitem_2.AddComponent<YseraDreamItem>().InitItem(list[1]);
                GenericHelper.NGUIOnClickSound(this.ui.widget_yesraitem_2, delegate(GameObject go)
                {
                    StateBossDream.share.OnBtnClickYseraItem(this.ui.widget_yesraitem_2.GetComponent<YseraDreamItem>());
                }, string.Empty);
                this.ui.widget_yesraitem_2.gameObject.SetActive(true);
            }
            if (list.Count > 2)
            {
                this.ui.widget_yesraitem_3.AddComponent<YseraDreamItem>().InitItem(list[2]);
                GenericHelper.NGUIOnClickSound(this.ui.widget_yesraitem_3, delegate(GameObject go)
                {
                    StateBossDream.share.OnBtnClickYseraItem(this.ui.widget_yesraitem_3.GetComponent<YseraDreamItem>());
                }, string.Empty);
                this.ui.widget_yesraitem_3.gameObject.SetActive(true);
            }
        }
    }
}
