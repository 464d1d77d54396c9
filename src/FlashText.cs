/*
 * Builds floating stat-change labels over an object under the NGUI 2D root and animates them one
 * after another. FlashTextInfo turns a before value, an after value and a suffix rule into colored
 * text. FlashText keeps a list of these, and AddInfo merges entries that share a name. Run plays
 * each changed entry as a rising, fading label, fires animationCompleteCallback and then destroys
 * the object. FlashTextForEquip records equipment effects as before values when it is created, and
 * its Update methods, called after the equipment changes, supply the after values and any fight
 * point change.
 */
using System;
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;

public class FlashTextInfo
{
    public string message;
	public  float old_point;
	public float new_point;

	public string name;

    public Color textColor;
    public Color textColor2;

    public int type;

	public FlashTextInfo(string name, float old_point, float new_point,string sufix="")
	{
		float change_num = new_point - old_point;

		this.name = name;
		this.old_point = old_point;
		this.new_point = new_point;

		this.message = string.Empty;

		this.textColor = Color.green;
		this.textColor2 = Color.green;

        this.type = -1;

        UpdateNewPoint (new_point, sufix);
	}

	public void UpdateNewPoint(float new_point,string sufix = "")
	{
		this.new_point = new_point;
		float change_num = new_point - old_point;

        // With "%" the change is divided by 100 and rounded to one decimal, so old 0 and new 1550
        // give "name  + 15.5%".
        if (sufix == "%")
        {
            change_num = (float)Math.Round(change_num / 100f, 1);
        }

        StringBuilder change_str = new StringBuilder(5);
        change_str.Append(name);
		// The sign picks both colors: positive is green, negative is red, and zero is white with a
		// plus sign; the amount is written as an absolute value rounded to two decimals.
		if (change_num > 0)
		{
			textColor2 = new Color(50f/255f, 1f, 50f/255f);
			textColor = new Color(0, 1f, 0);
			change_str.Append("  + ");
		}
		else if (change_num < 0)
		{
			textColor2 = new Color(1f, 50f/255f, 50f/255f);
			textColor = new Color(1f, 0, 0);
			change_str.Append("  - ");

		}
		else
		{
			textColor2 = new Color(1f, 1f, 1f);
			textColor = new Color(1f, 1f, 1f);
			change_str.Append("  + ");
		}

        change_str.Append(Mathf.Abs((float)Math.Round(change_num, 2)));

        // With "*" the name is already the full message: it is shown as is, or with every '+'
        // turned into '-' when the change is negative, and no amount is appended.
        if (sufix == "*")
        {
            if(change_num < 0)
            {
                message = name.Replace('+', '-');
            }
            else
            {
                message = name;
            }
        }
        //目標是+30 fame,就直接把message指定成目標的效果，如[ff0000]詰問＋30[-]
        //不改成x[ff0000]詰問＋30%　x[-]
        else if (sufix == "@")
        {
            message = name;
        }
        else
        {
            change_str.Append(sufix);
            message = change_str.ToString();
        }
	}

}

public class FlashText : MonoBehaviour
{
    /// <summary>
    /// Set by the first Run, so later calls start no second animation.
    /// </summary>
    private bool isStart = false;

    //var for score
	protected UserCardData uc;
	protected int old_fightpoint;

    //function point
	public System.Action animationCompleteCallback;

    protected List<FlashTextInfo> list = new List<FlashTextInfo>(2);

	public float text_play_interval = 0.35f;
    protected string strFightPoint = MLString.power_Text;

    public List<FlashTextInfo> Messages
    {
        get
        {
            return list;
        }
    }

    public static T Create<T>(Transform refObject, float offset_x = 0, float offset_y = 0) where T : FlashText
	{
		// Created under the 2D NGUI root with its own UIPanel at depth 32, and placed at the
		// reference object's world position plus the offsets.
		GameObject go = NGUITools.AddChild(StateManager.share.ngui_2d_root);
		go.name = "Flash Text Object";
		T flashText = go.AddComponent<T>();
		UIPanel panel = go.AddComponent<UIPanel>();
		panel.depth = 32;
		go.transform.position = refObject.position + new Vector3(offset_x, offset_y, 0);
		go.layer = LayerMask.NameToLayer("ngui");
		go.transform.localScale = Vector3.one;
		return flashText;
	}

    ///function for score
	//need to know origin atk/hp of card
	public void GetFightPoint(UserCardData uc)
	{
		// Must be called before the card changes, because AddFightPointInfo compares against the
		// value stored here.
		old_fightpoint = uc.FightPoint;
	}

	//display score change after card level up/advance
	public void AddFightPointInfo(UserCardData uc)
	{
		AddInfo(strFightPoint,old_fightpoint,uc.FightPoint);
	}


	public void AddInfo(FlashTextInfo info)
	{
		list.Add(info);
	}

	public FlashTextInfo AddInfo(string name, float old_point, float new_point,string sufix = "")
	{
        // A repeated name is merged by adding both points to the existing entry's totals. For
        // example, an entry at old 100, new 0 given (name, 0, 130) becomes old 100, new 130 and
        // reads +30.
        FlashTextInfo info = list.Find(x => x.name == name);
        if (info == null)
        {
            FlashTextInfo item = new FlashTextInfo(name, old_point, new_point,sufix);
            list.Add(item);
            return item;
        }
        else
        {
            info.old_point += old_point;
            info.new_point += new_point;
            info.UpdateNewPoint(info.new_point,sufix);
            return info;
        }
	}

    public void ModifyInfo(string name, float new_point,string sufix = "")
    {
        // Unlike AddInfo, this replaces only the after value and keeps the before value; a missing
        // name gets a new entry with a before value of 0.
        FlashTextInfo info = list.Find(x => x.name == name);
        if (info != null)
        {
            info.UpdateNewPoint(new_point,sufix);
        }
        else
        {
            AddInfo(new FlashTextInfo(name, 0, new_point,sufix));
        }
    }


    /// <summary>
    /// Play this text.
    /// </summary>
    public void Run()
	{
        if(isStart)
        {
            return;
        }

        isStart = true;

        if (this != null && this.gameObject != null)
        {
            StartCoroutine(PlayAnimation());
        }
	}

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Plays animation for text.
    /// </summary>
    /// <returns>The animation.</returns>
    private IEnumerator PlayAnimation()
	{
		GameObject prefab = ResManager.LoadNGUIRes("ui_FlashText");
		yield return 0;
        for (int i = 0; i < list.Count; i++)
        {
            FlashTextInfo info = list[i];
            // Entries whose values did not change get no label and no wait.
            if (info.old_point == info.new_point) continue;
            GameObject item_child = NGUITools.AddChild(gameObject, prefab);

            UILabel label = item_child.GetComponent<UILabel>();
            label.text = info.message;

            label.gradientTop = info.textColor2;
            label.gradientBottom = info.textColor;
            label.depth = 30;

            // Each label fades in over 0.3 s while scaling from zero to full size with an
            // overshoot. It then rises to local y 150 over 1.5 s after a 0.1 s delay and gets a
            // second alpha tween from 1 to 0.
            GenericHelper.AddNGUITweenAlpha(label.gameObject, 0, 1, 0.3f, 0);

            label.transform.localScale = Vector3.zero;
            label.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);

            DotweenTracker dt = DotweenTracker.Attach(label.gameObject, false);
            dt.tween = label.transform.DOLocalMoveY(150f, 1.5f).SetDelay(0.1f);

            GenericHelper.AddNGUITweenAlpha(label.gameObject, 1, 0, 0.5f, 1);

            // Labels are staggered by text_play_interval. With three changed entries, the callback
            // fires about 3 × 0.35 + 0.1 = 1.15 s after the first label, and the object lives 1.9
            // s more before destroying itself.
            yield return new WaitForSeconds(text_play_interval);
        }

        yield return new WaitForSeconds(0.1f);

        if (animationCompleteCallback != null)
        {
            animationCompleteCallback();
        }

        yield return new WaitForSeconds(1.9f);
        list.Clear();
        if (this != null && this.gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}

/// <summary>
/// 装備専用のフロートテキスト
/// </summary>
public class FlashTextForEquip : FlashText
{
	//装備情報
	EquipData currentEquipData;

	/// <summary>
	/// -1 means no slot: UpdateEquipChangeInfo then keeps the equipment given at creation instead
	/// of looking the slot up again, while 0 marks the all-slots variant.
	/// </summary>
	int equip_slot = -1;

    //static
    //装備１つ
	public static FlashTextForEquip Create(Transform refObject, UserCardData uc, int slot)
	{
		EquipData current_equip = EquipData.FindEquipped(uc, slot);
		FlashTextForEquip ftfe = Create(refObject, uc, current_equip, slot);
		return ftfe;
	}

    //装備２つ(装備交換)
	public static FlashTextForEquip Create(Transform refObject, UserCardData uc, EquipData current_equip,int slot = -1)
	{
		FlashTextForEquip ftfe = Create<FlashTextForEquip>(refObject, 0, 0);
		if (current_equip != null)
		{
			List<EquipData.EquipEffect> list = current_equip.GetEffects(GameRuntimeData.currentUserCardData, true);
			for (int i = 0; i < list.Count; i++)
			{
                // Effects whose field name starts with "s_" or "washing_" are shown only when the
                // card found by their cid is this card, using the effect's own text and the "*"
                // rule; other effects are keyed by name. The effect is the before value, and the
                // after value stays 0 until an Update call.
                if(list[i].filedname.StartsWith("s_") || list[i].filedname.StartsWith("washing_"))
                {
                    Card2pb.Card c = GameInfoDatabase.FindCard(list[i].cid);
                    if(c != null && c.id == uc.card_id)
                    {
                        string msg = list[i].EffectToString();
                        ftfe.AddInfo(new FlashTextInfo(msg, list[i].effect, 0,"*"));
                    }
                }
				else
				{
					ftfe.AddInfo(new FlashTextInfo(list[i].name, list[i].effect, 0));
				}
			}
		}
		ftfe.uc = uc;
		ftfe.equip_slot = slot;
		ftfe.old_fightpoint = uc.FightPoint;
		ftfe.currentEquipData = current_equip;
		return ftfe;
	}

    public void UpdateEquipChangeInfo()
    {
		EquipData current_equip = EquipData.FindEquipped(uc, equip_slot);
		if (equip_slot >= 0)
		{
			currentEquipData = current_equip;
		}
        if (currentEquipData != null)
        {
            List<EquipData.EquipEffect> list = currentEquipData.GetEffects(uc, true);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].filedname.StartsWith("s_") || list[i].filedname.StartsWith("washing_"))
                {
                    Card2pb.Card c = GameInfoDatabase.FindCard(list[i].cid);
                    if (c != null && c.id == uc.card_id)
                    {
                        string msg = list[i].EffectToString();

                        // Sets each current effect as the after value, so a before value of 100
                        // that is now 130 shows +30. Effects no longer present keep an after value
                        // of 0 and show their full before value as a loss.
                        ModifyInfo(msg, list[i].effect, "*");
                    }
                }
                else
                {
                    ModifyInfo(list[i].name, list[i].effect);
                }
            }
        }
        if(uc.FightPoint != old_fightpoint)
        {
            AddInfo(strFightPoint, old_fightpoint, uc.FightPoint);
        }
    }

	public static FlashTextForEquip CreateForAllEquips(Transform refObject, UserCardData uc)
	{
		FlashTextForEquip ftfe = Create<FlashTextForEquip>(refObject, 0, 0);
		// Covers slots 1 to 6. Effects with the same name or text from different slots are summed
		// into one entry, and "s_" and "washing_" effects are not filtered by card here.
		for (int i =  1; i <= 6; i++ )
		{
			EquipData current_equip = EquipData.FindEquipped(uc, i);
			if (current_equip == null) continue;
			
			List<EquipData.EquipEffect> list = current_equip.GetEffects(uc, true);
			for (int j = 0; j < list.Count; j++)
			{
                if (list[j].filedname.StartsWith("s_") || list[j].filedname.StartsWith("washing_"))
                {
                    string msg = list[j].EffectToString();
                    ftfe.AddInfo(msg, list[j].effect, 0,"*");
                }
				else
				{
					ftfe.AddInfo(list[j].name, list[j].effect, 0);
				}
			}
		}
		ftfe.uc = uc;
		ftfe.equip_slot = 0;
		ftfe.old_fightpoint = uc.FightPoint;
		ftfe.currentEquipData = null;
		return ftfe;
	}

	public void UpdateAllEquipChangeInfo()
	{
		for (int i = 1; i <= 6; i++)
		{
			EquipData current_equip = EquipData.FindEquipped(uc, i);
			if (current_equip == null) continue;

			List<EquipData.EquipEffect> list = current_equip.GetEffects(uc, true);
			for (int j = 0; j < list.Count; j++)
			{
                if (list[j].filedname.StartsWith("s_") || list[j].filedname.StartsWith("washing_"))
                {
                    string msg = list[j].EffectToString();

                    // Adds each current effect to the after value, so entries sum across slots
                    // just as they did at creation; running this more than once adds the effects
                    // again.
                    AddInfo(msg, 0, list[j].effect, "*");
                }
				else
				{
					AddInfo(list[j].name, 0, list[j].effect);
				}
			}
		}
		if (uc.FightPoint != old_fightpoint)
		{
			AddInfo(strFightPoint, old_fightpoint, uc.FightPoint);
		}
	}
}
