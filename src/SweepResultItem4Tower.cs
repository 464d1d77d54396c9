/*
 * Builds and reveals one row of a tower sweep result list: a title with the level index, a
 * background, and one or more bars of up to six reward icons each. Init has to run before Unity
 * calls Start, because InitUI reads the reward info, the template bar and the bar count that Init
 * stores. InitUI clones the template bar for each extra row, fills one slot per reward detail,
 * records the slots per bar and hides everything. The owner then reveals the row with
 * ShowResultImmediately or the PlayAnimation coroutine, and a tap on the row sets the shared skip
 * flag that PlayAnimation checks between steps.
 */
using Card2pb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SweepResultItem4Tower : MonoBehaviour
{
	private WidgetStateSweepResult4Tower.RewardInfo mRewardInfo;

	private GameObject mObj_ItemBg;

	private GameObject mObj_Title;

	private GameObject mObj_TextInfo;

	private GameObject mObj_Icon;

	public const string IconPrefix = "Obj_Icon_";

	public const int mNormalHeight = 160;

	/// <summary>
	/// Total row height, computed in Init as 160 plus one bar height for every bar beyond the
	/// first; three bars of height 100 give 360.
	/// </summary>
	private int mHeight;

	/// <summary>
	/// Number of icon bars, never below 1, even when there are no rewards.
	/// </summary>
	private int mItemObjCount;

	private const int mItemBarMaxCount = 6;

	private int mItemBarHeight;

	/// <summary>
	/// Maps a bar index to the reward slots placed on that bar. Bars without rewards get no key,
	/// which is why both reveal methods check ContainsKey.
	/// </summary>
	private Dictionary<int, List<GameObject>> mItemObjList = new Dictionary<int, List<GameObject>>();

	/// <summary>
	/// Index 0 is the template bar found in Init, and the clones that InitUI adds follow it in
	/// top-to-bottom order.
	/// </summary>
	private List<GameObject> mItemBarObjList = new List<GameObject>();

	/// <summary>
	/// When true, every filled reward slot shows the double mark with the text UP.
	/// </summary>
	private bool isHuodongDouble;

	public WidgetStateSweepResult4Tower.RewardInfo RewardInfoValue
	{
		get
		{
			return this.mRewardInfo;
		}
	}

	public int Height
	{
		get
		{
			return this.mHeight;
		}
		set
		{
			this.mHeight = value;
		}
	}

	private void Start()
	{
		this.InitUI();
	}

	public void Init(WidgetStateSweepResult4Tower.RewardInfo rewardInfo, bool ishuodongdouble = false)
	{
		this.isHuodongDouble = ishuodongdouble;
		this.mRewardInfo = rewardInfo;
		int count = rewardInfo.detaillist.Count;
		// Ceiling division into bars of six: 13 details give (13 + 5) / 6 = 3 bars and 6 give 1.
		// Zero gives 0, which the next line raises to 1 so an empty row still has a bar for the
		// no-reward label.
		this.mItemObjCount = (count + mItemBarMaxCount - 1) / mItemBarMaxCount;
		this.mItemObjCount = Mathf.Max(this.mItemObjCount, 1);
		this.mObj_Icon = GenericHelper.FindChildByName(base.gameObject, "Obj_Icon", false);
		// The template bar becomes index 0 of the bar list, and InitUI appends its clones after
		// it.
		this.mItemBarObjList.Add(this.mObj_Icon);
		this.mItemBarHeight = GenericHelper.FindChildWidgetByName<UISprite>(this.mObj_Icon, "Sprite_IconBg", false).height;
		this.Height = 160 + this.mItemBarHeight * (this.mItemObjCount - 1);
	}

	private void OnBtnClickItem(GameObject go)
	{
		// Only sets the shared skip flag. PlayAnimation reads the flag before every wait, so a tap
		// during the animation makes the remaining steps run without delays.
		WidgetStateSweepResult.isskipsweep = true;
	}

	private void InitUI()
	{
		if (base.gameObject == null)
		{
			return;
		}
		this.mObj_Title = GenericHelper.FindChildByName(base.gameObject, "Obj_Title", false);
		this.mObj_TextInfo = GenericHelper.FindChildByName(base.gameObject, "Obj_TextInfo", false);
		this.mObj_TextInfo.SetActive(false);
		GenericHelper.FindChildWidgetByName<UILabel>(this.mObj_Title, "Label_Title", false).text = string.Format(MLString.towerNextLevel, this.mRewardInfo.mIndex);
		GameObject bar = null;
		GenericHelper.NGUIOnClick(base.gameObject, new UIEventListener.VoidDelegate(this.OnBtnClickItem));
		this.mObj_ItemBg = GenericHelper.FindChildByName(base.gameObject, "Sprite_ItemBg", false);
		UISprite bgSprite = this.mObj_ItemBg.GetComponent<UISprite>();
		// The background grows by one bar height per extra bar and its centre moves down by half
		// that amount, so the added height extends toward the cloned bars below. With two extra
		// bars of height 100 it grows by 200 and moves down by 100.
		int extraHeight = this.mItemBarHeight * (this.mItemObjCount - 1);
		bgSprite.height += extraHeight;
		Vector3 localPosition = bgSprite.transform.localPosition;
		localPosition.y -= extraHeight / 2;
		bgSprite.transform.localPosition = localPosition;
		// Hides all six slots on the template before any cloning, so every clone starts with empty
		// slots and only the slots that receive a reward are shown later.
		for (int i = 1; i < 7; i++)
		{
			GenericHelper.FindChildByName(this.mObj_Icon, IconPrefix + i, false).SetActive(false);
		}
		List<Card2pb.RandRewardDetail> detaillist = this.mRewardInfo.detaillist;
		int count = detaillist.Count;
		// The no-reward label stays visible only when the list is empty. Cloning happens after
		// this point, so the clones inherit the hidden label as well.
		if (count > 0)
		{
			GenericHelper.FindChildByName(this.mObj_Icon, "Label_NoReward", false).SetActive(false);
		}
		float barY = this.mObj_Icon.transform.localPosition.y;
		// Each extra bar is a copy of the template, placed one bar height below the previous bar
		// and kept inactive until the reveal.
		for (int j = 1; j < this.mItemObjCount; j++)
		{
			bar = NGUITools.AddChild(base.gameObject, this.mObj_Icon);
			barY -= this.mItemBarHeight;
			bar.SetActive(false);
			bar.transform.localPosition = new Vector3(0f, barY, 0f);
			this.mItemBarObjList.Add(bar);
		}
		for (int k = 0; k < count; k++)
		{
			Card2pb.RandRewardDetail detail = detaillist[k];
			// Detail k goes to bar k / 6 and to slot (k mod 6) + 1, so k = 7 lands on bar 1 in
			// Obj_Icon_2.
			int barIndex = k / mItemBarMaxCount;
			GameObject parent = this.mItemBarObjList[barIndex];
			GameObject slot = null;
			slot = GenericHelper.FindChildByName(parent, IconPrefix + (k - barIndex * mItemBarMaxCount + 1), true);
			GameObject iconObject = GenericHelper.FindChildByName(slot, "icon", true);
			Icons icons = Icons.Get(iconObject);
			RewardInfo iconInfo = new RewardInfo(detail);
			icons.Init(iconInfo);
			GameObject doubleMark = GenericHelper.FindChildByName(slot, "Sprite_double", true);
			UILabel doubleLabel = GenericHelper.FindChildWidgetByName<UILabel>(doubleMark, "Label_double", true);
			doubleMark.SetActive(false);
			if (this.isHuodongDouble)
			{
				doubleMark.SetActive(true);
				doubleLabel.text = "UP";
			}
			GameObject flagObject = GenericHelper.FindChildByName(slot, "Flag", true);
			// A count below 2 shows no number on the icon.
			if (detail.object_num < 2)
			{
				icons.TipText = string.Empty;
			}
			else
			{
				icons.TipText = detail.object_num.ToString();
			}
			flagObject.SetActive(this.IsShowFlag(detail));
			// Slots are recorded per bar so the reveal methods can show each bar first and then
			// its slots.
			if (!this.mItemObjList.ContainsKey(barIndex))
			{
				this.mItemObjList.Add(barIndex, new List<GameObject>());
			}
			this.mItemObjList[barIndex].Add(slot);
		}
		// Everything ends hidden, and nothing appears until ShowResultImmediately or PlayAnimation
		// runs.
		this.mObj_ItemBg.SetActive(false);
		this.mObj_Title.SetActive(false);
		this.mObj_TextInfo.SetActive(false);
		this.mObj_Icon.SetActive(false);
	}

	/// <summary>
	/// Decides whether a reward slot shows its flag. For detail type 17 the reward is looked up as
	/// an equip, and the flag shows when any card in the user's storyline lineup has the same
	/// attack type. For type 16 it is looked up as a rune, and the flag shows when the rune matches
	/// one of the first four colour-grow entries of a lineup card whose matching rune slot is still
	/// 0. Every other type, and null, gives false. The type 16 check indexes entries 0 to 3, so
	/// each non-null config array must hold at least four.
	/// </summary>
	public bool IsShowFlag(Card2pb.RandRewardDetail detail)
	{
		if (detail != null)
		{
			if (detail.type == 17)
			{
				using (List<Card2pb.Lineup>.Enumerator enumerator = GameRuntimeData.userinfo.storyline.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						UserCardData userCardData = GameRuntimeData.FindUserCard(enumerator.Current.id);
						Card2pb.Equip equip = GameInfoDatabase.FindEquip(detail.object_id);
						if (userCardData.Card.attack_type == equip.attack_type)
						{
							return true;
						}
					}
					return false;
				}
			}
			if (detail.type == 16)
			{
				foreach (Card2pb.Lineup lineup in GameRuntimeData.userinfo.storyline)
				{
					UserCardData userCardData = GameRuntimeData.FindUserCard(lineup.id);
					Card2pb.Rune rune = GameInfoDatabase.FindRune(detail.object_id);
					Card2pb.CardColorGrowConfig[] colorGrowConfigs = GameInfoDatabase.FindCardColorGrowArray(userCardData.card_id, userCardData.color);
					if (colorGrowConfigs != null)
					{
						Card2pb.CardColorGrowConfig cardColorGrowConfig = colorGrowConfigs[0];
						if (cardColorGrowConfig.item_id == rune.id && userCardData.rune_1 == 0)
						{
							return true;
						}
						cardColorGrowConfig = colorGrowConfigs[1];
						if (cardColorGrowConfig.item_id == rune.id && userCardData.rune_2 == 0)
						{
							return true;
						}
						cardColorGrowConfig = colorGrowConfigs[2];
						if (cardColorGrowConfig.item_id == rune.id && userCardData.rune_3 == 0)
						{
							return true;
						}
						cardColorGrowConfig = colorGrowConfigs[3];
						if (cardColorGrowConfig.item_id == rune.id && userCardData.rune_4 == 0)
						{
							return true;
						}
					}
				}
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Produces the same end state as PlayAnimation, without any waits.
	/// </summary>
	public void ShowResultImmediately()
	{
		this.mObj_Title.SetActive(true);
		this.mObj_ItemBg.SetActive(true);
		this.mObj_TextInfo.SetActive(false);
		for (int i = 0; i < this.mItemBarObjList.Count; i++)
		{
			this.mItemBarObjList[i].SetActive(true);
			if (this.mItemObjList.ContainsKey(i))
			{
				foreach (GameObject itemObject in this.mItemObjList[i])
				{
					itemObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Reveals the row step by step: first the title and background, then each bar followed by its
	/// slots, with 0.1 s between items. The skip flag is read before each wait, so once it is set
	/// the rest runs at once, apart from at most one end-of-frame yield before the bars.
	/// </summary>
	public IEnumerator PlayAnimation()
	{
		if (!WidgetStateSweepResult.isskipsweep)
		{
			yield return new WaitForSeconds(0.15f);
		}
		this.mObj_Title.SetActive(true);
		this.mObj_ItemBg.SetActive(true);
		if (!WidgetStateSweepResult.isskipsweep)
		{
			yield return new WaitForSeconds(0.15f);
		}
		this.mObj_TextInfo.SetActive(false);
		if (!WidgetStateSweepResult.isskipsweep)
		{
			yield return new WaitForSeconds(0.2f);
		}
		else
		{
			yield return new WaitForEndOfFrame();
		}
		for (int i = 0; i < this.mItemBarObjList.Count; i++)
		{
			this.mItemBarObjList[i].SetActive(true);
			if (!WidgetStateSweepResult.isskipsweep)
			{
				yield return new WaitForSeconds(0.1f);
			}
			if (this.mItemObjList.ContainsKey(i))
			{
				foreach (GameObject itr in this.mItemObjList[i])
				{
					itr.SetActive(true);
					if (!WidgetStateSweepResult.isskipsweep)
					{
						yield return new WaitForSeconds(0.1f);
					}
				}
			}
		}
		yield break;
	}
}
