/*
 * Shows a star upgrade preview for the current card in the stone_info panel: the card icon before
 * and after one more upgrade, and five stats with current and next values. UpdateUI rereads
 * GameRuntimeData.currentUserCardData on every call and checks whether the card is already at the
 * configured star limit. It then refreshes the icons and stats. At the limit, the after icon
 * repeats the current card and every after value shows a dash.
 */
using Card2pb;
using UnityEngine;

public class StateTrainStoneInfo : SceneState
{
	private UserCardData m_ucd;

	/// <summary>
	/// True once upgrade reaches baseConfig.biggest_card_star; chooses between preview and dash
	/// display.
	/// </summary>
	private bool m_bMaxUpgrade;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void OnEnter()
	{
		this.AttachUI();
		this.UpdateUI();
	}

	public override void OnLeave()
	{
	}

	public override void OnUpdate()
	{
	}

	private void AttachUI()
	{
		this.mUIRoot = GenericHelper.FindChildByName(this.mUiParent, "stone_info", false);
		StateDebug.Assert(this.mUIRoot != null, "stone_info not found!");
	}

	public void UpdateUI()
	{
		this.m_ucd = GameRuntimeData.currentUserCardData;
		this.m_bMaxUpgrade = (this.m_ucd.upgrade >= GameInfoDatabase.gameinfoConfig.baseConfig.biggest_card_star);
		this.UpdateIcons();
		this.UpdateProps();
	}

	private void UpdateIcons()
	{
		GameObject iconObject = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon_before", false);
		StateDebug.Assert(iconObject != null, "hero_icon_before not found.");
		RewardInfo beforeInfo = new RewardInfo(this.m_ucd);
		Icons.Get(iconObject).Init(beforeInfo);
		if (this.m_bMaxUpgrade)
		{
			UserCardData preview = new UserCardData();
			preview.CopyFrom(this.m_ucd);
			iconObject = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon_after", false);
			StateDebug.Assert(iconObject != null, "hero_icon_after not found.");
			RewardInfo afterInfo = new RewardInfo(preview);
			Icons.Get(iconObject).Init(afterInfo);
		}
		else
		{
			// A copy with upgrade raised by one is used, so the card data itself is left
			// untouched.
			UserCardData preview = new UserCardData();
			preview.CopyFrom(this.m_ucd);
			preview.upgrade++;
			iconObject = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon_after", false);
			StateDebug.Assert(iconObject != null, "hero_icon_after not found.");
			RewardInfo afterInfo = new RewardInfo(preview);
			Icons.Get(iconObject).Init(afterInfo);
		}
	}

	private void UpdateProps()
	{
		if (this.m_bMaxUpgrade)
		{
			// -1 makes SetProp show a dash in the after column.
			this.SetProp(1, MLString.wuatttextlong, this.m_ucd.physical_atk, -1f);
			this.SetProp(2, MLString.faatttextlong, this.m_ucd.magic_atk, -1f);
			this.SetProp(3, MLString.hujiatextlong, this.m_ucd.physical_def, -1f);
			this.SetProp(4, MLString.fakangtextlong, this.m_ucd.magic_def, -1f);
			this.SetProp(5, MLString.lifetextlong, this.m_ucd.life, -1f);
		}
		else
		{
			// Each stat is projected by adding the growth difference between the next and current
			// upgrade at the same level. Example: physical_atk 500 with growth 120 and next 150
			// becomes 530.
			GrewCard growth = new GrewCard(this.m_ucd.card_id, this.m_ucd.upgrade, this.m_ucd.level);
			GrewCard nextGrowth = new GrewCard(this.m_ucd.card_id, this.m_ucd.upgrade + 1, this.m_ucd.level);
			int afterPhysicalAtk = this.m_ucd.physical_atk + nextGrowth.physical_atk - growth.physical_atk;
			int afterMagicAtk = this.m_ucd.magic_atk + nextGrowth.magic_atk - growth.magic_atk;
			int afterPhysicalDef = this.m_ucd.physical_def + nextGrowth.physical_def - growth.physical_def;
			int afterMagicDef = this.m_ucd.magic_def + nextGrowth.magic_def - growth.magic_def;
			int afterLife = this.m_ucd.life + nextGrowth.life - growth.life;
			if (growth != null && nextGrowth != null)
			{
				this.SetProp(1, MLString.wuatttextlong, (float)this.m_ucd.physical_atk, (float)afterPhysicalAtk);
				this.SetProp(2, MLString.faatttextlong, (float)this.m_ucd.magic_atk, (float)afterMagicAtk);
				this.SetProp(3, MLString.hujiatextlong, (float)this.m_ucd.physical_def, (float)afterPhysicalDef);
				this.SetProp(4, MLString.fakangtextlong, (float)this.m_ucd.magic_def, (float)afterMagicDef);
				this.SetProp(5, MLString.lifetextlong, (float)this.m_ucd.life, (float)afterLife);
			}
			else
			{
				this.SetProp(1, MLString.wuatttextlong, this.m_ucd.physical_atk, -1f);
				this.SetProp(2, MLString.faatttextlong, this.m_ucd.magic_atk, -1f);
				this.SetProp(3, MLString.hujiatextlong, this.m_ucd.physical_def, -1f);
				this.SetProp(4, MLString.fakangtextlong, this.m_ucd.magic_def, -1f);
				this.SetProp(5, MLString.lifetextlong, this.m_ucd.life, -1f);
			}
		}
	}

	/// <summary>
	/// Writes the stat name on the propN label and fills its before and after child labels. A
	/// negative value prints a dash; any other is rounded to a whole number by the 0 format. A
	/// missing propN object is skipped.
	/// </summary>
	private void SetProp(int idx, string name, float before, float after)
	{
		GameObject propObject = GenericHelper.FindChildByName(this.mUIRoot, "prop" + idx, false);
		if (propObject != null)
		{
			UILabel label = propObject.GetComponent<UILabel>();
			StateDebug.Assert(label != null, string.Empty);
			label.text = name;
			label = GenericHelper.FindChildWidgetByName<UILabel>(propObject, "before", false);
			StateDebug.Assert(label != null, string.Empty);
			label.text = ((before >= 0f) ? before.ToString("0") : "-");
			label = GenericHelper.FindChildWidgetByName<UILabel>(propObject, "after", false);
			StateDebug.Assert(label != null, string.Empty);
			label.text = ((after >= 0f) ? after.ToString("0") : "-");
		}
	}
}
