using Card2pb;
using UnityEngine;

/// <summary>
/// Shows the current hero before and after one more star upgrade, with each stat's change.
/// </summary>
public class StateTrainStoneInfo : SceneState
{
	private UserCardData m_ucd;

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
		// At or above the biggest star there is no next step, so the "after" side repeats the
		// current values.
		this.m_bMaxUpgrade = (this.m_ucd.upgrade >= GameInfoDatabase.gameinfoConfig.baseConfig.biggest_card_star);
		this.UpdateIcons();
		this.UpdateProps();
	}

	private void UpdateIcons()
	{
		GameObject gameObject = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon_before", false);
		StateDebug.Assert(gameObject != null, "hero_icon_before not found.");
		RewardInfo info = new RewardInfo(this.m_ucd);
		Icons.Get(gameObject).Init(info);
		bool bMaxUpgrade = this.m_bMaxUpgrade;
		if (bMaxUpgrade)
		{
			// A copy is used so that raising upgrade for the preview never touches the real hero
			// data.
			UserCardData userCardData = new UserCardData();
			userCardData.CopyFrom(this.m_ucd);
			gameObject = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon_after", false);
			StateDebug.Assert(gameObject != null, "hero_icon_after not found.");
			RewardInfo info2 = new RewardInfo(userCardData);
			Icons.Get(gameObject).Init(info2);
		}
		else
		{
			UserCardData userCardData2 = new UserCardData();
			userCardData2.CopyFrom(this.m_ucd);
			userCardData2.upgrade++;
			gameObject = GenericHelper.FindChildByName(this.mUIRoot, "hero_icon_after", false);
			StateDebug.Assert(gameObject != null, "hero_icon_after not found.");
			RewardInfo info3 = new RewardInfo(userCardData2);
			Icons.Get(gameObject).Init(info3);
		}
	}

	private void UpdateProps()
	{
		bool bMaxUpgrade = this.m_bMaxUpgrade;
		if (bMaxUpgrade)
		{
			this.SetProp(1, MLString.wuatttextlong, this.m_ucd.physical_atk, -1f);
			this.SetProp(2, MLString.faatttextlong, this.m_ucd.magic_atk, -1f);
			this.SetProp(3, MLString.hujiatextlong, this.m_ucd.physical_def, -1f);
			this.SetProp(4, MLString.fakangtextlong, this.m_ucd.magic_def, -1f);
			this.SetProp(5, MLString.lifetextlong, this.m_ucd.life, -1f);
		}
		else
		{
			// The preview adds the growth difference between this star and the next at the same
			// level to the current stats. Example: attack 500, growth 120 to 150 gives 530.
			GrewCard grewCard = new GrewCard(this.m_ucd.card_id, this.m_ucd.upgrade, this.m_ucd.level);
			GrewCard grewCard2 = new GrewCard(this.m_ucd.card_id, this.m_ucd.upgrade + 1, this.m_ucd.level);
			int num = this.m_ucd.physical_atk + grewCard2.physical_atk - grewCard.physical_atk;
			int num2 = this.m_ucd.magic_atk + grewCard2.magic_atk - grewCard.magic_atk;
			int num3 = this.m_ucd.physical_def + grewCard2.physical_def - grewCard.physical_def;
			int num4 = this.m_ucd.magic_def + grewCard2.magic_def - grewCard.magic_def;
			int num5 = this.m_ucd.life + grewCard2.life - grewCard.life;
			if (grewCard != null && grewCard2 != null)
			{
				this.SetProp(1, MLString.wuatttextlong, (float)this.m_ucd.physical_atk, (float)num);
				this.SetProp(2, MLString.faatttextlong, (float)this.m_ucd.magic_atk, (float)num2);
				this.SetProp(3, MLString.hujiatextlong, (float)this.m_ucd.physical_def, (float)num3);
				this.SetProp(4, MLString.fakangtextlong, (float)this.m_ucd.magic_def, (float)num4);
				this.SetProp(5, MLString.lifetextlong, (float)this.m_ucd.life, (float)num5);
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
	/// A negative after value shows "-", which marks a stat with no next-star preview.
	/// </summary>
	private void SetProp(int idx, string name, float before, float after)
	{
		GameObject gameObject = GenericHelper.FindChildByName(this.mUIRoot, "prop" + idx, false);
		if (gameObject != null)
		{
			UILabel component = gameObject.GetComponent<UILabel>();
			StateDebug.Assert(component != null, string.Empty);
			component.text = name;
			component = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "before", false);
			StateDebug.Assert(component != null, string.Empty);
			// "0" format rounds to a whole number for display.
			component.text = ((before >= 0f) ? before.ToString("0") : "-");
			component = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "after", false);
			StateDebug.Assert(component != null, string.Empty);
			component.text = ((after >= 0f) ? after.ToString("0") : "-");
		}
	}
}
