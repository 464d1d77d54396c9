/*
 * Fills one row of a reward list, either from a lucky-wheel rank reward (InitData) or from a score
 * threshold (InitMarkRewardItem). Both convert the reward to a list of details and set the row
 * label. The first detail fills the template child "reward_0", and each further detail gets a
 * clone of it under "GameObject", spaced 101 units apart horizontally. Every icon press goes to
 * HuodongItemTurntable.share.OnImageTips, so that shared instance must exist when rows are built.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankRewardItem : MonoBehaviour
{
	public GameObject uiroot;

	public void InitData(Card2pb.LuckyWheelRankReward rewarddata)
	{
		if(rewarddata == null)
			return;

		List<Card2pb.RandRewardDetail> listdetail = new List<Card2pb.RandRewardDetail>();	 
   	 	// The empty list made above is replaced by the converted list.
   	 	listdetail = RewardUtils.Convert(rewarddata.reward);
		
		UILabel label_desc = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label", true);
		label_desc.text = TStateChatNotice.onNoticeChange(rewarddata.desc);
	             
        GameObject rewardobj = GenericHelper.FindChildByName(uiroot, "GameObject", true);
        GameObject item0 = GenericHelper.FindChildByName(uiroot, "reward_0", true);
        
        // An empty reward list leaves the template item uninitialised and creates no clones.
        if(listdetail.Count > 0)
		{
			InitItem(item0,listdetail[0]);
		}

        if(listdetail.Count > 1)
        {
            Vector3 position = item0.transform.localPosition;
            for (int i = 1; i < listdetail.Count; i++)
            {
                // Clones copy the template after it was filled with the first reward, and InitItem
                // then overwrites each clone's data.
                GameObject goItem = NGUITools.AddChild(rewardobj, item0);
                goItem.transform.localScale = new Vector3(item0.transform.localScale.x, item0.transform.localScale.y, item0.transform.localScale.z);
                // Example: with the template at x = 10, the second and third items land at x = 111
                // and x = 212.
                goItem.transform.localPosition = new Vector3(position.x + 101 * i, position.y, position.z);

				InitItem(goItem,listdetail[i]);
            }
         }
	}

    public void InitMarkRewardItem(Card2pb.ScoreInfo info)
    {
        if (info == null)
            return;

        List<Card2pb.RandRewardDetail> listdetail = new List<Card2pb.RandRewardDetail>();
        listdetail = RewardUtils.Convert(info.reward);

        UILabel label_desc = GenericHelper.FindChildWidgetByName<UILabel>(uiroot, "Label", true);
        label_desc.text = System.String.Format(MLString.TextJiFenDaDaoJiangli, info.score);

        GameObject rewardobj = GenericHelper.FindChildByName(uiroot, "GameObject", true);
        GameObject item0 = GenericHelper.FindChildByName(uiroot, "reward_0", true);

        if (listdetail.Count > 0)
        {
            InitItem(item0, listdetail[0]);
        }

        if (listdetail.Count > 1)
        {
            Vector3 position = item0.transform.localPosition;
            for (int i = 1; i < listdetail.Count; i++)
            {
                GameObject goItem = NGUITools.AddChild(rewardobj, item0);
                goItem.transform.localScale = new Vector3(item0.transform.localScale.x, item0.transform.localScale.y, item0.transform.localScale.z);
                goItem.transform.localPosition = new Vector3(position.x + 101 * i, position.y, position.z);

                InitItem(goItem, listdetail[i]);
            }
        }
    }

	void InitItem(GameObject go,Card2pb.RandRewardDetail detail)
	{
        // The detail is stored on the item's DayRewardInfo so it is kept on the item object.
        DayRewardInfo dayRewardInfo = DayRewardInfo.GetUnionItem(go);
        dayRewardInfo.detail = detail;
        
        RewardInfo rewardInfo = new RewardInfo(detail);
        GameObject iconNode = GenericHelper.FindChildByName(go, "icon", false);
        Icons icon = Icons.Get(iconNode);
        icon.Init(rewardInfo);
        icon.ShowObjectNum(null);
		// Enabling the collider lets the icon receive the press used to show the tip.
		icon.EnableCollider();
        UIEventListener.Get(iconNode).onPress = HuodongItemTurntable.share.OnImageTips;

	}
}
