/*
 * Runs a lucky-wheel event page. It builds the panel from a prefab, fills 18 wheel slots and the
 * buttons from the user's luckywheel data, and sends a spin request when a spin button is pressed.
 * A successful reply stores the rewards and the target slot, Turn2Item starts the spin, and Update
 * moves a highlight around the ring until it lands. ShowReward then steps through the reward
 * popups before ReUpdateUi refreshes the counts, and the Turnstate field keeps a second request
 * from starting while one is in flight or spinning. Card rewards open a hero panel with a loaded
 * 3D model the player can rotate, and a rank panel fills wrap lists from leaderboard and
 * score-reward data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
public class HuodongItemTurntable : HuodongItem
{
	/// <summary>
	/// Spin lifecycle: none is idle, quest means a request is waiting for its callback, turn means
	/// Update is stepping the highlight, and stop covers the reward popups after landing until
	/// ShowReward returns to none.
	/// </summary>
	public enum Turnstate
	{
		none,
		quest,
		turn,
		stop
	}

	/// <summary>
	/// Number of wheel slots. Slot objects are named item0 to item(itemnum-1), and reward_info is
	/// read with the same indices, so both must have at least this many entries.
	/// </summary>
	int itemnum = 18;
	/// <summary>
	/// Refreshed from GameRuntimeData.userinfo.luckywheel in UpdateHint and ReUpdateUi. Update only
	/// redraws the countdown once this has been set.
	/// </summary>
	private Card2pb.LuckyWheel wheel;
	/// <summary>
	/// Set to the latest instance in UpdateUI. InitRewardboxItem routes icon presses through it.
	/// </summary>
	public static HuodongItemTurntable share;

	GameObject mTurntablePanel;

	List<GameObject> Items;
	List<GameObject> fxs;
	/// <summary>
	/// Slot that currently carries the highlight. It is kept between spins, so the next spin starts
	/// from where the last one stopped.
	/// </summary>
	int curitemindex;
	int targetitemindex;
	/// <summary>
	/// Steps taken in the current spin. The spin ends when this equals stopindex.
	/// </summary>
	int passitems;
	int stopindex;

	Turnstate turnstate = Turnstate.none;
	/// <summary>
	/// Time gathered toward the next step. turnpertime is the current gap between steps, and
	/// turnpertimeadd lengthens that gap after each step so the wheel slows down.
	/// </summary>
	float turntime;
	float turnpertime;
	float turnpertimeadd = 0.003f;

	/// <summary>
	/// Rewards from the last successful spin reply. ShowReward clears them once they have been
	/// shown.
	/// </summary>
	List<Card2pb.RandReward> TargetReward;
	Card2pb.RandReward TargetReward_score;

	GameObject casino_light;
	Animator casino_light_ani;
	/// <summary>
	/// Rebuilds the panel from scratch each time: the old instance is destroyed, and a new one is
	/// added and wired only while this event is the selected one.
	/// </summary>
	protected override void UpdateUI()
	{
		share = this;
		GameObject.Destroy(mTurntablePanel);
		if (huodongInfo.isSelect){
			GameObject go = ResManager.LoadNGUIRes("ui_new/huodong_lucky_event");
			//更新界面
			mTurntablePanel = NGUITools.AddChild(m_parentUI.pgo_right_panel, go);
			RefreshUI();
		}
	}

	public override void DestroyMe()
	{
		base.DestroyMe();
		GameObject.Destroy(mTurntablePanel);
	}

	/// <summary>
	/// Unlike DestroyMe, this only removes the panel and clears the reference, so Update returns
	/// early until UpdateUI builds a new one.
	/// </summary>
	public override void DestroyPanel()
	{
		if (mTurntablePanel)
		{
			GameObject.Destroy(mTurntablePanel);
			mTurntablePanel = null;
		}
	}
	GameObject m_hint;//是否提示
    /// <summary>
    /// Collects the slot objects and their highlight effects in order, hides every effect, and
    /// wires the reward box, rank, help and light animator. It ends in ReUpdateUi, which fills the
    /// data-dependent parts. The lists are cleared before filling, so calling it again does not
    /// duplicate entries.
    /// </summary>
    public void RefreshUI()
	{
		if(Items == null)
		{
			Items = new List<GameObject>();
			fxs = new List<GameObject>();
		}else{
			Items.Clear();
			fxs.Clear();
		}
		// Slot i ends up at index i in both Items and fxs, so Update can index fxs with
		// curitemindex.
		for(int i = 0;i < itemnum; i++)
		{
			string name = "item" + i;
			GameObject item = GenericHelper.FindChildByName(mTurntablePanel,name);
			Items.Add(item);
			GameObject fx = GenericHelper.FindChildByName(item, "fx_huodong_square1");
			fx.SetActive(false);
			fxs.Add(fx);
		}
		//init special reward box
		InitRewardBox();

		//init rank
		GameObject rank = GenericHelper.FindChildByName(mTurntablePanel, "ui_lucky_rank", true);
		UILabel _mark = GenericHelper.FindChildWidgetByName<UILabel>(rank, "label_WoDePaiMing", true);
		// The rank label stays empty until a rank view writes it.
		_mark.text = string.Empty;

		GameObject rank_btn = GenericHelper.FindChildByName(mTurntablePanel, "btn_ranklist");
		GenericHelper.NGUIOnClickSound(rank_btn, OnBtnRank);

		//init turn help
		GameObject help_btn = GenericHelper.FindChildByName(mTurntablePanel, "btn_help");
		GenericHelper.NGUIOnClickSound(help_btn, OnBtnHelp);

		//init turn light
		casino_light = GenericHelper.FindChildByName(mTurntablePanel, "casino_light");
		casino_light_ani = casino_light.GetComponent<Animator>();
		// The light animator only runs during a spin. Turn2Item enables it, and Update disables it
		// on landing.
		casino_light_ani.enabled = false;
		ReUpdateUi();

	}

	/// <summary>
	/// Shows the hint sprite only when free spins remain and the event has time left. It returns
	/// early when m_opts is null or empty.
	/// </summary>
	public override void UpdateHint()
	{
		if(m_opts == null || m_opts.Count == 0)
			return;
		if(m_hint == null) 
		{
			m_hint = GenericHelper.FindChildByName(gameObject, "hint");
		}
			
		wheel = GameRuntimeData.userinfo.luckywheel;
		int free = wheel.free_times - wheel.free_use;
		// Seconds until the event ends. For example, end_time 5000 and server time 4000 give 1000,
		// which shows the hint if free spins remain. Zero or less hides it.
		int itimeleft = wheel.end_time - GameRuntimeData.userinfo.now_server_time;
		if(free > 0 && itimeleft > 0)
		{
            ui.sprite_hint.gameObject.SetActive(true);
		}
		else
		{
            ui.sprite_hint.gameObject.SetActive(false);
		}
	}


    /// <summary>
    /// Same condition as UpdateHint, available without an instance.
    /// </summary>
    public static bool isHint()
    {
        Card2pb.LuckyWheel wheel = GameRuntimeData.userinfo.luckywheel;
        int free = wheel.free_times - wheel.free_use;
        int itimeleft = wheel.end_time - GameRuntimeData.userinfo.now_server_time;
        return free > 0 && itimeleft > 0;
    }

	/// <summary>
	/// Redraws everything that changes after a spin: countdown, free or gem cost labels, ten-spin
	/// cost, button handlers, ticket icons, points to the next score tier, and the 18 slot rewards.
	/// </summary>
	void ReUpdateUi()
	{		
		wheel = GameRuntimeData.userinfo.luckywheel;
		int lefttime = wheel.end_time - GameRuntimeData.userinfo.now_server_time;

		// A finished event shows 00:00:00 instead of a negative time.
		if(lefttime < 0){
			lefttime = 0;
		}
		string strlefttime = TransformSecToTime(lefttime);
		UILabel timerefresh_label = GenericHelper.FindChildWidgetByName<UILabel>(mTurntablePanel, "label_lefttime");
		timerefresh_label.text = string.Format(MLString.TurnTableTimeRefresh, strlefttime);

		UILabel remanid_free = GenericHelper.FindChildWidgetByName<UILabel>(mTurntablePanel, "Label_btnfree", true);
		UILabel remanid_gem = GenericHelper.FindChildWidgetByName<UILabel>(mTurntablePanel, "Label_btnfreestone", true);

		int free = wheel.free_times - wheel.free_use;
		remanid_free.text = MLString.freehero;

		if(m_hint == null)
		{
			m_hint = GenericHelper.FindChildByName(gameObject, "hint");
		}
		// With free spins left, only the free label shows. Otherwise the single-spin gem cost
		// shows and both hint markers are turned off.
		if(free > 0){
			remanid_free.gameObject.SetActive(true);
			remanid_gem.gameObject.SetActive(false);
		}else{
			remanid_free.gameObject.SetActive(false);
			remanid_gem.gameObject.SetActive(true);
			remanid_gem.text = wheel.gem_cost.ToString();
			if(m_hint != null)
			{
				m_hint.SetActive(false);
			}
            ui.sprite_hint.gameObject.SetActive(false);
		}

		UILabel remanid_10times = GenericHelper.FindChildWidgetByName<UILabel>(mTurntablePanel, "Label_10timesstone");
		remanid_10times.text = wheel.gem_cost_ten.ToString();

		GameObject btn_1times = GenericHelper.FindChildByName(mTurntablePanel, "btn_free");
		// Handlers are attached again on every refresh.
		GenericHelper.NGUIOnClickSound(btn_1times, OnBtnfree);
		UILabel Label_Once = GenericHelper.FindChildWidgetByName<UILabel>(btn_1times, "Label_Once");
		Label_Once.text = MLString.TurnTableOnce;

		GameObject btn_10times = GenericHelper.FindChildByName(mTurntablePanel, "btn_10times");
		GenericHelper.NGUIOnClickSound(btn_10times, OnBtn10times);

		UITexture free_texture = GenericHelper.FindChildWidgetByName<UITexture>(btn_1times, "Texture");
		free_texture.mainTexture = ResManager.LoadTexture(GameInfoDatabase.FindItem (900121).image);
		UITexture times_texture = GenericHelper.FindChildWidgetByName<UITexture>(btn_10times, "Texture");
		times_texture.mainTexture = ResManager.LoadTexture(GameInfoDatabase.FindItem (900121).image);

		UILabel Label_Multi = GenericHelper.FindChildWidgetByName<UILabel>(btn_10times, "Label_Multi");
		Label_Multi.text = MLString.TurnTableMulti;

		int nextshow = 0;
		// Finds the first score_info entry above the current score. For example, tiers 100, 200,
		// 500 with a score of 150 give nextshow 200, and the label shows 50.
		for(int i = 0; i < wheel.score_info.Count; i++){
			if(wheel.score_info[i].score > wheel.score){
				nextshow = wheel.score_info[i].score;
				break;
			}
		}
		// When no tier is higher, nextshow stays 0 and the difference is clamped to 0 instead of
		// going negative.
		int n2max = nextshow - wheel.score;
		if(n2max < 0) n2max = 0;
		UILabel advance = GenericHelper.FindChildWidgetByName<UILabel>(mTurntablePanel, "label_lefttimes");
		string sss = string.Format(MLString.vectornum, n2max);
		advance.text = string.Format(MLString.TurnTableRewardLimit, sss);
		//init items
		for(int i=0;i<itemnum;i++)
		{
			// Only the first detail of each slot's reward is shown. A slot with no details is
			// reset and left without an icon.
			List<Card2pb.RandRewardDetail> details = RewardUtils.Convert(wheel.reward_info[i]);
			if(details.Count == 0)
			{
				InitItem(Items[i], null);
			}else{
				InitItem(Items[i], details[0]);
			}
		}
	}

	/// <summary>
	/// Returns true as soon as one inventory entry with item id 900121 holds at least totalReq. It
	/// does not add counts across several entries.
	/// </summary>
	bool HaveEnoughItem(int totalReq)
	{
		foreach (KeyValuePair<int, Card2pb.UserItem> pair in GameRuntimeData.GameUserInfo.userItem)
		{
			if (pair.Value.item_id == 900121 && pair.Value.number >= totalReq)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Fills one wheel slot. Card rewards open the hero panel on click, and other rewards show a
	/// tooltip while pressed and display their quantity.
	/// </summary>
	void InitItem(GameObject item, Card2pb.RandRewardDetail detail)
	{
		UISprite light = GenericHelper.FindChildWidgetByName<UISprite>(item, "light", true);
		light.gameObject.SetActive(false);

		// Empty slots keep their light hidden and skip the rest of the setup.
		if(detail == null)
			return;
		item.GetComponent<Collider>().enabled = false;
		
		GameObject icon = GenericHelper.FindChildByName(item, "gadget_icon");
		Icons icons = null;
		if (icon != null) {
			icons = Icons.Get(icon);
			icons.Init(detail);
			if (detail.type != (int)RewardType.Card) {
				icons.TipText = detail.object_num.ToString();
			}
    		icons.EnableCollider();
		}

		// Card icons lose the press tooltip so a click opens the hero panel instead. Other icons
		// get the tooltip handler.
		if(detail.type == (int)RewardType.Card){
			GenericHelper.NGUIOnClickSound(icon, delegate(GameObject go) {
				OnTurnTableReward(detail);
			});
			UIEventListener.Get(icon).onPress = null;

		}else{
			UIEventListener.Get(icon).onPress = OnImageTips;

		}
		// The light frame marks card rewards.
		RewardInfo reward = new RewardInfo(detail);
		if (reward.ObjectType == RewardType.Card) {
			light.gameObject.SetActive(true);
		}
		
	}

	Animation m_animation;
	GameObject pivot;
	GameObject model;
	bool IsFinishAni;
	bool IsModelLoad;
	string speakName;
	GameObject heropanel;

	/// <summary>
	/// Coroutine that replaces the hero model. It removes the old one, waits 0.1 s, then polls each
	/// frame until the asset bundle manager reports everything loaded before creating the model.
	/// </summary>
	IEnumerator setHero(Card2pb.Card card)
	{
		if(model != null){
			GameObject.Destroy(model);
			model = null;
		}
		Card2pb.Card config = card;

		pivot = GenericHelper.FindChildByName(m_parentUI.pgo_right_panel, "pivot3d");
		yield return new WaitForSeconds(0.1f);
		string modelStr = config.model;
		speakName = config.model;

		AssetBundleManager.Get().Load(modelStr);
		while (!AssetBundleManager.Get().IsAllLoad())
		{
			yield return new WaitForEndOfFrame();
		}

		// Setting IsModelLoad and IsFinishAni at the end lets Update start the idle cycle and
		// touch handling only once a model exists.
		model = setConstellationModel(config, modelStr);

		m_animation = model.gameObject.GetComponent<Animation>();
		IsModelLoad = true;
		IsFinishAni = true;
	}
	
	/// <summary>
	/// Creates the animated model under the pivot3d object. It moves the model to the ngui layer
	/// and adds a collider sized for raycasts, so UpdateTouchPlayer can detect touches on it.
	/// </summary>
	GameObject setConstellationModel(Card2pb.Card config, string modelStr)
	{
		model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0, 180, 0));
		
		float mScale;
		// The scale is read before parenting and applied again afterwards, because assigning
		// transform.parent keeps world scale by changing localScale.
		mScale = model.transform.localScale.x;
		model.transform.parent = pivot.transform;
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.transform.localScale = new Vector3(mScale, mScale, mScale);
		
		GenericHelper.SetLayer(model, "ngui");
		model.name = "player_model";
		BoxCollider col1 = model.AddComponent<BoxCollider>();
		col1.size = new Vector3(1.0f,2.0f,1.0f);
		col1.center = new Vector3(0.0f,1.0f,0.0f);
		
		GameObject _run_smoke = GenericHelper.FindChildByName(model, "run_smoke", false);
		if(_run_smoke != null)
		{
			_run_smoke.SetActive(false);
		}
			
		GameObject obj = GenericHelper.FindChildByName(model, "Bip01", false);
		if (obj != null)
		{
			obj.SetActive(false);
			obj.SetActive(true);
		}
		return model;
	}

	/// <summary>
	/// One pass of the showcase loop: idle, then attack, skill_1, skill_2, skill_3 and run, each
	/// followed by a 5 s idle. Update starts a new pass whenever IsFinishAni is true again.
	/// </summary>
	IEnumerator UpdateModelDefaultAnimation()
	{
		// This runs before the first yield, so Update sees false in the same frame and does not
		// start a second pass.
		IsFinishAni = false;
		if(model != null)
		{
			Animation ani = model.GetComponent<Animation>();
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(ani["idle"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5f);
			if(ani != null)
			{
				ani.CrossFade("attack");
			}
			yield return new WaitForSeconds(ani["attack"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5f);
			if(ani != null)
			{
				ani.CrossFade("skill_1");
			}
			yield return new WaitForSeconds(ani["skill_1"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5f);
			if(ani != null)
			{
				ani.CrossFade("skill_2");
			}
			yield return new WaitForSeconds(ani["skill_2"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5f);
			if(ani != null)
			{
				ani.CrossFade("skill_3");
			}
			yield return new WaitForSeconds(ani["skill_3"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5f);
			if(ani != null)
			{
				ani.CrossFade("run");
			}
			yield return new WaitForSeconds(ani["run"].length);
			if(ani != null)
			{
				ani.CrossFade("idle");
			}
			yield return new WaitForSeconds(5f);

		}
		IsFinishAni = true;
	}

	/// <summary>
	/// Opens the hero panel for a card reward. The panel is created once and reused. The method
	/// starts the model load and fills the name, star, descriptions and four skill slots.
	/// </summary>
	void OnTurnTableReward(Card2pb.RandRewardDetail _detail)
	{
		Card2pb.RandRewardDetail detail = _detail;
		RewardInfo reward = new RewardInfo(detail);

		if(heropanel == null)
		{
			GameObject _heropanel = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
			heropanel = NGUITools.AddChild(m_parentUI.pgo_right_panel, _heropanel);
		}
		heropanel.SetActive(true);
		GameObject m_btnClose = GenericHelper.FindChildByName(heropanel, "btn_close");
		GenericHelper.NGUIOnClickSound(m_btnClose, OnHeroPanelClose);

		Card2pb.Card cardConfig = GameInfoDatabase.FindCard(detail.object_id);

		// The model loads asynchronously, so the text below is filled before the model appears.
		StartCoroutine(setHero(cardConfig));

		UILabel name_label = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name");
		name_label.text = reward.ObjectName;
		UISprite star = GenericHelper.FindChildWidgetByName<UISprite>(name_label.gameObject, "Sprite");
		if(!string.IsNullOrEmpty(reward.StarImageName)){
			star.gameObject.SetActive(true);
			star.spriteName = reward.StarImageName;
		}
		
		UILabel label_desc1 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1");
		label_desc1.text = cardConfig.vocation_des().Replace('\n', ' ');

		UILabel label_desc2 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2");
		label_desc2.text = reward.ObjectDesc;

		//detail advance 1-4
		for(int ii=1;ii<=4;ii++)
		{
			// Skill slots are named Skill1 to Skill4. Missing slots are skipped.
			string skillstr = "Skill" + ii;
			GameObject _skillItem = GenericHelper.FindChildByName(heropanel, skillstr, false);

			if(_skillItem == null)
				continue;
			GameObject highlight = GenericHelper.FindChildByName(_skillItem, "highlight1");
			if(highlight != null){
				highlight.SetActive(false);
			}

			GameObject skill = GenericHelper.FindChildByName(_skillItem, "skill");

			// The index and detail are stored on the skill object, so OnSkill knows which skill
			// and card were clicked.
			TmpSkillItem si = TmpSkillItem.GetItem(skill);
			si.index = ii;
			si.detail = detail;
			GenericHelper.NGUIOnClickSound(skill, OnSkill);

			UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(_skillItem, "icon");
			GameObject lockg = GenericHelper.FindChildByName(_skillItem, "lock");
			lockg.SetActive(false);

			// Maps slot number to the card's skill id. A skill without config data hides its icon.
			int skillid = 0;
			switch(ii){
			case 1:
				skillid = cardConfig.skill_id_1;
				break;
			case 2:
				skillid = cardConfig.skill_id_2;
				break;
			case 3:
				skillid = cardConfig.skill_id_3;
				break;
			case 4:
				skillid = cardConfig.skill_id_4;
				break;
			}
			SkillDataInfo sdi = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
			if(sdi == null)
			{
				icon.enabled = false;
				lockg.SetActive(false);
			}
			else
			{
				icon.enabled = true;
				icon.mainTexture = ResManager.LoadTexture(sdi.icon);
			}

			// curskill is kept between openings, so the previously chosen skill is shown again,
			// starting from 1.
			if(ii == curskill)
			{
				UpdateCurSkill(ii, detail);
			}
		}
	}

	/// <summary>
	/// Switches the selected skill: it removes the highlight from the old slot, reads the new index
	/// from the clicked object, and lets UpdateCurSkill highlight it and fill the texts.
	/// </summary>
	void OnSkill(GameObject go)
	{
		string skillstr = "Skill" + curskill;
		GameObject _skillItem = GenericHelper.FindChildByName(heropanel, skillstr, false);
		
		if(_skillItem == null)
			return;
		GameObject highlight = GenericHelper.FindChildByName(_skillItem, "highlight1");
		if(highlight != null){
			highlight.SetActive(false);
		}

		TmpSkillItem si = TmpSkillItem.GetItem(go);
		curskill = si.index;
		Card2pb.RandRewardDetail detail = si.detail;
		UpdateCurSkill(curskill, detail);
	}

	/// <summary>
	/// Writes the skill name and description for the slot and highlights it. A missing slot or
	/// missing skill data leaves the panel unchanged.
	/// </summary>
	void UpdateCurSkill(int index, Card2pb.RandRewardDetail detail)
	{
		string skillstr = "Skill" + index;
		GameObject _skillItem = GenericHelper.FindChildByName(heropanel, skillstr, false);
		if(_skillItem == null)
			return;
		Card2pb.Card cardConfig = GameInfoDatabase.FindCard(detail.object_id);
		int skillid = 0;
		switch(index){
		case 1:
			skillid = cardConfig.skill_id_1;
			break;
		case 2:
			skillid = cardConfig.skill_id_2;
			break;
		case 3:
			skillid = cardConfig.skill_id_3;
			break;
		case 4:
			skillid = cardConfig.skill_id_4;
			break;
		}
		SkillDataInfo sdi = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
		if(sdi == null)
			return;
		UILabel skillname = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name");
		skillname.text = sdi.name;
		UILabel desc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc");
		string tmpstring = SkillDescCache.Share().GetDesc(sdi, 0, true);
		desc.text = tmpstring;

		GameObject highlight = GenericHelper.FindChildByName(_skillItem, "highlight1");
		if(highlight != null){
			highlight.SetActive(true);
		}

	}
	
	/// <summary>
	/// The panel is only hidden, so the next OnTurnTableReward reuses it.
	/// </summary>
	void OnHeroPanelClose(GameObject go)
	{
		heropanel.SetActive(false);
	}	

	/// <summary>
	/// Timer and delay for the idle light cycle. rest starts at 0, so the first light turns on at
	/// once.
	/// </summary>
	float oldtime;
	float rest;
	
	int light = 0;
	GameObject fx_glow;//点亮光效
	/// <summary>
	/// Last server second shown on the countdown.
	/// </summary>
	int lastsevertime;
	/// <summary>
	/// Per-frame driver. It refreshes the countdown once per server second, advances a spin or runs
	/// the idle lights, and keeps the hero model's animation and touch input going.
	/// </summary>
	void Update()
	{
		if(mTurntablePanel == null)
			return;
			
		// The label is looked up again only when the server time changes, not every frame.
		if(wheel != null && GameRuntimeData.userinfo.now_server_time != lastsevertime){
			lastsevertime = GameRuntimeData.userinfo.now_server_time;
			int lefttime = wheel.end_time - GameRuntimeData.userinfo.now_server_time;
			if(lefttime < 0){
				lefttime = 0;
			}
			string strlefttime = TransformSecToTime(lefttime);
			UILabel timerefresh_label = GenericHelper.FindChildWidgetByName<UILabel>(mTurntablePanel, "label_lefttime");
			timerefresh_label.text = string.Format(MLString.TurnTableTimeRefresh, strlefttime);
			
		}
		if(turnstate == Turnstate.turn)
		{
			turntime += Time.deltaTime;
			// At most one step is taken per frame. The leftover time is carried over instead of
			// being reset.
			if(turntime >= turnpertime){
				fxs[curitemindex].SetActive(false);
				curitemindex ++;
				curitemindex %= itemnum;
				fxs[curitemindex].SetActive(true);
				turntime -= turnpertime;
				// The gap grows after each step. For a single spin from 0.01 s by 0.003 s, 42
				// steps take about 0.42 + 0.003 × 861 ≈ 3.0 s in total.
				turnpertime += turnpertimeadd;
				passitems ++;

				// On landing, the spin moves to stop and ShowReward starts at its first stage.
				if(passitems == stopindex)
				{
					turnstate = Turnstate.stop;
					casino_light_ani.enabled = false;
					showrewardstate = 0;
					ShowReward();
				}
			}
		}else{
			// Between spins, one random light is lit for 0.5 s and then turned off for 1 s.
			oldtime += Time.deltaTime;
			if(light == 0)
			{
				if(oldtime >= rest)
				{
					oldtime = 0;
					light = 1;
					// The int Random.Range excludes its upper bound, so ids run from 1 to 46 and
					// are formatted as two digits, such as cl07.
					int lightid = UnityEngine.Random.Range(1, 47);
					GameObject go = GenericHelper.FindChildByName(casino_light,string.Format("cl{0:D2}",lightid));
					fx_glow = GenericHelper.FindChildByName(go, "fx_glow", true);
					fx_glow.SetActive(true);
				}
			}else{
				if(oldtime >= 0.5f){
					oldtime = 0;
					light = 0;
					rest = 1;
					if(fx_glow != null)
					{
						fx_glow.SetActive(false);
					}
				}
			}
		}
		if(IsModelLoad)
		{
			//hero
			if (IsFinishAni)
			{
				// A new showcase pass starts only after the last one has finished or was ended by
				// PlayModelDefaultAnimation.
				StartCoroutine(UpdateModelDefaultAnimation());
			}
            
			UpdateTouchPlayer();
		}

	}
	/// <summary>
	/// Handles the first touch only. Began on the model starts a drag, Moved rotates the model by
	/// the horizontal delta, and Stationary ends the drag and plays a random reaction if the model
	/// was rotated.
	/// </summary>
	void UpdateTouchPlayer()
	{
		bool bTouch = false;
		bool bTouchStop = false;
		float fDelta = 0;
		Camera cam = StateManager.share.ngui_3d_camera;

		if (Input.touchCount > 0)
		{
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				bTouch = true;
				
			}
			
			if (Input.touches[0].phase == TouchPhase.Stationary && Input.touches[0].phase != TouchPhase.Canceled)
			{
				bTouchStop = true;
					
			}
			
			if (Input.touches[0].phase == TouchPhase.Moved)
			{				
				fDelta = Input.touches[0].deltaPosition.x;
			}
		}
		if (bTouch)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The ray only counts when it hits the model's own collider on the ngui layer within
			// 2000 units.
			if (Physics.Raycast(ray, out hit, 2000, GenericHelper.GetLayerMask("ngui")) && hit.collider.gameObject == model)
			{
				isHitModel = true;				
			}
		}
		else 
		if (bTouchStop)
		{
			isHitModel = false;
			if (m_isRotateModel)
			{
				m_isRotateModel = false;
				
				if (model == null) return;

				Animation ani = model.GetComponent<Animation>();
				
				// Random.value can return 1.0, which would give 9, so it is clamped to 8 to stay
				// inside the nine-entry table.
				int r = (int)(9 * UnityEngine.Random.value);

				if (r >= 9) r = 8;

				string[] info = new string[9] {
					"idle",
					"attack",
					"attack_A",
					"attack_A",
					"attack",
					"run",
					"run",
					"attack",
					"attack_A"
				};

				float length = ani[info[r]].length;
				ani[info[r]].time = 0.0f;
				ani.CrossFade(info[r]);
				m_anitimer = length;

				// This stops every coroutine on this component, including the running showcase
				// pass. PlayModelDefaultAnimation then sets IsFinishAni after the reaction clip,
				// so Update can start a new pass.
				StopAllCoroutines();
				StartCoroutine(PlayModelDefaultAnimation(length));
				// Picks a voice type from 0 to 2, since the upper bound is excluded.
				voiceID = UnityEngine.Random.Range(0, 3);
				SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
			}
		}
		if(isHitModel)
		{
			if (model != null)
			{
				// Negative delta: dragging right turns the model the other way around its Y axis.
				model.transform.Rotate(new Vector3(0, -fDelta, 0));
			}
			m_isRotateModel = true;			
		}
	}

	bool isHitModel;
	bool m_isRotateModel;

	float m_anitimer = 3.0f;
	int curskill = 1;
	int voiceID = -1;
	/// <summary>
	/// Waits for the reaction clip, then allows Update to restart the showcase and crossfades to
	/// idle if the model still exists.
	/// </summary>
	IEnumerator PlayModelDefaultAnimation(float ds)
	{
		yield return new WaitForSeconds(ds);
		IsFinishAni = true;
		if (this == null || model == null || m_animation == null) yield break;
		m_animation.CrossFade("idle");
	}

	//show reward
	GameObject rewardbox;//宝箱信息
	/// <summary>
	/// Up to ten result slots of the multi-reward box, item1 to item10.
	/// </summary>
	List<GameObject> RewardboxItems;
	/// <summary>
	/// Stage of ShowReward: 0 shows the spin rewards, 1 shows the score reward tip, and 2 finishes.
	/// </summary>
	int showrewardstate = 0;// reward score rewardinfo
	GameObject btn_getreward;
	List<Card2pb.RandRewardDetail> CurShowDetails;
	UILabel rewardstitle;
	/// <summary>
	/// Collects the ten box slots, hides the box, and wires its collect button to OnGetReward.
	/// </summary>
	void InitRewardBox()
	{
		if(RewardboxItems == null){
			RewardboxItems = new List<GameObject>();
		}
		RewardboxItems.Clear();
		rewardbox = GenericHelper.FindChildByName(mTurntablePanel, "luckyreward_box");
		for(int i = 1;i <= 10; i++)
		{
			string name = "item" + i;
			GameObject item = GenericHelper.FindChildByName(rewardbox,name);
			RewardboxItems.Add(item);
		}
		rewardbox.SetActive(false);
		btn_getreward = GenericHelper.FindChildByName(rewardbox, "btn_getreward");
		GenericHelper.NGUIOnClickSound(btn_getreward, OnGetReward);
		rewardstitle = GenericHelper.FindChildWidgetByName<UILabel>(rewardbox, "Label_title");
	}

	/// <summary>
	/// Steps through the reward popups one at a time. Each popup, or the box's collect button,
	/// calls this method again to go to the next stage. A stage with nothing to show falls through
	/// to the next one in the same call, and the last stage returns the wheel to none and refreshes
	/// the UI.
	/// </summary>
	void ShowReward()
	{
		// One reward uses the single RewardShow popup. Several rewards use the list box.
		if(showrewardstate == 0){
			showrewardstate = 1;
			if(TargetReward != null){
				if(TargetReward.Count == 1)
				{
					RewardShow.Create(m_parentUI.pgo_right_panel).Init(TargetReward[0], ShowReward);
				}else
				{
					ShowRewardListBox(TargetReward);
				}
				return;
			}
		}
		if(showrewardstate == 1){
			showrewardstate = 2;
			TargetReward = null;
			if(TargetReward_score != null){
				TopbarPanel.PopupTip(string.Empty, MLString.turntab_extrewardinfo1, ShowReward);
				return;
			}
		}
		// Only here does turnstate go back to none, so new spin requests are blocked until every
		// popup has been closed.
		if(showrewardstate == 2){
			showrewardstate = 0;
			TargetReward_score = null;
			turnstate = Turnstate.none;
			ReUpdateUi();	
		}
	}
	/// <summary>
	/// Flattens each reward to its first detail, skipping rewards with none, before filling the
	/// box.
	/// </summary>
	void ShowRewardListBox(List<Card2pb.RandReward> rewards)
	{
		List<Card2pb.RandRewardDetail> _detail = new List<Card2pb.RandRewardDetail>();
		for(int i = 0;i < rewards.Count; i++){
			List<Card2pb.RandRewardDetail> details = RewardUtils.Convert(rewards[i]);
			if(details.Count > 0){
				_detail.Add(details[0]);
			}
		}

		ShowRewardDetailListBox(0, _detail);
	}
	
	/// <summary>
	/// Hides all ten slots, then shows and fills one per detail. Details beyond the tenth are not
	/// shown.
	/// </summary>
	void ShowRewardDetailListBox(int rewardtype, List<Card2pb.RandRewardDetail> details)
	{
		CurShowDetails = details;
		rewardbox.SetActive(true);
		rewardstitle.text = MLString.turntab_rewardtitle;

		for(int i = 0;i < RewardboxItems.Count; i++){
			RewardboxItems[i].SetActive(false);
		}

		for(int i = 0;i < details.Count; i++){
			if(i >= 10)
				break;
			RewardboxItems[i].SetActive(true);

			//init item
			InitRewardboxItem(RewardboxItems[i], details[i]);
		}
	}

	/// <summary>
	/// Same layout as InitItem, but every icon gets the press tooltip, including cards.
	/// </summary>
	void InitRewardboxItem(GameObject go, Card2pb.RandRewardDetail detail){
		UISprite light = GenericHelper.FindChildWidgetByName<UISprite>(go, "light");
		light.gameObject.SetActive(false);
		
		go.GetComponent<Collider>().enabled = false;
		
		GameObject icon = GenericHelper.FindChildByName(go, "gadget_icon");
		Icons icons = null;
		if (icon != null) {
			icons = Icons.Get(icon);
			icons.Init(detail);
			if (detail.type != (int)RewardType.Card) {
				icons.TipText = detail.object_num.ToString();
			}
			icons.EnableCollider();
		}
		
		// The tooltip goes through the static share instance set in UpdateUI.
		UIEventListener.Get(icon).onPress = share.OnImageTips;

		RewardInfo reward = new RewardInfo(detail);
		if (reward.ObjectType == RewardType.Card) {
			light.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Closing the box moves ShowReward to its next stage.
	/// </summary>
	void OnGetReward(GameObject go)
	{
		rewardbox.SetActive(false);
		ShowReward();
	}

	/// <summary>
	/// Starts a spin that ends on slot index. It always makes two full laps and then moves forward
	/// to the target.
	/// </summary>
	void Turn2Item(int times, int index)
	{
		turnstate = Turnstate.turn;
		casino_light_ani.enabled = true;

		targetitemindex = index;
		passitems = 0;
		// Forward distance around the ring. For example, from slot 15 to slot 3 this gives -12 +
		// 18 = 6, so stopindex is 36 + 6 = 42, and (15 + 42) % 18 lands on 3. When the target is
		// the current slot, the spin is exactly two laps.
		int clockwise = index - curitemindex;
		if(clockwise < 0){
			clockwise += itemnum;
		}
		//送两圈
		stopindex = 2 * itemnum + clockwise;
		turntime = 0;

		// Ten-spin replies use much shorter gaps: 42 steps from 0.001 s by 0.001 s take about 0.9
		// s. Any other times value keeps the previous gap settings.
		if(times == 1){
			turnpertime = 0.01f;
			turnpertimeadd = 0.003f;
		}else if(times == 10){
			turnpertime = 0.001f;
			turnpertimeadd = 0.001f;
		}
		
		// Lights the start slot so the highlight is visible before the first step.
		fxs[curitemindex].SetActive(true);
	}

	

	void OnBtnfree(GameObject go)
	{
		// Either one ticket item or a remaining free spin is enough to send the request.
		if(HaveEnoughItem(1) || wheel.free_times - wheel.free_use > 0)
		{
			// The ticket and free-spin check comes first, so a player without either gets the tip even while a
			// spin is running. After the check, quest blocks a second request until the callback
			// resolves it.
			if(turnstate != Turnstate.none)
				return;
			turnstate = Turnstate.quest;

			Card2pb.GetLuckyWheelRewardRequest req = new Card2pb.GetLuckyWheelRewardRequest();
			// Type 1 is the single spin. OnBtn10times sends type 2.
			req.type = 1;
			//api 寻宝
			WWWRequest reqq = WWWRequestHelper.SendRequest2<Card2pb.GetLuckyWheelRewardRequest,Card2pb.GetLuckyWheelRewardResponse>(WWWURL.getLuckyWheelReward, req,GetLuckyWheelReward1Callback);
		}else{
			TopbarPanel.PopupTip(string.Empty, MLString.itemIsNotEnough_1);
		}

	}

	/// <summary>
	/// Code 1 carries the rewards, the score reward and the landing slot in key. Codes 2 to 4
	/// return to none with a tip, and a null reply returns to none silently.
	/// </summary>
	void GetLuckyWheelReward1Callback(Card2pb.GetLuckyWheelRewardResponse response)
	{

		if(response == null){
			turnstate = Turnstate.none;
			return ;
		}

		if (response.code == 1) {
			TargetReward = response.reward;
			TargetReward_score = response.score_reward;
			// The key is used directly as a slot index in fxs, so it is expected to lie between 0
			// and itemnum-1.
			int index = response.key;

			Turn2Item(1, index);

		}else if(response.code == 2){
			turnstate = Turnstate.none;

			TopbarPanel.PopupTip(string.Empty, MLString.itemIsNotEnough_1);
		}else if(response.code == 3){
			turnstate = Turnstate.none;
			
			TopbarPanel.PopupTip(string.Empty, MLString.turntab_fail3);
		}else if(response.code == 4){
			turnstate = Turnstate.none;
			
			TopbarPanel.PopupTip(string.Empty, MLString.turntab_fail4);
		}
	}

	/// <summary>
	/// Ten spins need at least ten ticket items in one inventory entry. Free spins are not counted
	/// here.
	/// </summary>
	void OnBtn10times(GameObject go)
	{
		Debug.Log(GameInfoDatabase.FindItem (900121).id);
		if(HaveEnoughItem(10))
		{
			if(turnstate != Turnstate.none)
				return;
			turnstate = Turnstate.quest;
			
			Card2pb.GetLuckyWheelRewardRequest req = new Card2pb.GetLuckyWheelRewardRequest();
			req.type = 2;
			//api 寻宝
			WWWRequest reqq = WWWRequestHelper.SendRequest2<Card2pb.GetLuckyWheelRewardRequest,Card2pb.GetLuckyWheelRewardResponse>(WWWURL.getLuckyWheelReward, req,GetLuckyWheelReward10Callback);
		}else{
			TopbarPanel.PopupTip(string.Empty, MLString.itemIsNotEnough_10);
		}
	}
	
	/// <summary>
	/// Same handling as the single-spin callback, but with the ten-spin tips and faster spin
	/// timing.
	/// </summary>
	void GetLuckyWheelReward10Callback(Card2pb.GetLuckyWheelRewardResponse response)
	{
		
		if(response == null){
			turnstate = Turnstate.none;
			return ;
		}
		
		if (response.code == 1) {
			TargetReward = response.reward;

			TargetReward_score = response.score_reward;
			int index = response.key;
			
			Turn2Item(10, index);
		}else if(response.code == 2){
			turnstate = Turnstate.none;
			
			TopbarPanel.PopupTip(string.Empty, MLString.itemIsNotEnough_10);
		}else if(response.code == 3){
			turnstate = Turnstate.none;
			
			TopbarPanel.PopupTip(string.Empty, MLString.turntab_fail3_1);
		}else if(response.code == 4){
			turnstate = Turnstate.none;
			
			TopbarPanel.PopupTip(string.Empty, MLString.turntab_fail4);
		}
	}
	
	/// <summary>
	/// Opens the rank panel. Both fetched flags are reset first, so each opening requests fresh
	/// data.
	/// </summary>
	void OnBtnRank(GameObject go)
	{
		usersRankIsGeted = false;
		RewardRankIsGeted = false;
		GameObject rank = GenericHelper.FindChildByName(mTurntablePanel, "ui_lucky_rank", true);
		rank.SetActive(true);
		GameObject p = GenericHelper.FindChildByName(rank, "btn_close");
		GenericHelper.NGUIOnClickSound(p, OnRankBtnClose);

		GameObject wrap9 = GenericHelper.FindChildByName(rank, "wrap_list_item_score", true);
		wrap_list_item_score = wrap9.GetComponent<UIWrapContent>();
	
		wrap9 = GenericHelper.FindChildByName(rank, "wrap_list_item_scorereward", true);
		wrap_list_item_scorereward = wrap9.GetComponent<UIWrapContent>();

		wrap9 = GenericHelper.FindChildByName(rank, "wrap_list_item_newscorereward", true);
		wrap_list_item_newscorereward = wrap9.GetComponent<UIWrapContent>();
		UpdatePlayerRank();
	}
	UIWrapContent wrap_list_item_score;
	UIWrapContent wrap_list_item_scorereward;
	UIWrapContent wrap_list_item_newscorereward;
	void OnRankBtnClose(GameObject go)
	{
		GameObject rank = GenericHelper.FindChildByName(mTurntablePanel, "ui_lucky_rank");
		rank.SetActive(false);
	}

	void OnRankBtnRank(GameObject go)
	{
		UpdatePlayerRank();
	}
	void OnRankBtnReward(GameObject go)
	{
		UpdateRewardRank();
	}

	void OnRankBtnMarkReward(GameObject go)
	{
		GetLuckyWheelMarkReward();
		UpdateMarkRewardRankUi();
	}

	bool usersRankIsGeted = false;
	bool RewardRankIsGeted = false;

	List<Card2pb.LeadBoardUser> rankusers;
	Card2pb.LeadBoardUser rankuserown;

	List<Card2pb.LuckyWheelRankReward> rankreward;

	/// <summary>
	/// The first call requests leaderboard kind 12. Later calls only redraw the score-reward list
	/// from local data.
	/// </summary>
	void UpdatePlayerRank()
	{
		if(!usersRankIsGeted){
			usersRankIsGeted = true;
			
			Card2pb.LeadBoardRequest req = new Card2pb.LeadBoardRequest();
			req.kind = 12;

			WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.LeadBoardRequest, Card2pb.LeadBoardResponse>(WWWURL.getRankinglist, req, LeadBoardCallback);
		}else{
			GetLuckyWheelMarkReward();
			UpdateMarkRewardRankUi();
		}
	}
	
	/// <summary>
	/// Requests the rank reward list once per opening of the rank panel.
	/// </summary>
	void UpdateRewardRank()
	{
		if(!RewardRankIsGeted){
			
			RewardRankIsGeted = true;
			WWWRequest request = WWWRequestHelper.SendRequest2<Card2pb.GetLuckyWheelRankRewardInfoResponse>(WWWURL.getLuckyWheelRankRewardInfo, getLuckyWheelRankCallback);
		}
	}

	/// <summary>
	/// Stores the player's own entry and the user list, then shows the score-reward tab. The rank
	/// labels there read rankuserown, which is only set here.
	/// </summary>
	void LeadBoardCallback(Card2pb.LeadBoardResponse response)
	{
		if(response == null){
			return ;
		}

		rankuserown = response.own;
		rankusers = response.users;


		GetLuckyWheelMarkReward();
		UpdateMarkRewardRankUi();
	}

	void getLuckyWheelRankCallback(Card2pb.GetLuckyWheelRankRewardInfoResponse response)
	{
		if(response == null ){
			return ;
		}

		rankreward = response.reward;

		UpdateRewardRankUi();
	}

	List<Card2pb.ScoreInfo> ListMarkReward = null;
	/// <summary>
	/// Reads the score tiers from the cached user info. No request is sent.
	/// </summary>
	void GetLuckyWheelMarkReward()
	{
		ListMarkReward = GameRuntimeData.userinfo.luckywheel.score_info;
	}

	/// <summary>
	/// Shows the user list and hides the other two lists, writes the player's rank (or a fallback
	/// text when the rank is 0 or less), and checks only the rank tab.
	/// </summary>
	void UpdateUsersRankUi()
	{
		wrap_list_item_score.gameObject.SetActive(true);
		wrap_list_item_scorereward.gameObject.SetActive(false);
		wrap_list_item_newscorereward.gameObject.SetActive(false);

		wrap_list_item_score.onInitializeItem = OnInitializeItemUsers;
		// The wrap list counts downward. For 5 users minIndex is -4 and maxIndex 0, and the item
		// callbacks negate realIndex to get 0 to 4.
		wrap_list_item_score.minIndex = -rankusers.Count + 1;
		wrap_list_item_score.maxIndex = 0;
		wrap_list_item_score.gameObject.SetActive(true);
		wrap_list_item_score.ResetScrollView();

		GameObject rank = GenericHelper.FindChildByName(mTurntablePanel, "ui_lucky_rank");
		UILabel _mark = GenericHelper.FindChildWidgetByName<UILabel>(rank, "label_WoDePaiMing");
		if(rankuserown.rank <= 0)
			_mark.text = string.Format(MLString.mltext_WoDePaiMing, MLString.Text00091);
		else
			_mark.text = string.Format(MLString.mltext_WoDePaiMing, rankuserown.rank);
		
		GameObject rank_btn = GenericHelper.FindChildByName(rank, "btn_rank");
		GameObject reward_btn = GenericHelper.FindChildByName(rank, "btn_reward");
		GameObject markreward_btn = GenericHelper.FindChildByName(rank, "btn_markReward");

		GameObject rank_check = GenericHelper.FindChildByName(rank_btn, "checkmark");
		GameObject reward_check = GenericHelper.FindChildByName(reward_btn, "checkmark");
		GameObject markreward_check = GenericHelper.FindChildByName(markreward_btn, "checkmark");
		
		rank_check.SetActive(true);
		reward_check.SetActive(false);
		markreward_check.SetActive(false);
	}
	
	/// <summary>
	/// Same layout as UpdateUsersRankUi, but for the rank reward list and with the reward tab
	/// checked.
	/// </summary>
	void UpdateRewardRankUi()
	{
		wrap_list_item_score.gameObject.SetActive(false);
		wrap_list_item_scorereward.gameObject.SetActive(true);
		wrap_list_item_newscorereward.gameObject.SetActive(false);

		wrap_list_item_scorereward.onInitializeItem = OnInitializeItemReward;
		wrap_list_item_scorereward.minIndex = -rankreward.Count + 1;
		wrap_list_item_scorereward.maxIndex = 0;
		wrap_list_item_scorereward.gameObject.SetActive(true);
		wrap_list_item_scorereward.ResetScrollView();
		
		GameObject rank = GenericHelper.FindChildByName(mTurntablePanel, "ui_lucky_rank");
		UILabel _mark = GenericHelper.FindChildWidgetByName<UILabel>(rank, "label_WoDePaiMing");
		if(rankuserown.rank <= 0)
			_mark.text = string.Format(MLString.mltext_WoDePaiMing, MLString.Text00091);
		else
			_mark.text = string.Format(MLString.mltext_WoDePaiMing, rankuserown.rank);
		
		GameObject rank_btn = GenericHelper.FindChildByName(rank, "btn_rank");
		GameObject reward_btn = GenericHelper.FindChildByName(rank, "btn_reward");
		GameObject markreward_btn = GenericHelper.FindChildByName(rank, "btn_markReward");

		GameObject rank_check = GenericHelper.FindChildByName(rank_btn, "checkmark");
		GameObject reward_check = GenericHelper.FindChildByName(reward_btn, "checkmark");
		GameObject markreward_check = GenericHelper.FindChildByName(markreward_btn, "checkmark");
		
		rank_check.SetActive(false);
		reward_check.SetActive(true);
		markreward_check.SetActive(false);
	}

	/// <summary>
	/// Same layout for the score tiers. The label shows lucky_wheel_rank and uses the fallback text
	/// when rank is 0 or less.
	/// </summary>
	void UpdateMarkRewardRankUi()
	{
		wrap_list_item_score.gameObject.SetActive(false);
		wrap_list_item_scorereward.gameObject.SetActive(false);
		wrap_list_item_newscorereward.gameObject.SetActive(true);

		wrap_list_item_newscorereward.onInitializeItem = OnInitializeMarkReward;
		wrap_list_item_newscorereward.minIndex = -ListMarkReward.Count + 1;
		wrap_list_item_newscorereward.maxIndex = 0;
		wrap_list_item_newscorereward.gameObject.SetActive(true);
		wrap_list_item_newscorereward.ResetScrollView();
		
		GameObject rank = GenericHelper.FindChildByName(mTurntablePanel, "ui_lucky_rank");
		UILabel _mark = GenericHelper.FindChildWidgetByName<UILabel>(rank, "label_WoDePaiMing");
		if(rankuserown.rank <= 0)
			_mark.text = string.Format(MLString.TextWoDeJifen, MLString.Text00091);
		else
			_mark.text = string.Format(MLString.TextWoDeJifen, rankuserown.lucky_wheel_rank);
		
		GameObject rank_btn = GenericHelper.FindChildByName(rank, "btn_rank");
		GameObject reward_btn = GenericHelper.FindChildByName(rank, "btn_reward");
		GameObject markreward_btn = GenericHelper.FindChildByName(rank, "btn_markReward");

		GameObject rank_check = GenericHelper.FindChildByName(rank_btn, "checkmark", true);
		GameObject reward_check = GenericHelper.FindChildByName(reward_btn, "checkmark", true);
		GameObject markreward_check = GenericHelper.FindChildByName(markreward_btn, "checkmark");
		
		rank_check.SetActive(false);
		reward_check.SetActive(false);
		markreward_check.SetActive(true);
	}
	
	/// <summary>
	/// Fills one recycled row. realIndex arrives as 0 or below and is negated into a list index,
	/// and rows outside the list are hidden.
	/// </summary>
	void OnInitializeItemUsers (GameObject go, int wrapIndex, int realIndex)
	{
		RankUserItem ugo = go.GetComponent<RankUserItem>();
		if(ugo == null){
			ugo = go.AddComponent<RankUserItem>();
		}
		realIndex = -realIndex;
		int ruc = rankusers.Count;
		if(realIndex >= ruc || realIndex < 0){
			go.SetActive(false);
		}else{
			go.SetActive(true);
			ugo.uiroot = go;
			ugo.InitData(rankusers[realIndex]);
		}
	}
	
	void OnInitializeItemReward (GameObject go, int wrapIndex, int realIndex)
	{
		RankRewardItem ugo = go.GetComponent<RankRewardItem>();
		if(ugo == null){
			ugo = go.AddComponent<RankRewardItem>();
		}
		realIndex = -realIndex;
		int ruc = rankreward.Count;
		if(realIndex >= ruc || realIndex < 0){
			go.SetActive(false);
		}else{
			go.SetActive(true);
			ugo.uiroot = go;
			ugo.InitData(rankreward[realIndex]);
		}
	}
	
	void OnInitializeMarkReward (GameObject go, int wrapIndex, int realIndex)
	{
		RankRewardItem ugo = go.GetComponent<RankRewardItem>();
		if(ugo == null){
			ugo = go.AddComponent<RankRewardItem>();
		}
		realIndex = -realIndex;
		int ruc = ListMarkReward.Count;
		if(realIndex >= ruc || realIndex < 0){
			go.SetActive(false);
		}else{
			go.SetActive(true);
			ugo.uiroot = go;
			ugo.InitMarkRewardItem(ListMarkReward[realIndex]);
		}
	}

	/// <summary>
	/// Formats seconds as hh:mm:ss with zero padding. For example, 3725 gives hours 1, minutes 125
	/// / 60 = 2 and seconds 5, so the result is 01:02:05. Hours above 99 simply use more digits.
	/// </summary>
	string TransformSecToTime(int sec)
	{
		string str;
		int hours = sec / 3600;
		if(hours < 10){
			str = "0" +  hours + ":";
		}else{
			str = "" +  hours + ":";
		}
		int mins = (sec%3600)/60;
		if(mins < 10){
			str += "0" +  mins + ":";
		}else{
			str += "" +  mins + ":";
		}
		int s = sec % 60;
		if(s < 10){
			str += "0" +  s;
		}else{
			str += "" +  s;
		}
		return str;
		
	}

	/// <summary>
	/// Shows the reward tooltip while the icon is held and hides it on release.
	/// </summary>
	public void OnImageTips (GameObject go, bool ispressed) {
		if (ispressed) {
			WidgetStateHuodong.share.ShowTip(Icons.Get(go).RewardInfo);
		} else {
			WidgetStateHuodong.share.HideTip();
		}
	}

	//tishi
	void OnBtnHelp(GameObject go)
	{
		GameObject rules = GenericHelper.FindChildByName(mTurntablePanel, "Pgo_rule", true);
		rules.SetActive(true);
		GameObject btnrulesclose = GenericHelper.FindChildByName(rules, "btn_close_rule");
		GenericHelper.NGUIOnClickSound(btnrulesclose, OnBtnruleclose);

		// The rule text gets the wheel's free spin count.
		string txt = string.Format(MLString.turntab_rule, wheel.free_times);
		UILabel txt3 = GenericHelper.FindChildWidgetByName<UILabel>(rules, "label_rule_txt3");
		txt3.text = txt;

	}
	void OnBtnruleclose(GameObject go)
	{
		GameObject rules = GenericHelper.FindChildByName(mTurntablePanel, "Pgo_rule");
		rules.SetActive(false);

	}
	
}
