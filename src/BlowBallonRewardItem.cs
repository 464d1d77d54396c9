/*
 * Fills one row of the reward ranking for a rank bracket. It looks up the bracket's reward list
 * and shows up to five child slots, item0 to item4, each with an icon, an amount and a rim. It
 * also writes the rank, or the rank range, into Label_mc. The RewardInfo of each shown slot is
 * kept in slot order, so pressing a slot finds its info by the slot's name and asks the shared
 * rank state to show a tip, and releasing it hides the tip.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class BlowBallonRewardItem : MonoBehaviour
{
    private ballonrankrewarditem ui;
    private RewardInfo minfo;
    /// <summary>
    /// Holds one RewardInfo per shown slot, with entry i belonging to child item i. It is cleared
    /// on each InitItem because the scroll list reuses the same row for other brackets.
    /// </summary>
    private List<RewardInfo> infollist = new List<RewardInfo>();

    private void InitUI()
    {
        ui  = gameObject.GetComponent<ballonrankrewarditem>();   
    }

    public void InitItem(RewardArena arena, int rankindex)
    {
        InitUI();
        List<RandRewardDetail> rewardlist = GameInfoDatabase.FindReward(arena.reward_id);

        var item0 = GenericHelper.FindChildByName(gameObject,"item0", true);
        var item1 = GenericHelper.FindChildByName(gameObject,"item1", true);
        var item2 = GenericHelper.FindChildByName(gameObject,"item2", true);
        var item3 = GenericHelper.FindChildByName(gameObject,"item3", true);
        var item4 = GenericHelper.FindChildByName(gameObject,"item4", true);
        infollist.Clear();
        var itemlist = new List<GameObject>();
        itemlist.Add(item0);
        itemlist.Add(item1);
        itemlist.Add(item2);
        itemlist.Add(item3);
        itemlist.Add(item4);

        // Every slot starts hidden, so a reused row that now has fewer rewards shows no leftover
        // slots from its previous fill.
        foreach (var i in itemlist)
        {
            i.SetActive(false);
        }

        if(rewardlist !=null)
        {
            int index = 0;

            foreach (var reward in rewardlist)
            {
                //得到item脚本
                UITexture image_texture = GenericHelper.FindChildWidgetByName<UITexture>(itemlist[index],"Texture_image",true);
                UISprite image_sprite = GenericHelper.FindChildWidgetByName<UISprite>(itemlist[index],"sprite_image",true);
                RewardInfo info = new RewardInfo(reward);
                // The reward image is either a loaded texture or an atlas sprite, and the widget
                // not used is hidden.
                if(info.ImageIsTexture)
                {
                    image_texture.mainTexture = ResManager.LoadTexture(info.ImageName);
                    image_texture.gameObject.SetActive(true);
                    image_sprite.gameObject.SetActive(false);
                }
                else
                {
                    image_sprite.spriteName = info.ImageName;
                    image_sprite.gameObject.SetActive(true);
                    image_texture.gameObject.SetActive(false);
                }
                UILabel num_label = GenericHelper.FindChildWidgetByName<UILabel>(itemlist[index],"amount",true);

                infollist.Add(info);
                num_label.text = info.ObjectNum.ToString();
                num_label.gameObject.SetActive(true);
                itemlist[index].GetComponent<UISprite>().spriteName = info.RimName;
                itemlist[index].SetActive(true);

                // Both press and release call Ontips, which shows the tip on press and hides it on
                // release.
                UIEventListener.Get(itemlist[index]).onPress = Ontips;
                index +=1;
            }

        }

        UILabel label_mc = GenericHelper.FindChildWidgetByName<UILabel>(gameObject,"Label_mc",true);
        label_mc.gameObject.SetActive(true);
        ui.texture_ranknum.gameObject.SetActive(false);
        // A bracket covering only this rank, such as min 3 and max 3 with rankindex 3, gets the
        // single-rank text. Otherwise, for example min 4 and max 10, the range text is formatted
        // with both bounds.
        if(arena.max_rank == rankindex && rankindex == arena.min_rank)
        {
       
            label_mc.text = string.Format(MLString.ranktext, rankindex.ToString());
        }
        else
        {
            string rewardText =  string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
            label_mc.text = rewardText;
        }
    }

    /// <summary>
    /// Maps the pressed slot's name to its position in infollist. A name that matches no slot
    /// leaves minfo as it was, and the release still hides the tip.
    /// </summary>
    private void Ontips(GameObject go,bool ispressed)
    {
        if (go.name.Equals("item0"))
        {
            minfo = infollist[0];
        }
        else if(go.name.Equals("item1"))
        {
            minfo = infollist[1];
        }
        else if(go.name.Equals("item2"))
        {
            minfo = infollist[2];
        }
        else if(go.name.Equals("item3"))
        {
            minfo = infollist[3];
        }
        else if(go.name.Equals("item4"))
        {
            minfo = infollist[4];
        }
        if (ispressed)
        {
            StateBlowBallonRank.share.ShowTip(minfo);
        }else
        {
            StateBlowBallonRank.share.HideTip();
        }
    }
}
