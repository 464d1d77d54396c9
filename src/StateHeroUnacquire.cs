/*
 * Shows the detail panel for a hero card the user does not own yet. OnEnter builds the info_box
 * root, wires the stone-source and compose buttons, fills the panel from
 * GameRuntimeData.currentUserCardData, moves the root into place and then adds a StateStoneSource
 * child with no child active. UpdateUI shows either the compose button or the stone-source button,
 * depending on CanCompose, and writes the scrap count and progress bar. Composing sends an unlock
 * request, and its callback points currentUserCardData at the matching owned card before handing
 * over to StateHero.ToGetCard.
 */
using UnityEngine;
using Card2pb;

public class StateHeroUnacquire : SceneState
{
	private UserCardData uc;

	private GameObject sv;

	private GameObject property;

	private GameObject heroCompose;

	private GameObject butStarSourceInfo;

	private string labelscrollview = "scrollviewUnacquire";

	private string labelpropertyGrid = "propertyGrid";

	private string labelheroIntro = "card_intro";

	protected static StateHeroUnacquire mShare = null;

	protected StateStoneSource mStateStoneSource;

	protected info_box ui = null;

	/// <summary>
	/// Local position given to the UI root by Init, which OnEnter calls after InitUI has filled the
	/// panel.
	/// </summary>
	static Vector3 ROOT_POSITION = new Vector3( 250, 27, 0 );

	public StateHeroUnacquire()
	{
	}

	public void Init()
	{
		mUIRoot.transform.localPosition = ROOT_POSITION;
	}

	public override void OnUpdate()
	{
	}

	public override void OnLeave()
	{
		base.OnLeave();
		// UpdateUI reads ui.label_growth, so it needs CreateUI to have set ui again after this
		// reset.
		ui = null;
	}

	private void InitUI()
	{
		sv = GenericHelper.FindChildByName(mUIRoot, labelscrollview, false);

		butStarSourceInfo = GenericHelper.FindChildByName(mUIRoot, "but_upgradeinfo", true);
		GenericHelper.NGUIOnClickSound(butStarSourceInfo, OnButStarSource);

		heroCompose = GenericHelper.FindChildByName(mUIRoot, "button_heicheng", true);
		GenericHelper.NGUIOnClickSound(heroCompose, OnButtonHeroCompose);

		// The property grid is looked up under the scroll view, so sv must be found first.
		property = GenericHelper.FindChildByName(sv, labelpropertyGrid, false);

		sv.SetActive( false );
		sv.SetActive( true );
		UpdateUI();

		// When InitData returns true for the seven-day compose guide, the method returns here, so
		// the wakeup guide is set up only when the first call returns false.
		if (GuideManager.Share.InitData (heroCompose.transform, GuideType.Guide_7Day_Synthetise)) {
			return;
		}

		GuideManager.Share.InitData (heroCompose.transform, GuideType.Guide_composehero_wakeup);
	}

	public void UpdateUI()
	{
		// Caches the card in uc, which setPropertyObjectList also reads, so this must come before
		// that call.
		uc = GameRuntimeData.currentUserCardData;

		ui.label_growth.text = string.Format(MLString.XiYouDu, uc.Card.growth);

		GameObject go = GenericHelper.FindChildByName(mUIRoot, "hero_item", false);
		HeroItem.Get(go).Init(uc, true);

		// Only one of the two buttons is visible at a time: compose when the card can be composed,
		// otherwise the button that leads to stone sources.
		if (GameRuntimeData.currentUserCardData.CanCompose ()) {
			butStarSourceInfo.SetActive (false);
			heroCompose.SetActive (true);
		} else {
			butStarSourceInfo.SetActive (true);
			heroCompose.SetActive (false);
		}

		UILabel hero_label = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "card_intro_Label");
		hero_label.text = uc.Card.desc();

		setPropertyObjectList();

		UILabel label_stone_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "lable_stone_n");
		UserCardScrap ucs = GameRuntimeData.FindUserScrapByCard(uc.card_id);
		// Scraps the user owns for this card; stays 0 when there is no scrap record.
		int temp = 0;
		if (ucs != null) {
			temp = ucs.number;
		}
		
		CardStarConfig starConfig = null;
		starConfig = GameInfoDatabase.FindStarConfig(uc.upgrade);
		// A missing star config is replaced by a new empty CardStarConfig, so need_scrap then
		// holds that object's default value.
		if (starConfig == null) {
			starConfig = new Card2pb.CardStarConfig();
		}
		
		if (starConfig == null) {
			Debug.LogError(string.Format("Card id {0}.upgrade {1} is null ", uc.card_id, uc.upgrade));
		}
		// Placeholder cards measure progress against the card's own scrap_num, and real ones
		// against the star config's need_scrap; for example, 30 owned and 80 needed gives "30/80".
		if (uc.isFakeData) {
			label_stone_n.text = temp.ToString () + "/" + uc.Card.scrap_num;
		} else {
			label_stone_n.text = temp + "/" + starConfig.need_scrap;
		}

		UILabel label_btn_name = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "btn_name");
		label_btn_name.text = uc.Card.name();
		
		GameObject go_stone = GenericHelper.FindChildByName(mUIRoot, "pbar_up_star");
		UIProgressBar pbar = go_stone.GetComponent<UIProgressBar>();

		if(uc.isFakeData)
		{
			float value = (float)temp / (float)uc.Card.scrap_num;
			// The bar is capped at full: 120 owned against 80 needed gives 1.5, which becomes 1,
			// while the label still reads "120/80".
			if(value > 1)
			{
				value = 1;
			}
			pbar.value = value;
		}
		else
		{
			float value = (float)temp / (float)starConfig.need_scrap;
			if(value > 1)
			{
				value = 1;
			}
			pbar.value = value;
		}
	}

	
	/// <summary>
	/// Fills property rows 1 to 16 in a fixed order, calling every getter with the same six
	/// arguments of 1. Bonuses are cast to int, and attack speed, hit rate and both penetrations
	/// pass 0, so their bonus labels are hidden.
	/// </summary>
	void setPropertyObjectList()
	{
		SetValue (1, MLString.wuatttextlong, uc.get_physical_atk(1,1, 1, 1, 1, 1), (int)uc.attack_add);
		
		SetValue (2, MLString.faatttextlong, uc.get_magic_atk(1,1, 1, 1, 1, 1), (int)uc.magic_attack_add);
		
		SetValue (3, MLString.hujiatextlong, uc.get_physical_def(1,1, 1, 1, 1, 1), (int)uc.defense_add);
		
		SetValue (4, MLString.fakangtextlong, uc.get_magic_def(1,1, 1, 1, 1, 1), (int)uc.magic_defense_add);
		
		SetValue (5, MLString.lifetextlong, uc.get_life(1,1, 1, 1, 1, 1), (int)uc.life_add);
		
		SetValue (6, MLString.Text00569, uc.get_crit(1,1, 1, 1, 1, 1), (int)uc.crit_add);
		
		SetValue (7, MLString.Text00570, uc.get_crit_hurt(1,1, 1, 1, 1, 1), (int)uc.crit_hurt_add);
		
		SetValue (8, MLString.Text00571, uc.GetAttackSpeed (uc.attack_speed_level), 0);
		
		SetValue (9, MLString.Text00572, uc.get_dodge(1,1, 1, 1, 1, 1), (int)uc.dodge_add);
		
		SetValue (10, MLString.Text00573, uc.get_block(1,1, 1, 1, 1, 1), (int)uc.block_add);
		
		SetValue (11, MLString.Text00574, uc.get_tough(1,1, 1, 1, 1, 1), (int)uc.tough_add);
		
		SetValue (12, MLString.Text00575, uc.get_life_recover(1,1, 1, 1, 1, 1), (int)uc.life_recover_add);
		
		SetValue (13, MLString.XiXue, uc.get_suck_level(1,1, 1, 1, 1, 1), (int)uc.suck_level_add);
		
		SetValue (14, MLString.MingZhong, uc.get_hit_rate(1,1, 1, 1, 1, 1), 0);
		
		SetValue (15, MLString.WuChuan, uc.get_phy_pen(1,1, 1, 1, 1, 1), 0);
		
		SetValue (16, MLString.FaChuan, uc.get_spell_pen(1,1, 1, 1, 1, 1), 0);
	}
	/// <summary>
	/// The index is formatted to two digits, so 7 looks up "prop_item_07". The bonus label is shown
	/// only when add is greater than 0, so zero or negative bonuses are hidden.
	/// </summary>
	void SetValue(int index, string name, int value, int add)
	{
		string key = string.Format("prop_item_{0:D2}", index);
		GameObject go = GenericHelper.FindChildByName(mUIRoot, key, true);
		UILabel labelName = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_prop_name", true);
		UILabel labelValue = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_prop_value", true);
		UILabel labelAdd = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_prop_add", true);
		labelName.text = name;
		labelValue.text = value.ToString();
		labelAdd.text = "+" + add;
		labelAdd.gameObject.SetActive(add > 0);
	}
	private void OnButStarSource(GameObject go)
	{
		// Records in the shared stoneSourceState that the source view is being opened from an
		// unacquired hero, before the child state is switched.
		GameRuntimeData.stoneSourceState = GameRuntimeData.StoneSourceState.UnacquiredHeroToStoneSource;
		ToStoneSource();
	}

	private void OnButtonHeroCompose(GameObject go)
	{

		Card2pb.CardComposeRequest request = new CardComposeRequest ();
		request.card_id = GameRuntimeData.currentUserCardData.card_id;
		// The callback reuses request.card_id, so it works on the card that was sent even if the
		// current card changes before the response arrives.
		WWWRequest www = WWWRequestHelper.SendRequest2<CardComposeRequest, CardComposeResponse>(WWWURL.unLockCard, request, (response) => {
			RequestComposeCallback(response,request.card_id);
		});
	}
	/// <summary>
	/// Scans the whole cardlist. If several entries share the id, the last one becomes current; if
	/// none matches, currentUserCardData stays as it was.
	/// </summary>
	private void RequestComposeCallback (CardComposeResponse response, long cardid)
	{
		Card2pb.Card card = GameInfoDatabase.FindCard (cardid);
		
		foreach (UserCardData userCardData in GameRuntimeData.cardlist) {
			if (cardid == userCardData.card_id) {
				GameRuntimeData.currentUserCardData = userCardData;
			}
		}
		
		
		StateHero.share.ToGetCard (card,false);

	}
	/// <summary>
	/// CreateUI must run first, because InitUI searches mUIRoot and UpdateUI uses ui. AddStates
	/// runs last and leaves no child state active.
	/// </summary>
	public override void OnEnter ()
	{
		mShare = this;
		CreateUI();
		InitUI();
		Init();
		AddStates();
	}
	
	void ToState()
	{
		ToNull();
	}
	public static StateHeroUnacquire share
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
		// The stone-source child is created once per enter and reused by ToStoneSource.
		mStateStoneSource = AddChild<StateStoneSource>();
		ToState();
	}
	
	protected void CreateUI()
	{
		// Loads the prefab path into the UI root and keeps its info_box component for the label
		// fields.
		CreateUIRoot("ui_heroes/info_box");
		ui = uiroot.GetComponent<info_box>();
	}


}
