/*
 * Drives the star-upgrade panel for GameRuntimeData.currentUserCardData. It shows current and
 * next-star stats and icons, scrap progress and the upgrade button state. UpdateUI refreshes m_ucd
 * and m_bMaxUpgrade, which the other update and click methods then read, so it must run before
 * them. OnBtnUpgradeStar checks max star, then scraps plus crystal, then gold, and shows a confirm
 * dialog. On confirm it stores the old data, creates a flash text and sends a star-upgrade
 * request. OnUpgradeStar plays TStateUpgradeCardStar under a mask, and when that finishes it
 * refreshes the panel and runs the flash text. The stone-source button opens a StateStoneSource
 * child.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class StateHeroUpgrade : SceneState
{
	protected static StateHeroUpgrade mShare = null;

	protected StateStoneSource mStateStoneSource;

	protected upgrade_box ui = null;

	private UserCardData m_ucd;
	/// <summary>
	/// True once the card's upgrade reaches or passes the configured biggest_card_star; for
	/// example, 5 against a limit of 5 gives true.
	/// </summary>
	private bool m_bMaxUpgrade;

	/// <summary>
	/// Created when an upgrade is confirmed, updated and run after the upgrade animation, and
	/// destroyed in OnLeave.
	/// </summary>
	FlashTextForHero flashTextUpgrade = null;

	public StateHeroUpgrade()
	{
	}
	
	public void Init()
	{
		// A tween of duration 0 places the root at StateHero.PositionRight at once.
		TweenPosition.Begin(mUIRoot, 0, StateHero.PositionRight);
	}
	
	public override void OnUpdate()
	{
	}
	
	public void Hide()
	{
		if (mUIRoot != null)
		{
			mUIRoot.SetActive(false);
		}
	}
	public void Show()
	{
		if (mUIRoot != null)
		{
			mUIRoot.SetActive(true);
		}
	}
	
	public override void OnLeave ()
	{
		base.OnLeave();
		mCurrent = null;
		ui = null;
		if(flashTextUpgrade != null)
		{
			flashTextUpgrade.DestroyMe();
		}
	}
	
	public void UpdateUI()
	{
		m_ucd = GameRuntimeData.currentUserCardData;
		m_bMaxUpgrade = (m_ucd.upgrade >= GameInfoDatabase.gameinfoConfig.baseConfig.biggest_card_star);
		// All three helpers read the m_ucd and m_bMaxUpgrade values set just above.
		UpdateHeroProps();
		UpdateHeroIcon();
		UpdateStone();
		
		// The stone-source child is refreshed only while it is the active child.
		if (current != null && current == mStateStoneSource)
		{
			mStateStoneSource.UpdateUI();
		}
		
	}
	
	void UpdateHeroIcon()
	{
		m_ucd = GameRuntimeData.currentUserCardData;
		GameObject go = null;

		// 升级前
		go = GenericHelper.FindChildByName(mUIRoot, "hero_icon_before", false);
		StateDebug.Assert(go != null, "hero_icon_before not found.");
		RewardInfo reward = new RewardInfo(m_ucd);
		Icons.Get(go).Init(reward);
		
		// 升级后
		go = GenericHelper.FindChildByName(mUIRoot, "hero_icon_after", true);
		StateDebug.Assert(go != null, "hero_icon_after not found.");
		GameObject goMax = GenericHelper.FindChildByName(mUIRoot, "mltext_upgrade_max", true);
		StateDebug.Assert(goMax != null, "label_upgrade_max not found !");
		GameObject goArrow = GenericHelper.FindChildByName(mUIRoot, "sprite_arrow", true);
		StateDebug.Assert(goArrow != null, "sprite_arrow not found !");

		// 新技能
		int curTalentSkillId = 0;
		int[] talentSkills = m_ucd.talents;
		// Clamps the awaken level into the talent array; for example, level 3 with 5 talents gives
		// index 2, and the next index is 3. At the last index, the next index equals the current
		// one.
		int curTalentSkillIdx = Mathf.Clamp (m_ucd.awaken_skill_level-1, 0, talentSkills.Length-1);
		curTalentSkillId = talentSkills[curTalentSkillIdx];
		
		int newTalentSkillIdx = Mathf.Min(curTalentSkillIdx+1, talentSkills.Length-1);
		int newTalentSkillId = 0;
		newTalentSkillId = talentSkills[newTalentSkillIdx];
		
		// At max star, the after icon and the arrow are hidden and only the max label is shown.
		if (m_bMaxUpgrade)
		{
			goMax.SetActive(true);
			go.SetActive(false);
			goArrow.SetActive(false);
			goMax.SetActive(true);
		}
		else
		{
			// Builds a copy with upgrade raised by one, so the after icon shows the next star
			// without changing the real card data.
			UserCardData newUcd = new UserCardData();
			newUcd.CopyFrom(m_ucd);
			newUcd.upgrade += 1;
			RewardInfo rewardAfter = new RewardInfo(newUcd);
			Icons.Get(go).Init(rewardAfter);
			goArrow.SetActive(true);
			go.SetActive(true);
			goMax.SetActive(false);
		}
	}
	
	void UpdateHeroProps()
	{
		if (m_bMaxUpgrade)
		{
			// An after value of -1 is shown as "-" by SetProp.
			SetProp(1, MLString.wuatttextlong, m_ucd.physical_atk,  -1);
			SetProp(2, MLString.faatttextlong, m_ucd.magic_atk, -1);
			SetProp(3, MLString.hujiatextlong, m_ucd.physical_def,  -1);
			SetProp(4, MLString.fakangtextlong, m_ucd.magic_def,  -1);
			SetProp(5, MLString.lifetextlong, m_ucd.life, -1);
		}
		else
		{
			// Grown stats are computed at level-1 for the current and next star, and only their
			// difference is added. For example, physical_atk 500, cur 200 and nxt 260 give an
			// after value of 560.
			GrewCard cur = new GrewCard(m_ucd.card_id, m_ucd.upgrade, m_ucd.level-1);
			GrewCard nxt = new GrewCard(m_ucd.card_id, m_ucd.upgrade+1, m_ucd.level-1);
			
			int phyAtkAdded = m_ucd.physical_atk + nxt.physical_atk - cur.physical_atk;
			int magAtkAdded = m_ucd.magic_atk + nxt.magic_atk - cur.magic_atk;
			int phyDefAdded = m_ucd.physical_def + nxt.physical_def - cur.physical_def;
			int magDefAdded = m_ucd.magic_def + nxt.magic_def - cur.magic_def;
			int lifeAdded = m_ucd.life + nxt.life - cur.life;
			
			SetProp(1, MLString.wuatttextlong, m_ucd.physical_atk, phyAtkAdded);
			SetProp(2, MLString.faatttextlong, m_ucd.magic_atk, magAtkAdded);
			SetProp(3, MLString.hujiatextlong, m_ucd.physical_def, phyDefAdded);
			SetProp(4, MLString.fakangtextlong, m_ucd.magic_def, magDefAdded);
			SetProp(5, MLString.lifetextlong, m_ucd.life, lifeAdded);
		}
		
		GameObject goSV = GenericHelper.FindChildByName(mUIRoot, "Scroll View", false);
		if ( goSV != null )
		{
			UIScrollView sv = goSV.GetComponent<UIScrollView>();
			if ( sv != null )
			{
				// Returns the scroll view to its start after the rows are rewritten.
				sv.ResetPosition();
			}
		}
	}
	
	/// <summary>
	/// Rows are named prop1 to prop5 and are skipped silently if missing. Negative values show "-",
	/// and others are rounded by the "0" format, so 12.6 shows "13".
	/// </summary>
	void SetProp(int idx, string name, float before, float after)
	{
		GameObject go = GenericHelper.FindChildByName(mUIRoot, "prop" + idx, false);
		if (go != null)
		{
			UILabel uilb = go.GetComponent<UILabel>();
			StateDebug.Assert(uilb != null, "");
			uilb.text = name;
			
			uilb = GenericHelper.FindChildWidgetByName<UILabel>(go, "before", false);
			StateDebug.Assert(uilb != null, "");
			uilb.text = (before >= 0) ? (before.ToString("0")) : "-";
			
			uilb = GenericHelper.FindChildWidgetByName<UILabel>(go, "after", false);
			StateDebug.Assert(uilb != null, "");
			uilb.text = (after >= 0) ? (after.ToString("0")) : "-";
		}
	}
	
	
	void UpdateStone()
	{
		GameObject go = GenericHelper.FindChildByName(mUIRoot, "bar_stone", false);
		StateDebug.Assert(go != null, "");
		// Returns early when the stone bar or its slider is missing.
		if (go == null) return;

		UISlider slider = go.GetComponent<UISlider>();
		StateDebug.Assert(slider != null, "");
		if (slider == null) return;
		
		
		int temp = 0;
		int needStone = 0;
		int freeStone = 0;;
		
		CardStarConfig starConfig = GameInfoDatabase.FindStarConfig(m_ucd.upgrade);
		StateDebug.Assert(starConfig != null, "CardStarConfig not found! Upgrade is : " + m_ucd.upgrade);
		if (starConfig != null)
		{
			needStone = starConfig.need_scrap;
		}

		UserCardScrap ucs = GameRuntimeData.FindUserScrapByCard(m_ucd.card_id);
		if (ucs != null)
		{
			temp = ucs.number;
		}
		
		freeStone = GameRuntimeData.userinfo.crystal;
		// Crystal counts toward the requirement: 30 scraps plus 60 crystal meets 80. The bar below
		// still shows only owned scraps, here 30/80 = 0.375, capped at 1.
		bool bEnoughStone = ((temp + freeStone) >= needStone);
		
		float value = Mathf.Min(1, (float)temp/needStone);
		slider.value = value;
		
		UILabel oldLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_stone");
		UILabel freeLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_freestone", true);
		StateDebug.Assert(oldLabel != null, "");


		UISprite btnSprite = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "btn_upgrade_star", false);
		GameObject effect = GenericHelper.FindChildByName(mUIRoot, "Effect_01", true);
		StateDebug.Assert(btnSprite != null, "");

		if (btnSprite != null)
		{
			// The button uses sprite card_02 with the effect off when the card is maxed or short
			// of stones, and card_01 with the effect on otherwise.
			if ( m_bMaxUpgrade || !bEnoughStone )
			{
				btnSprite.spriteName = "card_02";
				effect.SetActive(false);
			}
			else
			{
				btnSprite.spriteName = "card_01";
				effect.SetActive(true);
			}
		}
		
		if (oldLabel == null) return;
		
		if (m_bMaxUpgrade)
		{
			oldLabel.text = MLString.Text00691;
			// At max star, the whole parent of the free-stone label is hidden and the main label
			// shows the max text.
			freeLabel.gameObject.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			freeLabel.gameObject.transform.parent.gameObject.SetActive(true);
			oldLabel.text = temp + "/" + needStone;
			freeLabel.text = freeStone.ToString();
		}
		
		GenericHelper.NGUIOnClickSound(mUIRoot, "btn_stone_source", OnButStarSource);
		GenericHelper.NGUIOnClickSound(mUIRoot, "btn_upgrade_star", OnBtnUpgradeStar);

		Transform trans = GenericHelper.FindChildByName (mUIRoot.transform, "btn_upgrade_star");
		if (GuideManager.Share.InitData (trans, GuideType.Guide_HeroUpgrade_Upgrade)) {
			return;
		}

	}
	
	/// <summary>
	/// Checks run in order: max star, then scraps plus crystal against need_scrap, then gold
	/// against need_gold. Only after all pass is the confirm dialog chosen.
	/// </summary>
	void OnBtnUpgradeStar(GameObject go)
	{
		if (m_bMaxUpgrade)
		{
			TopbarPanel.PopupTip(string.Empty, MLString.Text00692);
			return;
		}
		
		UserCardScrap ucs = GameRuntimeData.FindUserScrapByCard(m_ucd.card_id);
		CardStarConfig starConfig = GameInfoDatabase.FindStarConfig(m_ucd.upgrade);
		int crystal = GameRuntimeData.userinfo.crystal;
		int scrap = 0;
		if (ucs != null)
		{
			scrap = ucs.number;
		}
		
		// For example, 30 scraps and 40 crystal against 80 needed fails here and shows the
		// soulstone tip.
		if (scrap + crystal < starConfig.need_scrap)
		{
			TopbarPanel.PopupTip(string.Empty, string.Format(MLString.up_need_soulstone, starConfig.need_scrap));
			return;
		}
		
		// When gold is short, confirming the dialog opens WidgetStateAlchemy over this state's
		// root instead of upgrading.
		if (GameRuntimeData.userinfo.money < starConfig.need_gold)
		{
			WarningBoxData data = new WarningBoxData();
			TopbarPanel.PopupDialog(
				string.Empty, 
				string.Format(MLString.need_jq_complete, starConfig.need_gold), 
				MLString.Text_QuXiao, 
				MLString.Text_QueDing, 
				() => {
					// 取消
				},
				() => {
					// 确定
					GameObject panel = GenericHelper.FindChildByName(StateHero.share.uiroot, "Anchor", false);
					WidgetStateAlchemy.Create (this, mUIRoot, true);
				});
			
			return;
		}
		
		// Scraps alone are short, but the crystal check above passed, so the dialog shows gold,
		// owned scraps, the card name and the shortfall; for example, 80 needed and 30 owned gives
		// a need of 50.
		if (scrap < starConfig.need_scrap)
		{
			int need = starConfig.need_scrap - scrap;
			TopbarPanel.PopupDialog(
				string.Empty, string.Format(MLString.upgradeStarWithFree, starConfig.need_gold, scrap, m_ucd.Card.name(), need ), 
				MLString.Text_QuXiao, 
				MLString.Text_PowerHeroWake, 
				() => {
				// 取消
			},
				() => {
				// 确定
				TStateUpgradeCardStar.StoreOldData(m_ucd);
				Vector3 vpos = ui.btn_stone_source.transform.position;
				flashTextUpgrade = FlashTextForHero.Create(ui.btn_stone_source.transform, GameRuntimeData.currentUserCardData,0,0.3f);
				
				
				CardStarUpgradeRequest request = new Card2pb.CardStarUpgradeRequest();
				request.user_card_id = m_ucd.id;
				WWWRequest www = WWWRequestHelper.SendRequest2<CardStarUpgradeRequest, CardStarUpgradeResponse>(WWWURL.starUpgrade, request, OnUpgradeStar);
				
			});
			
			
		}
		else
		{
			TopbarPanel.PopupDialog(
				string.Empty, string.Format(MLString.awake_need, starConfig.need_gold), 
				MLString.Text_QuXiao, 
				MLString.Text_QueDing, 
				() => {
					// 取消
				},
				() => {
					// 确定
					TStateUpgradeCardStar.StoreOldData(m_ucd);
					Vector3 vpos = ui.btn_stone_source.transform.position;
					flashTextUpgrade = FlashTextForHero.Create(ui.btn_stone_source.transform, GameRuntimeData.currentUserCardData,0,0.3f);
					
					
					CardStarUpgradeRequest request = new Card2pb.CardStarUpgradeRequest();
					request.user_card_id = m_ucd.id;
					WWWRequest www = WWWRequestHelper.SendRequest2<CardStarUpgradeRequest, CardStarUpgradeResponse>(WWWURL.starUpgrade, request, OnUpgradeStar);
					
				});
		}
		
		// Reached only by the two dialog branches, so the sound plays when the dialog opens, not
		// on confirm.
		SoundPlayer2D.share.Stop();
		SoundPlayer2D.share.PlayEffect("sst021");
	}
	
	/// <summary>
	/// Mask 100 stays up until the TStateUpgradeCardStar callback hides it. That callback also
	/// refreshes the UI, runs the flash text and clears startemp.
	/// </summary>
	void OnUpgradeStar(CardStarUpgradeResponse response)
	{
		StateHero.share.ShowMask(100);
		startemp = TStateUpgradeCardStar.Create(this, m_ucd, (n) => {
			StateHero.share.HideMask(100);
			UpdateUI();
			flashTextUpgrade.UpdateAfterUpgrade();
			flashTextUpgrade.Run();	
			startemp = null;
		});
		
		// The share event is sent only for the fenvevia third-party setting.
		if (Config.Get().ThirdParty == ThirdPartyType.fenvevia) {
			SocialNetworkHelper.FB_EventShare (2, null, string.Empty);
		}
	}
	
	/// <summary>
	/// Trims each line and replaces everything from the first '(' with the replacement, ending
	/// every line with a newline. For example, "Atk (base)" with "+5" becomes "Atk +5".
	/// </summary>
	string Replace(string text, string replacement)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string[] ss = text.Split('\n');
		foreach (string s in ss)
		{
			string t = s.Trim();
			int idx = t.IndexOf('(');
			if (idx >= 0)
			{
				sb.Append(t.Remove(idx));
				sb.Append(replacement);
			}
			else
			{
				sb.Append(t);
			}
			sb.AppendLine();
		}
		
		return sb.ToString();
	}
	
	private void OnButStarSource(GameObject go)
	{
		GameRuntimeData.stoneSourceState = GameRuntimeData.StoneSourceState.AcquiredHeroToStoneSource;
		ToStoneSource();
	}

	/// <summary>
	/// Race 1 to 4 maps to entries 0 to 3.
	/// </summary>
	private string[] raceSlogan = {
		MLString.Text00700,
		MLString.Text00701,
		MLString.Text00702,
		MLString.Text00703,
	};

	private int m_haveTalentStar = 3;

	/// <summary>
	/// Returns an empty string for any race outside 1 to the array length.
	/// </summary>
	string GetRaceSlogan()
	{
		string ret = string.Empty;
		if (m_ucd.Card.race > 0 && m_ucd.Card.race <= raceSlogan.Length)
		{
			ret = raceSlogan[m_ucd.Card.race - 1];
		}
		return ret;
	}
	
	/// <summary>
	/// Non-null only while the upgrade animation is running.
	/// </summary>
	TStateUpgradeCardStar startemp;

	/// <summary>
	/// While the animation runs, back destroys it. Otherwise leftAction is called directly, so
	/// callers must pass one.
	/// </summary>
	public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
	{
		if(startemp != null)
			startemp.DestroyMe();
		else
		{
			leftAction();
		}
	}

	/// <summary>
	/// UpdateUI runs right after CreateUI, and before Init moves the root and AddStates creates the
	/// stone-source child.
	/// </summary>
	public override void OnEnter ()
	{
		mShare = this;
		CreateUI();
		UpdateUI();
		Init();
		AddStates();
	}
	
	void ToState()
	{
		ChangeState(null, true);
	}

	public static StateHeroUpgrade share
	{
		get { return mShare; }
	}
	public void ToStoneSource()
	{
		ChangeState(mStateStoneSource, true);
	}
	
	public void ToNull()
	{
		ChangeState(null, true);
	}

	protected void AddStates()
	{
		mStateStoneSource = AddChild<StateStoneSource>();
		ToState();
	}
	
	protected void CreateUI()
	{
		CreateUIRoot("ui_heroes/upgrade_box");
		ui = uiroot.GetComponent<upgrade_box>();
	}
}
