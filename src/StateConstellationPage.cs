/*
 * Shows a detail page for one hero card: name, description, growth, race, stars, rank badges, four
 * skill buttons with a tooltip, and an animated hero image. OnEnter creates the UI root and the
 * `ui` binding, then Init hides the main menu background and the 3D NGUI root (OnLeave turns both
 * back on), and createAssets fills every widget from GameRuntimeData.currentConstellationCard. The
 * previous and next buttons step through StateConstellationField.share.curherolist, wrapping at
 * both ends, and RefreshUI fills the widgets again for the new card. The race buttons and the back
 * button return to the constellation field through whichever parent state (level select, arena or
 * main menu) opened this page. Each frame, OnUpdate turns touch drags into rotation of `model` and
 * swaps idle clips on the m_anitimer countdown.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class StateConstellationPage : SceneState
{
	private HeroImage mHeroImage;
	private GameObject buttonAllHero;
	private GameObject buttonKindom;
	private GameObject buttonForest;
	private GameObject buttonHell;
	private GameObject buttonWild;
	private GameObject buttonSource;
	private GameObject SourceBox;
	private GameObject ButtonCloseSource;
	private UserCardData userCardData;
	
	private GameObject basicProperty;
	private GameObject extraProperty;
	private GameObject model;
	private SkillToolTip m_skillToolTip;
	private SkillDataInfo wakeupskill;
	
	private GameObject Starobj;

	/// <summary>
	/// Filled by GetCardList, which uses the source list itself when race is 0 and otherwise
	/// appends the cards of that race.
	/// </summary>
	private List<UserCardData> cardlist = new List<UserCardData>();
	
	/// <summary>
	/// Replaced with StateConstellationField.share.curherolist on every previous or next click, so
	/// stepping follows that screen's current filter.
	/// </summary>
	private List<Card2pb.Card> mcardlist = new List<Card2pb.Card>();
	
	/// <summary>
	/// Set in OnEnter and read through the static `share` property.
	/// </summary>
	protected static StateConstellationPage mShare;
	
	/// <summary>
	/// 0 means all races. The race buttons use 1 to 4, the same numbers SetRace maps to labels.
	/// </summary>
	public int mrace = 0;
	public int race
	{
		get{ return mrace;}
		set{ mrace = value;}
	}
	public GameObject pivot { get; set; }
	
	/// <summary>
	/// These match the names CreateSkillButton builds ("skill_button_" + i). OnSkill compares
	/// clicked objects against them.
	/// </summary>
	private string skill1 = "skill_button_1";
	private string skill2 = "skill_button_2";
	private string skill3 = "skill_button_3";
	private string skill4 = "skill_button_4";

	private HeroModel heroModel;
	/// <summary>
	/// Set when a touch begins over the "player" layer and cleared on release. While it is set,
	/// drags rotate the model and m_isRotateModel is raised for the release handling.
	/// </summary>
	bool isHitModel = false;
	bool m_isRotateModel = false;
	private SourceBoxAdapter adapter;
	private StateStoneSource stateStoneSource;

	/// <summary>
	/// The card being shown. It starts as GameRuntimeData.currentConstellationCard and is replaced
	/// by the previous/next buttons and OnChooseHero.
	/// </summary>
	private Card2pb.Card currenthero;
	public Card2pb.Card Currenthero { get { return currenthero; } }

	private GameObject Arenago;

	/// <summary>
	/// The owned cards used for stat lookups and race choice. Under an arena parent this is a fresh
	/// list of copies built from pvp_user_card.
	/// </summary>
	List<UserCardData> source_userCardList;
	
	/// <summary>
	/// Holds at most one spawned effect. showFX destroys the old one before creating another, and
	/// PlayModelDefaultAnimation destroys it when the skill clip ends.
	/// </summary>
	private GameObject fxObj;
	private string mModelName;
	/// <summary>
	/// Random value in 0..2, cast to ResManager.VoiceType when the voice is played.
	/// </summary>
	int voiceID = -1;
	private Animation m_animation;
	/// <summary>
	/// Seconds left before UpdateModelAnimation swaps idle clips. It counts down by Time.deltaTime,
	/// and skill or tap animations reset it to their clip length.
	/// </summary>
	float m_anitimer = 3;
	
	/// <summary>
	/// Guard against refreshing again while a refresh is settling. RefreshUI sets it, WaitTime
	/// clears it after one second, and OnBackCover clears it at once.
	/// </summary>
	bool isShowHero = false;

	public void Init()
	{
		// Runs from OnEnter after CreateUI, so mUIRoot and `ui` already exist here.
		StateMainMenu.share.HideBg();
		StateManager.share.ngui_3d_root.SetActive(false);
		createAssets();
	}

	public override void OnUpdate()
	{
		// Touch handling needs the UI root. UpdateModelAnimation returns on its own when no model
		// exists.
		if(mUIRoot != null)
		{
			UpdateTouchPlayer();
		}
		UpdateModelAnimation();
	}

	public override void OnLeave()
	{
		base.OnLeave();

		StateManager.share.ngui_3d_root.SetActive(true);
		StateMainMenu.share.ShowBg();
		
		// Stops WaitTime, setHero and PlayModelDefaultAnimation so none of them runs after the
		// page is left. Nulling model makes the per-frame animation code skip.
		StopAllCoroutines();
		fxObj = null;
		model = null;		
	}

	private void createAssets()
	{
		// This must be set before GetUsercard below, which scans it for the current card's stats.
		source_userCardList = GameRuntimeData.cardlist;
		if (stateParent is StateArena) 
		{
			source_userCardList = new List<UserCardData>(); 
			foreach (Card2pb.UserCard card in GameRuntimeData.userinfo.pvp_user_card) 
			{
				UserCardData t = new UserCardData();
				t.CopyFrom (card);
				source_userCardList.Add (t);
			}
		}
		GenericHelper.NGUIOnClickSound (GenericHelper.FindChildByName (mUIRoot, "ButtonBack"), OnBackCover);
		GenericHelper.NGUIOnClickSound (GenericHelper.FindChildByName (mUIRoot, "ButtonNext"), OnNextHero);
		GenericHelper.NGUIOnClickSound (GenericHelper.FindChildByName (mUIRoot, "ButtonLast"), OnPreHero);
		
		buttonAllHero = GenericHelper.FindChildByName (mUIRoot, "ButtonAll");
		GenericHelper.NGUIOnClickSound (buttonAllHero, OnAllHero);
		
		buttonKindom = GenericHelper.FindChildByName (mUIRoot, "ButtonKindom");
		GenericHelper.NGUIOnClickSound (buttonKindom, OnKindomHero);
		
		buttonForest = GenericHelper.FindChildByName (mUIRoot, "ButtonForest");
		GenericHelper.NGUIOnClickSound (buttonForest, OnForestHero);
		
		buttonHell = GenericHelper.FindChildByName (mUIRoot, "ButtonHell");
		GenericHelper.NGUIOnClickSound (buttonHell, OnHellHero);
		
		buttonWild = GenericHelper.FindChildByName (mUIRoot, "ButtonWild");
		GenericHelper.NGUIOnClickSound (buttonWild, OnWildHero);
		
		// The card is dereferenced right away, so a current constellation card has to be set
		// before this page is entered.
		currenthero = GameRuntimeData.currentConstellationCard;
		var name = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "LabelHeroName");
		name.text = currenthero.name ();
		
		SetGrowth();
		
		var desc = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "Labeldesc");
		desc.text = currenthero.desc ();
		
		var tooltippanel = GenericHelper.FindChildByName (mUIRoot, "tooltippanel",true);
		m_skillToolTip = SkillToolTip.Attach(tooltippanel);
		// The tooltip starts hidden. The skill buttons' press handler shows it, and only this
		// close button or a hero change hides it again.
		m_skillToolTip.SetDisable();
		var skill_btn_close = GenericHelper.FindChildByName (tooltippanel, "skill_btn_close",true);
		GenericHelper.NGUIOnClickSound (skill_btn_close, (go) => {
			m_skillToolTip.SetDisable();
		});
		
		var labelHeroType1 = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "LabelHeroType1",true);
		// A null vocation text falls back to an empty label.
		if (currenthero.vocation_des () != null)
		{
			labelHeroType1.text = currenthero.vocation_des ();
		}
		else
		{
			labelHeroType1.text = string.Empty;
		}
		
		// The "CV:" prefix is written only when a voice credit exists; otherwise the label is
		// blanked so the previous hero's credit does not stay.
		if(!String.IsNullOrEmpty(currenthero.character_voice)){
			ui.label_casting_voice.text = "CV:"+currenthero.character_voice;
		} else {
			ui.label_casting_voice.text = string.Empty;
		}
		
		SetRace();
		var bg = GenericHelper.FindChildByName (mUIRoot, "bg",false);
		var renderer = bg.GetComponent<MeshRenderer> ();
		renderer.material.mainTexture = ResManager.LoadTexture("image/adventure_bg");
		
		// Starobj must be found before SetStar, which searches its children.
		Starobj = GenericHelper.FindChildByName (mUIRoot, "StarObj", true);
		SetStar();
		
		GetUsercard();
		
		CreateSkillButton();
		
		CreateHeroImage();
	}

	private void SetRace()
	{
		// The sprite name is built from the race number, for example race 3 gives "element_bg_3".
		// The label text is set only for races 1 to 4; any other value leaves the label as it was.
		var Race = GenericHelper.FindChildByName (mUIRoot, "Race",true);
		var bgsprite = Race.GetComponentInChildren<UISprite> ();
		var textlabel = Race.GetComponentInChildren<UILabel> ();
		if (bgsprite != null)
			bgsprite.spriteName = "element_bg_" + currenthero.race;
		if (textlabel != null)
		{
			switch(currenthero.race)
			{
			case 1:
				textlabel.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_Renlei");
				break;
			case 2:
				textlabel.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_JingLing");
				break;
			case 3:
				textlabel.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_ShouZu");
				break;
			case 4:
				textlabel.text = edStr.Inst.GetStr("ui_scene_constellation_page_mltext_BuSi");
				break;
			default:
				break;
			}
		}
	}

	private void CreateHeroImage()
	{
		string mHeroModelName = currenthero.model;
		
		// An existing HeroImage on the pivot is reused, so entering the page again does not stack
		// components.
		mHeroImage = ui.pgo_pivot.GetComponent<HeroImage>();
		if(mHeroImage == null)
		{
			mHeroImage = ui.pgo_pivot.AddComponent<HeroImage>();
		}
		mHeroImage.type = HeroImage.Type.ANIMATION;
		mHeroImage.Init(ui.pgo_pivot,mHeroModelName,true,1,"_home",true,3005);
	}
	
	private void RefreshUI(){
		// Calls within one second of the last refresh return at once. This throttles rapid
		// previous/next clicks.
		if(isShowHero)
			return;
		isShowHero =true;
		var name = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "LabelHeroName");
		name.text = currenthero.name ();
		var desc = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "Labeldesc");
		desc.text = currenthero.desc ();
		SetGrowth();
		SetRace();
		
		GetUsercard();
		CreateSkillButton();
		// ShowModel calls StopAllCoroutines, so WaitTime has to start after it, as it does below;
		// started earlier it would be stopped and the guard would never clear.
		ShowModel();
		
		var labelHeroType1 = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "LabelHeroType1",true);
		if (currenthero.vocation_des () != null)
		{
			labelHeroType1.text = currenthero.vocation_des ();
		}
		else
		{
			labelHeroType1.text = string.Empty;
		}
		
		if(!String.IsNullOrEmpty(currenthero.character_voice)){
			ui.label_casting_voice.text = "CV:"+currenthero.character_voice;
		} else {
			ui.label_casting_voice.text = string.Empty;
		}
		SetStar();
		StartCoroutine ("WaitTime");
	}
	/// <summary>
	/// Releases the isShowHero guard one second after a refresh.
	/// </summary>
	IEnumerator WaitTime(){
		yield return new WaitForSeconds (1);
		isShowHero = false;
	}

	void SetStar()
	{
		// The `true` includes inactive children, so every empty-star sprite is switched back on
		// before the new grade is applied.
		foreach (Transform t in Starobj.GetComponentsInChildren<Transform>(true)) {
			if (t.name.StartsWith("Sprite_Star_empty_"))
				t.gameObject.SetActive(true);
		}
		if (currenthero.grade > 0) {
			Starobj.SetActive(true);
			// Hides the first grade empty stars by index, for example grade 3 hides
			// Sprite_Star_empty_0, _1 and _2. A grade of 0 leaves Starobj's own active state
			// untouched.
			for (int i = 0; i < currenthero.grade; i++) {
				GameObject star = GenericHelper.FindChildByName (Starobj, "Sprite_Star_empty_" + i, true);
				star.SetActive (false);
			}
		}
		// Each rank badge is switched by its own predicate on the card.
		ui.pgo_rank_a.SetActive(currenthero.IsA());
		ui.pgo_rank_b.SetActive(currenthero.IsB());
		ui.pgo_rank_c.SetActive(currenthero.IsC());
		ui.pgo_rank_s.SetActive(currenthero.IsS());
		ui.pgo_rank_splus.SetActive(currenthero.IsSS());
		ui.pgo_rank_ss.SetActive(currenthero.IsSSS());
	}
	
	private void SetGrowth()
	{
		// With no card, "???" is passed into the growth format string instead of a number.
		if (currenthero == null)
			ui.label_growth.text = string.Format (MLString.XiYouDu, "???");
		else
			ui.label_growth.text = string.Format (MLString.XiYouDu, currenthero.growth);
	}
		
	private void InitSourceBox()
	{
		SourceBox = GenericHelper.FindChildByName (mUIRoot, "source_popbox",true);
		ButtonCloseSource = GenericHelper.FindChildByName (mUIRoot, "button_close",true);
		GenericHelper.NGUIOnClickSound (ButtonCloseSource, OnCloseSource);
		
		adapter = SourceBoxAdapter.Attach (mUIRoot,SourceBox, this);
		// A one-count scrap record carrying the hero's card id is built only to look up the
		// matching backpack item that the source box lists.
		Card2pb.UserCardScrap scrap = new Card2pb.UserCardScrap();
		scrap.card_id = currenthero.id;
		scrap.number = 1;
		BackpackItem item = BackpackItem.GetBackpackItem(scrap);
		adapter.Init(item);
		// Clicking any item in the source box closes it and brings the model back.
		adapter.OnItemClickAction = () => {
			OnCloseSource(null);
		};
	}
	
	private void OnAllHero(GameObject go)
	{
		// Unlike the four race buttons, this one leaves StateConstellationField.Race unchanged; it
		// resets only this page's own race.
		race = 0;
		if (stateParent is StateLevelSelectScene) {	
			StateLevelSelectScene.share.ToContellationField ();
		} else if (stateParent is StateArena) {
			StateArena.share.ToConstellationField ();
		} else {
			StateMainMenu.share.ToConstellationField ();
		}
	}
	
	private void OnKindomHero(GameObject go)
	{
		// Kindom is race 1, Forest 2, Wild 3 and Hell 4, the same numbers SetRace uses. The value
		// is copied to StateConstellationField.Race before switching states.
		race = 1;
		StateConstellationField.Race = race;
		if (stateParent is StateLevelSelectScene) {	
			StateLevelSelectScene.share.ToContellationField ();
		} else if (stateParent is StateArena) {
			StateArena.share.ToConstellationField ();
		} else {
			StateMainMenu.share.ToConstellationField ();
		}
	}
	
	private void OnForestHero(GameObject go)
	{
		race = 2;
		StateConstellationField.Race = race;
		if (stateParent is StateLevelSelectScene) {	
			StateLevelSelectScene.share.ToContellationField ();
		} else if (stateParent is StateArena) {
			StateArena.share.ToConstellationField ();
		} else {
			StateMainMenu.share.ToConstellationField ();
		}
	}
	
	private void OnHellHero(GameObject go)
	{
		race = 4;
		StateConstellationField.Race = race;
		if (stateParent is StateLevelSelectScene) {	
			StateLevelSelectScene.share.ToContellationField ();
		} else if (stateParent is StateArena) {
			StateArena.share.ToConstellationField ();
		} else {
			StateMainMenu.share.ToConstellationField ();
		}
	}
	
	private void OnWildHero(GameObject go)
	{
		race = 3;
		StateConstellationField.Race = race;
		if (stateParent is StateLevelSelectScene) {	
			StateLevelSelectScene.share.ToContellationField ();
		} else if (stateParent is StateArena) {
			StateArena.share.ToConstellationField ();
		} else {
			StateMainMenu.share.ToConstellationField ();
		}
	}
	
	private void OnChooseHero(int race = 0)
	{
		// Takes the first card whose race matches, or the first card of all for race 0. With no
		// match, currenthero stays as it was, but the UI is still refreshed.
		foreach(UserCardData card in source_userCardList)
		{
			if(race == 0)
			{
				currenthero = card.Card;
				break;
			}
			else if(card.Card.race == race)
			{
				currenthero = card.Card;
				break;
			}
		}
		
		RefreshUI ();
	}
	
	private void OnBackCover(GameObject go)
	{
		// Cancels pending coroutines and clears the refresh guard, so nothing from this page fires
		// after the switch.
		StopAllCoroutines ();
		isShowHero = false;
		StateConstellationField.Race = race;
		if (stateParent is StateLevelSelectScene) {	
			StateLevelSelectScene.share.ToContellationField ();
		} else if (stateParent is StateArena) {
			StateArena.share.ToConstellationField ();
		} else {
			StateMainMenu.share.ToConstellationField ();
		}
	}
	
	private void GetUsercard()
	{
		// Linear scan with no break, so the last matching entry wins. If nothing matches,
		// userCardData keeps its previous value.
		foreach(UserCardData card in source_userCardList)
		{
			if(card.card_id == currenthero.id)
			{
				userCardData = card;
			}
		}
	}
	
	private void CreateSkillButton()
	{
		// Buttons 1 to 4 are found by name. GetSkill resolves each slot's skill id through
		// SkillConfigInfo.
		for (int i= 1; i<=4; i++) {
			string name = "skill_button_" + i;
			GameObject skill_button = GenericHelper.FindChildByName (mUIRoot, name);
			UITexture skill_icon = GenericHelper.FindChildWidgetByName<UITexture> (skill_button, "icon");
			UILabel skill_label = GenericHelper.FindChildWidgetByName<UILabel> (skill_button, "skillname");
			skill_icon.mainTexture = ResManager.LoadTexture (GetSkill (i).icon);
			skill_label.text = GetSkill (i).name;
			
			// `=` replaces the listener's press handler, so refreshing the page again does not
			// stack handlers.
			UIEventListener.Get (skill_button).onPress = OnWakeUpSkill;
		}
	}

	private void CreateWakeUpSkillButton()
	{
		GameObject skill1Button = GenericHelper.FindChildByName (mUIRoot, "skill1");
		UIEventListener.Get (skill1Button).onPress = OnWakeUpSkill;
		
		UITexture skill1icon = GenericHelper.FindChildWidgetByName<UITexture> (skill1Button, "icon");
		UILabel skill1Label = GenericHelper.FindChildWidgetByName<UILabel> (skill1Button, "Label");
		
		GetUsercard ();		
		
		// awaken_skill_id is a comma-separated id list indexed by upgrade minus one. For example
		// "11,12,13" with upgrade 2 gives 12. An upgrade below 1 or above the entry count makes
		// the index throw.
		int skillid = System.Int32.Parse (currenthero.awaken_skill_id.Split (new char[] {','}) [userCardData.upgrade - 1]);
		SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
		
		wakeupskill = skillInfo;
		skill1Label.text = skillInfo.name;
		
		skill1icon.mainTexture = ResManager.LoadTexture (skillInfo.icon);
		
		
	}
	
	private void OnWakeUpSkill(GameObject go, bool ispress)
	{
		// Runs on both press and release, updating wakeupskill each time from the button's name. A
		// name that matches none of the four leaves the previous skill.
		if (go.name.Equals ("skill_button_1")) {
			SkillDataInfo skillInfo = GetSkill (1);
			wakeupskill = skillInfo;
		} else if (go.name.Equals ("skill_button_2")) {
			SkillDataInfo skillInfo = GetSkill (2);
			wakeupskill = skillInfo;
		} else if (go.name.Equals ("skill_button_3")) {
			SkillDataInfo skillInfo = GetSkill (3);
			wakeupskill = skillInfo;
		} else if (go.name.Equals ("skill_button_4")) {
			SkillDataInfo skillInfo = GetSkill (4);
			wakeupskill = skillInfo;
		}

		// Only the press shows the tooltip; releasing does not hide it.
		if (ispress) {
			m_skillToolTip.SetEnable2 (m_skillToolTip.transform, wakeupskill, 1, "");	
		}
	}
	
	private SkillDataInfo GetSkill(int skillIndex)
	{
		// Any index outside 1 to 4 falls back to skill 1. The lookup result is returned as it is,
		// so it can be whatever GetSkillDataInfo gives for an unknown id.
		int skillid = 0;
		
		if(skillIndex == 1)
		{
			skillid = currenthero.skill_id_1;
		}
		else if(skillIndex == 2)
		{
			skillid = currenthero.skill_id_2;
		}
		else if(skillIndex == 3)
		{
			skillid = currenthero.skill_id_3;
		}
		else if(skillIndex == 4)
		{
			skillid = currenthero.skill_id_4;
		}
		else
		{
			skillid = currenthero.skill_id_1;
		}
		
		SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
		
		
		
		return skillInfo;
	}
	
	private void OnSkill(GameObject go)
	{		
		string animate = string.Empty;
		string fx = null;
		// Each branch follows the same steps for skills 1 to 3. It cancels running coroutines and
		// reads the clip and effect names. It returns if there is no Animation, if the Animation
		// object's name equals the clip name, or if the clip is missing. Otherwise it replays the
		// clip from the start and shows the effect. It then sets m_anitimer and schedules the
		// return to idle to the clip length, so the idle cycle does not cut in.
		if (go.name.Equals (skill1)) {
			StopAllCoroutines ();
			SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_1);
			if(skillInfo != null)
			{
				animate = skillInfo.action_fx;
				fx = skillInfo.fx;
			}
			if (m_animation == null) {
				Debug.LogError("the animation is null, skill id is " + currenthero.skill_id_1);
				return;
			}
			if(m_animation.name.CompareTo(animate) == 0) {
				return;
			}
			if (m_animation.GetClip(animate) == null) {
				return;
			}
			
			float a_time = m_animation[animate].length;
			m_animation[animate].time = 0;
			m_animation.CrossFade (animate);
			m_anitimer = a_time;
			showFX(fx);
			StopCoroutine("PlayModelDefaultAnimation");
			StartCoroutine("PlayModelDefaultAnimation", a_time);
		} else if (go.name.Equals (skill2)) {
			StopAllCoroutines ();
			SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_2);
			if(skillInfo != null)
			{
				animate = skillInfo.action_fx;
				fx = skillInfo.fx;
			}
			if (m_animation == null) {
				Debug.LogError("the animation is null, skill id is " + currenthero.skill_id_2);
				return;
			}
			if(m_animation.name.CompareTo(animate) == 0) {
				return;
			}
			if (m_animation.GetClip(animate) == null) {
				return;
			}
			
			float a_time = m_animation[animate].length;
			m_animation[animate].time = 0;
			m_animation.CrossFade (animate);
			m_anitimer = a_time;
			showFX(fx);
			StopCoroutine("PlayModelDefaultAnimation");
			StartCoroutine("PlayModelDefaultAnimation", a_time);
		} else if (go.name.Equals (skill3)) {
			StopAllCoroutines ();
			SkillDataInfo skillInfo = SkillConfigInfo.Share().GetSkillDataInfo(currenthero.skill_id_3);
			if(skillInfo != null)
			{
				animate = skillInfo.action_fx;
				fx = skillInfo.fx;
			}
			if (m_animation == null) {
				Debug.LogError("the animation is null, skill id is " + currenthero.skill_id_3);
				return;
			}
			if(m_animation.name.CompareTo(animate) == 0) {
				return;
			}
			if (m_animation.GetClip(animate) == null) {
				return;
			}
			
			float a_time = m_animation[animate].length;
			m_animation[animate].time = 0;
			m_animation.CrossFade (animate);
			m_anitimer = a_time;
			showFX(fx);
			StopCoroutine("PlayModelDefaultAnimation");
			StartCoroutine("PlayModelDefaultAnimation", a_time);
		}
	}
	
	// 播放特效
	private void showFX(string fx)
	{
		// 如果当前已经存有特效，先将它删除
		if (fxObj) {
			// The Unity object's boolean test is false for both null and destroyed objects.
			GameObject.Destroy(fxObj);
		}
		// 处理可能出现的路径符号, clip example: "zhujuexing1/Sphere/anthor_7400_4"
		int pos = fx.LastIndexOf('/');       
		// Only text after the last slash is kept, for example "fx/root/spark" becomes "spark". A
		// slash at index 0 is not stripped because pos must be above 0.
		if (pos > 0) {
			fx = fx.Substring (pos + 1);       
		}
		// 如果有特效, 就在骨骼上挂载特效
		if (!string.IsNullOrEmpty (fx)) {
			// Effects are matched by prefab name against the model's ModelEffect.arrEffect, and
			// the first match wins. No match spawns nothing.
			ModelEffect modelEffect = model.GetComponent <ModelEffect> ();
			if (modelEffect && modelEffect.arrEffect != null) {
				int l = modelEffect.arrEffect.Length;
				for (int i = 0; i < l; i++) {
					GameObject go = modelEffect.arrEffect [i];
					if (go != null && go.name == fx) {
						fxObj = GameObject.Instantiate (modelEffect.arrEffect [i]);  
						// The copy stays inactive while it is parented and its local transform
						// reset. It becomes active only at its final place on the model.
						fxObj.SetActive (false);
						fxObj.transform.parent = model.transform;
						fxObj.transform.localScale = Vector3.one;	
						fxObj.transform.localPosition = Vector3.zero;	
						fxObj.transform.localEulerAngles = Vector3.zero;	
						fxObj.SetActive (true);
						break;
					}
				}
			}
		}
	}
	
	public void UpdateBasicProperty()
	{
		// Stores the container, but the rows themselves are looked up by name under mUIRoot.
		// userCardData must be set, for example by GetUsercard.
		basicProperty = GenericHelper.FindChildByName (mUIRoot, "BasicProperty");
		
		setBasicPropertyObjectList ();	
	}
	
	public void UpdateExtraProperty()
	{
		extraProperty = GenericHelper.FindChildByName (mUIRoot, "ExtraProperty");
		
		setExtraPropertyObjectList ();	
	}
	
	private void SetBasicValue(int index , string name , int value)
	{
		// Row objects are named with a two-digit index, for example index 5 gives "prop_item_05".
		var formatStr = string.Format ("prop_item_{0:D2}", index);
		var prop = GenericHelper.FindChildByName (mUIRoot, formatStr,true);
		var name_prop = GenericHelper.FindChildWidgetByName<UILabel> (prop, "label_prop_name",true);
		var value_prop = GenericHelper.FindChildWidgetByName<UILabel> (prop, "label_prop_value",true);
		name_prop.text = name;
		value_prop.text = value.ToString ();		
	}
	
	private void setBasicPropertyObjectList()
	{
		// Basic rows use indices 1 to 5, and the extra rows continue at 6 to 13, so both lists
		// share one prop_item numbering.
		SetBasicValue(1 , MLString.wuatttextlong , userCardData.physical_atk);
		SetBasicValue(2 , MLString.faatttextlong , userCardData.magic_atk);
		SetBasicValue(3 , MLString.hujiatextlong , userCardData.physical_def);
		SetBasicValue(4 , MLString.fakangtextlong , userCardData.magic_def);
		SetBasicValue(5 , MLString.lifetextlong , userCardData.life);
	}
	
	private void SetExtraValue(int index , string name , int value ,int add)
	{
		var formatStr = string.Format ("prop_item_{0:D2}", index);
		var prop = GenericHelper.FindChildByName (mUIRoot, formatStr,true);
		var name_prop = GenericHelper.FindChildWidgetByName<UILabel> (prop, "label_prop_name",true);
		var value_prop = GenericHelper.FindChildWidgetByName<UILabel> (prop, "label_prop_value",true);
		var add_prop = GenericHelper.FindChildWidgetByName<UILabel> (prop, "label_prop_add",true);
		name_prop.text = name;
		value_prop.text = value.ToString ();	
		// The bonus label reads "+N" and is shown only when N is above 0.
		add_prop.text = "+" + add;
		add_prop.gameObject.SetActive (add>0);
	}
	
	private void setExtraPropertyObjectList()
	{
		SetExtraValue(6 , MLString.Text00569 , userCardData.crit , (int)userCardData.crit_add);
		SetExtraValue(7 , MLString.Text00570, userCardData.crit_hurt , (int)userCardData.crit_hurt_add);
		// Attack speed has no bonus value, so its "+" label always stays hidden.
		SetExtraValue(8 , MLString.Text00571 , userCardData.GetAttackSpeed (userCardData.attack_speed_level) ,0);
		SetExtraValue(9 , MLString.Text00572 , userCardData.dodge , (int)userCardData.dodge_add);
		SetExtraValue(10 , MLString.Text00573 , userCardData.block , (int)userCardData.block_add);
		SetExtraValue(11 , MLString.Text00574 , userCardData.tough , (int)userCardData.tough_add);
		SetExtraValue(12 , MLString.Text00575 , userCardData.life_recover , (int)userCardData.life_recover_add);
		SetExtraValue(13 , MLString.XiXue , userCardData.suck_level , (int)userCardData.suck_level_add);
	}
	
	private void ShowModel()
	{	
		// This also cancels any pending WaitTime and PlayModelDefaultAnimation.
		StopAllCoroutines ();
		
				
		StartCoroutine (setHero ());			
	
	}
	
	private void OnPreHero(GameObject go)
	{
		if (isShowHero)
			return;
		m_skillToolTip.SetDisable();
		// Cards are matched by reference. Going back from index 0 wraps to the last card, so a
		// five-card list goes from 0 to 4. A card that is not in the list stays current, but the
		// UI is still refreshed.
		mcardlist = StateConstellationField.share.curherolist;
		if (mcardlist == null)
			return;
		for(int i=0;i<mcardlist.Count;i++)
		{
			if(currenthero == mcardlist[i])
			{
				if(i==0)
				{
					currenthero = mcardlist[mcardlist.Count - 1];
				}
				else
				{
					currenthero = mcardlist[i-1];
				}
				break;
			}
		}
		
		RefreshUI ();
	}
	
	private void OnNextHero(GameObject go)
	{
		if (isShowHero)
			return;
		m_skillToolTip.SetDisable();
		mcardlist = StateConstellationField.share.curherolist;
		if (mcardlist == null)
			return;
		for(int i=0;i<mcardlist.Count;i++)
		{
			if(currenthero == mcardlist[i])
			{
				// The last index wraps to 0, the mirror of OnPreHero.
				if(i==mcardlist.Count - 1)
				{
					currenthero = mcardlist[0];
				}
				else
				{
					currenthero = mcardlist[i+1];
				}
				break;
			}
		}
		
		RefreshUI ();
	}
	
	private void OnDragModel(GameObject go, Vector2 delta)
	{
		if (model == null)
			return;
		
		// Horizontal drag maps to rotation about world Y with the sign flipped, so delta.x = 10
		// turns the model -10 degrees.
		Vector3 rotate = new Vector3 (0,-delta.x,0);
		model.transform.Rotate (rotate, Space.World);
	}
	
	private void GetCardList()
	{
		if (cardlist != null) {
			cardlist.Clear ();
		}
		if (race == 0) {
			cardlist = source_userCardList;
		} else {
			foreach(UserCardData card in source_userCardList)
			{
				if(card.Card.race == race)
				{
					cardlist.Add(card);
				}
			}
		}
	}
	
	private IEnumerator setHero()
	{
		// Clearing these first makes dragging and UpdateModelAnimation skip while the image is
		// swapped.
		model = null;
		m_animation = null;
		
		// The HeroImage change waits until the end of the current frame before it runs.
		yield return new WaitForEndOfFrame();
		
		string mHeroModelName = currenthero.model;
		
		if(mHeroImage == null)
		{
			mHeroImage = ui.pgo_pivot.AddComponent<HeroImage>();
		}
		
		mHeroImage.type = HeroImage.Type.ANIMATION;
		mHeroImage.Change(ui.pgo_pivot,mHeroModelName,true,1f,"_home");
	}

	public void UpdateTouchPlayer()
	{
		bool isTouchDown = false;
		bool isTouchUp = false;
		float delta = 0;
		Camera NGUI3DCamera = StateManager.share.ngui_3d_camera;
		
		// Only the first touch is read: Began marks down, Ended marks up, and Moved supplies the
		// horizontal delta used for rotation.
		if(Input.touchCount > 0)
		{
			if(Input.touches[0].phase == TouchPhase.Began)
			{
				isTouchDown = true;
			}
			
			if(Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
			{
				isTouchUp = true;
			}
			
			if(Input.touches[0].phase == TouchPhase.Moved)
			{
				delta = Input.touches[0].deltaPosition.x;
			}
		}
		
		// On mouse down, see if we want to drag the player on NGUI's 3rd camera
		if (isTouchDown)
		{
			// Get the ray from the mouse camera, projecting it onto unity's 3rd camera
			// 摄像机从射线屏幕点
			// 实现连接两个世界的映射  
			Ray ray = NGUI3DCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// 进行射线碰撞检测  
			if( Physics.Raycast(ray, out hit, 2000, GenericHelper.GetLayerMask("player")) )
			{
				isHitModel = true;
			}
		}
		
		// If the touch is being released, clear the hit flag
		if (isTouchUp)
		{	
			isHitModel = false;
			if ( m_isRotateModel )
			{
				m_isRotateModel = false;
				if (model == null)
					return;
				
				Animation ani = model.GetComponent<Animation>();
				
				// Random.value can equal 1, which gives 9, so it is clamped to 8. For example 0.5
				// gives index 4, "attack". Across the nine slots, "attack" and "attack_A" each
				// fill three, "run" two and "idle" one.
				int inx = (int)( 9f * UnityEngine.Random.value );
				if(inx >= 9)
				{
					inx = 8;
				}
				string [] animations = new string[9]{
					"idle", "attack", "attack_A" ,"attack_A", "attack", "run",  "run", "attack",  "attack_A" };
				
				float a_time = ani[animations[inx]].length;
				
				ani[animations[inx]].time = 0;
				ani.CrossFade( animations[inx] );
				m_anitimer = a_time;
				StopCoroutine( "PlayModelDefaultAnimation" );
				StartCoroutine( "PlayModelDefaultAnimation", a_time);
				
				// A voice starts only when none is already playing. Range(0, 3) returns 0, 1 or 2.
				if( ! SoundPlayer2D.share.IsPlaying )
				{
					voiceID = UnityEngine.Random.Range( 0, 3 );
					SoundPlayer2D.share.PlayVoice (currenthero.model, (ResManager.VoiceType)voiceID );
				}
			}
		}
		
		if (isHitModel) {
			if(model != null)
			{
				model.transform.Rotate( new Vector3 (0f, - delta, 0f));
			}
			// This is raised on any frame the model is held, even without movement, so a plain tap
			// on the model also plays a random clip on release.
			m_isRotateModel = true;
		}
	}
	
	private void UpdateModelAnimation()
	{
		if ( model == null)
			return;
		
		m_anitimer -= Time.deltaTime;
		// Alternates clips each time the timer runs out. After idle_A it plays idle for at least
		// three idle lengths or a random wait of up to 20 s; for example a 2 s idle with random
		// 0.5 waits max(6, 10) = 10 s. It then plays idle_A once, timed 0.15 s short of its length
		// so the next crossfade starts before it ends.
		if ( m_anitimer <= 0 )
		{
			if (m_animation.GetClip ("idle_A") != null) {
				float nextTime = 5;
				if ( m_animation.IsPlaying( "idle_A" ) )
				{
					m_animation[ "idle" ].time = 0;
					nextTime = m_animation[ "idle" ].length * 3;
					m_animation.CrossFade( "idle", 0.2f );
					m_anitimer = Mathf.Max (nextTime, 20 * UnityEngine.Random.value);
				}
				else
				{
					m_animation[ "idle_A" ].time = 0;
					nextTime = m_animation[ "idle_A" ].length;
					m_animation.CrossFade( "idle_A", 0.2f );
					m_anitimer = nextTime - 0.15f;
				}
			} else {
				Debug.LogError( "no animation idle_A for " + model.name);
			}
		}
	}
	
	private IEnumerator PlayModelDefaultAnimation(float ds)
	{
		// Started by name, so StopCoroutine("PlayModelDefaultAnimation") can cancel it before it
		// fires.
		yield return new WaitForSeconds(ds);
		Animation ani = model.GetComponent<Animation>();
		
		ani.CrossFade("idle");
		if (fxObj) {
			GameObject.Destroy(fxObj);
		}
	}
	
	private void HideModel()
	{
		StopAllCoroutines ();
		model.SetActive (false);
	}

	public void OnHeroSource(GameObject go)
	{
		// The popup is shown by moving it onto the source button, and the model is hidden behind
		// it.
		SourceBox.transform.position = buttonSource.transform.position;
		HideModel ();
	}
	
	private GameObject setConstellationModel (Card2pb.Card config, string modelStr)
	{
		// The model is spawned turned 180 degrees about Y and kept inactive while it is parented
		// and set up.
		model = BasePlayer.CreateAnimatedModel (modelStr, pivot.transform.position, new Vector3 (0, 180, 0));
		model.SetActive (false);
		
		float scale;
		Vector3 old_Scale = model.transform.localScale;
		scale = old_Scale.x;
		
		model.transform.parent = pivot.transform;
		model.transform.localPosition = Vector3.zero;
		// Uniform scale is taken from the prefab's x scale.
		model.transform.localScale =  new Vector3 (scale, scale, scale);
		GenericHelper.SetLayer (model, "ngui"); 
		model.name = "player_model";
		
		model.SetActive (true);
		BoxCollider script = model.AddComponent<BoxCollider> ();
		// A 1×2×1 box centred at y = 1 spans the model's local height from 0 to 2. This is what
		// the touch raycast hits.
		script.size = new Vector3 (1, 2.0f, 1);
		script.center = new Vector3 (0, 1.0f, 0);
		
		GameObject runsmoke =  GenericHelper.FindChildByName(model,"run_smoke");
		if(runsmoke != null){	
			runsmoke.SetActive(false);	
		}
		GameObject bip01 = GenericHelper.FindChildByName (model, "Bip01");
		// Bip01 is switched off and straight back on when present.
		if (bip01 != null) {
			bip01.SetActive (false);
		}
		
		if(bip01 != null)
		{
			bip01.SetActive (true);
		}
		
		return model;
	}
	
	private void OnCloseSource(GameObject go)
	{
		// The popup is hidden by moving it off-screen to x = -1000, not by deactivating it, and
		// the model is shown again.
		SourceBox.transform.position = new Vector3(-1000, 0, 0);
		ShowModel ();
	}
	
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		// The back key behaves like the back button. The supplied actions are ignored.
		OnBackCover (null);
	}
	
	public override void OnEnter()
	{
		mShare = this;
		
		// The order matters: CreateUI sets the root and `ui`, which Init and createAssets read,
		// then the child states are added.
		CreateUI ();
		
		Init ();
		AddStates ();
	}
	
	void ToState()
	{
		// Switches to no active child state.
		ChangeState (null);
	}
	
	public static StateConstellationPage share
	{
		get{
			return mShare;
		}
	}

	#region child
	protected StateStoneSource mStateStoneSource;

	public void ToStoneSource()
	{
		ChangeState (mStateStoneSource);
	}

	public void ToNull()
	{
		ChangeState (null, true);
	}

	protected void AddStates()
	{
		// Registers the stone-source child so ToStoneSource can switch to it, then leaves no child
		// active.
		mStateStoneSource = AddChild<StateStoneSource> (null);

		ToState ();
	}
	#endregion

	#region ui
	protected ui_scene_constellation_page ui;
	
	protected void CreateUI()
	{
		CreateUIRoot ("ui_new/ui_scene_constellation_page");
		// The generated binding component on the loaded root supplies the named widgets used
		// throughout, such as ui.pgo_pivot and the rank badges.
		ui = uiroot.GetComponent<ui_scene_constellation_page>();
	}
	#endregion
}
