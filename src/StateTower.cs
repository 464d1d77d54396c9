/*
 * Runs the tower-climbing screen as a scene state, and OnEnter builds the 2D panel, a 3D enemy
 * stage and a swappable 2D background before CreateTower picks a panel. Stage ids come from
 * userinfo fields, floored at defaultStageId, and the next stage (floored farm_exp plus one)
 * drives the enemy lineup, labels and battle requests. CreateEnemies gathers unique enemies, and
 * the SetEnemiesEnum coroutine places up to five models in named slots before switching to the
 * fight panel. Collecting a treasure plays the background march animation, which reloads the
 * enemies at its end. UpdateAchieve fills the shared task and userTask fields, which the
 * achievement reward request needs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;

public class StateTower : SceneState
{
	public StateTower ()
	{
	}
	
	/// <summary>
	/// Holds the coroutine handle from the latest CreateEnemies call; each call overwrites it.
	/// </summary>
	List<String> m_enemiesModels = new List<string>();
	Coroutine m_corCreateEnemy;
	/// <summary>
	/// Fight point read once in InitUI; CreateEnemies compares each stage's enemyscore against this
	/// cached value.
	/// </summary>
	int currentUserFP;
	private CommonTip mTip;
	/// <summary>
	/// Used as a floor through Mathf.Max, e.g. farm_exp 0 becomes 7000000, so the next stage looked
	/// up is 7000001.
	/// </summary>
	private const int defaultStageId = 7000000; 	//千开始的玩家当前闯塔档次偏移量 千万级是档次万位起始，千百十个是当前可攻击的层级

	/// <summary>
	/// Set on every OnEnter, so share returns the most recently entered instance; the achievement
	/// callback parents its reward popup to it.
	/// </summary>
	protected static StateTower mShare;
	/// <summary>
	/// Filled together with task by UpdateAchieve and read later by OnGetAchieveReward and its
	/// callback, so UpdateAchieve must run before the reward button is pressed.
	/// </summary>
	private UserGrow userTask;
	private Task task;

	public static StateTower share{
		get{
			return mShare;
		}
	}

	/// <summary>
	/// Order matters: InitUI reads ui from CreateUI, and it creates mTower3d and currentUserFP,
	/// both of which CreateTower's enemy loading uses.
	/// </summary>
	public override void OnEnter ()
	{		
		mShare = this;
		CreateUI ();
		
		InitUI ();
		
		CreateTower ();
	}
	
	protected void CreateUI ()
	{
		// CreateUIRoot sets uiroot, so the component lookup must follow it.
		CreateUIRoot ("ui_new/ui_tower_2d");
		ui = uiroot.GetComponent<ui_tower_2d> ();	
	}
	
	protected ui_tower_2d ui;
	private void InitUI ()
	{
		GenericHelper.NGUIOnClickSound (ui.button_back.gameObject, OnBack, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_rule.gameObject, OnHelp, string.Empty);	
		GenericHelper.NGUIOnClickSound (ui.btn_lineup.gameObject, OnTeam, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_achieve.gameObject, OnAchieve, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_close.gameObject, OnCloseAchieve, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_rank.gameObject, OnBtnRank, string.Empty);
		
		GenericHelper.NGUIOnClickSound (ui.btn_left.gameObject, OnGetAchieveReward, string.Empty);
		
		// When GameInfoDatabase.IOSReview returns true the ranking button is hidden, and OnBtnRank
		// cannot be reached.
		if (GameInfoDatabase.IOSReview ()) 
		{
			ui.btn_rank.gameObject.SetActive (false);
		}

		// The 3D root holds the pgo_hero_slot_1 to pgo_hero_slot_5 children that the enemy slot
		// code looks up by name.
		GameObject prefab = ResManager.LoadNGUIRes ("ui_new/ui_tower_3d");
		mTower3d = NGUITools.AddChild (StateManager.share.ngui_3d_root, prefab);
		mUI3d = mTower3d.GetComponent<ui_tower_3d> ();
		prefab = null;
		
		//新版用swap
		prefab = ResManager.LoadNGUIRes ("ui_new/ui_tower_2d_bg");
		mTower2dBg = NGUITools.AddChild (StateManager.share.ngui_2d_root, prefab);
		mTower2dBg.transform.position += new Vector3 (10000f, 0f, 0f);
		mUI2dBg = mTower2dBg.GetComponent<ui_tower_2d_bg> ();	
		prefab = null;
	
		// Only the main panel stays on here; CreateTower later opens either the treasure panel or
		// the enemy panel.
		ui.pgo_panel_main.SetActive (true);
		ui.pgo_panel_enemy.SetActive (false);
		ui.pgo_panel_march.SetActive (false);
		ui.pgo_panel_treasure.SetActive (false);
		ui.pgo_clear.SetActive(false);
		
				
		//切换背景用，注意图片资源要放到普通assetbundle里面	
		string SWAP_FULL_SCREEN_IMG = "crusade_bg";
		GameObject bgSwap0 = mUI2dBg.texture_swap_0.gameObject;
		GameObject bgSwap1 = mUI2dBg.texture_swap_1.gameObject;
		// SetSwap repeats this check for UITexture components, and if it fails the swap stays not
		// ready, so PlayerMarch does nothing.
		if (bgSwap0 != null && bgSwap1 != null)
		{
			SetSwap (bgSwap0, bgSwap1, SWAP_FULL_SCREEN_IMG);
		}
		
		currentUserFP = GameRuntimeData.GetFightPoint(GroupType.group_tower, false);
		ui.label_power_point.text = currentUserFP.ToString ();
	}
	
	/// <summary>
	/// The red dot is shown exactly when CheckAchieve reports the tower task has reached its
	/// target.
	/// </summary>
	void UpdateRedPoint()
	{
		ui.obj_redpoint.SetActive(CheckAchieve());
	}
	
	/// <summary>
	/// Rebinds the treasure button each time the treasure panel is opened.
	/// </summary>
	void GotoReward ()
	{
		ui.pgo_panel_treasure.SetActive (true);
		ui.pgo_panel_enemy.SetActive (false);
		
		GenericHelper.NGUIOnClickSound (ui.btn_treasure.gameObject, OnGetReward, string.Empty);
	}
	
	void GotoFight ()
	{
		ui.pgo_panel_treasure.SetActive (false);
		ui.pgo_panel_enemy.SetActive (true);
	}
	
	/// <summary>
	/// Returns the stage after the floored farm_exp, e.g. 7000012 looks up 7000013, and falls back
	/// to the current stage when no next one exists, so it may still return null.
	/// </summary>
	StoryStage GetNext ()
	{
		int stageId = Mathf.Max (defaultStageId, GameRuntimeData.userinfo.farm_exp);
		StoryStage next = GameInfoDatabase.FindStage (stageId+1);
		if (null == next) { //当前关卡为最高级
			next = GameInfoDatabase.FindStage (stageId);
		}
		return next;
	}
	
	void UpdateLevelReward ()
	{
		ui.label_rewarddesc.text = GetNext ().prefix_name();
	}
	
	void CreateTower ()
	{
		// Uses farm_level floored at 7000001, unlike the farm_exp value used elsewhere; the label
		// shows the stage's stage_id, not its id.
		int stageId = Mathf.Max (7000001, GameRuntimeData.userinfo.farm_level);
		StoryStage stage = GameInfoDatabase.FindStage (stageId);
		ui.label_wavecount.text = stage.stage_id.ToString ();
		int remain = GameRuntimeData.userinfo.farm_thief_number;
		
		GenericHelper.NGUIOnClickSound (ui.btn_attack.gameObject, OnBattle, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_reset.gameObject, OnReset, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_refresh.gameObject, OnSweep, string.Empty);		

		UpdateRedPoint();
		
		// A positive farm_thief_number means a treasure is waiting, so the reward panel opens
		// instead of loading enemies.
		if (remain > 0) {
			GotoReward ();
		}	
		else {
			CreateEnemies(GotoFight);
		}
	}
	
	void OnCloseAchieve (GameObject go)
	{
		ui.pgo_reward_info.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Scans userGrow for the first entry whose task has type 13, then fills the achievement panel
	/// from that task and its reward table.
	/// </summary>
	void UpdateAchieve()
	{
		ui.label_left.text = MLString.Text00034;
		
		task = null;
		userTask=null;
		foreach(UserGrow u in GameRuntimeData.GameUserInfo.userGrow.Values)
		{
			task = GameInfoDatabase.FindTask(u.task_id);
			// When nothing matches, task keeps the last value looked up, so a non-null task alone
			// does not prove a match; the userTask check below catches that case.
			if(task!=null && task.type == 13)
			{
				userTask = u;
				break;
			}
		}
		
		// A copy of the field made for the FindAll lambda, so it reads a fixed local instead of
		// the field.
		Task task_temp = task;
		if(task==null)
		{
			Debug.LogError("not find task!");
			ui.pgo_reward_info.SetActive(false);
			ui.btn_achieve.gameObject.SetActive(false);
			return;
		}
		
		// The task's conditions value is looked up as a stage id, and the tip label shows that
		// stage's stage_id.
		StoryStage stage = GameInfoDatabase.FindStage (task.conditions);
		
		if (stage!=null) {
			ui.label_tip.text = string.Format (MLString.towerFirst, stage.stage_id);
		}
		
		if(userTask==null)
		{
			Debug.LogError("not find userTask!");
			ui.pgo_reward_info.SetActive(false);
			ui.btn_achieve.gameObject.SetActive(false);
			return;
		}
		
		
		List<RandRewardDetail> rewards = GameInfoDatabase.rewards.randRewardDetail.FindAll (s => s.reward_id == task_temp.reward_id);
		List<RewardInfo> infos = new List<RewardInfo> ();
		// Entries are de-duplicated by object type and object id, keeping the first of each pair.
		foreach (RandRewardDetail rrd in rewards) {
			RewardInfo found = infos.Find (s => (int)s.ObjectType==rrd.type && s.ObjectID == rrd.object_id);
			if (null != found)
				continue;
			RewardInfo info = new RewardInfo (rrd);
			infos.Add (info);
		}
		
		GameObject[] gos = new GameObject[] {ui.btn_reward_1.gameObject, ui.btn_reward_2.gameObject};
		// The two reward buttons are filled only when there are at least two distinct entries;
		// with fewer they are left as they were.
		if (infos.Count >= 2) {
			for (int i = 0; i < 2; ++i) {
				Icons icon = Icons.Get(gos[i]);
				icon.Init (rewards[i]);
				icon.ShowObjectNum(); 
				// Copied per iteration so each press handler keeps its own reward for the tip,
				// which is shown while pressed and hidden on release.
				RewardInfo _rewardInfo = infos[i];
				UIEventListener.Get(gos[i]).onPress = (GameObject go,bool state)=>{
					if(state)
						ShowTip(_rewardInfo);
					else
						HideTip();
				};
			}
		}
		
		if(userTask.current_time>=task.time)
		{
			ui.label_left.text = MLString.Text00156;
		}
	}
	
	/// <summary>
	/// Repeats UpdateAchieve's scan without touching the fields; it returns true only when a type
	/// 13 entry is found and its current_time has reached the task's time.
	/// </summary>
	public static bool CheckAchieve()
	{
		bool ok = false;
		Task task=null;
		UserGrow userTask=null;
		foreach(UserGrow u in GameRuntimeData.GameUserInfo.userGrow.Values)
		{
			task = GameInfoDatabase.FindTask(u.task_id);
			if(task!=null && task.type == 13)
			{
				userTask = u;
				break;
			}
		}
		if(task!=null && userTask!=null)
		{
			if(userTask.current_time>=task.time)
			{
				ok=true;
			}
		}
		return ok;
	}
	
	void OnGetAchieveReward(GameObject go)
	{

		// Reads task and userTask left by the last UpdateAchieve, which OnAchieve runs when the
		// panel opens.
		if(userTask.current_time>=task.time)
		{
			ActRewardRequest r = new ActRewardRequest();
			r.id = userTask.task_id;
			WWWRequest req = WWWRequestHelper.SendRequest2<ActRewardRequest, Card2pb.ActRewardResponse> (WWWURL.GrowReward, 
				r,RequestGetAchieveRewardCallback, true, true);
		}
	}
	
	/// <summary>
	/// A null response is only logged; otherwise the reward popup runs first, and its completion
	/// action refreshes the panel and red dot.
	/// </summary>
	protected void RequestGetAchieveRewardCallback (Card2pb.ActRewardResponse response)
	{
		if (response == null) {
			Logger.Out (GetType (), LogLevel.DEBUG, "ActRewardResponse response is null");
			return;
		}
		
		Action completeAction=null;
		completeAction =()=>{
			UpdateAchieve ();		
			this.UpdateRedPoint();
		};
		RewardShow.Create(share.gameObject,false,false).Init(task.reward_id,completeAction);

		
	}
	
	void OnAchieve (GameObject go)
	{
		ui.pgo_reward_info.gameObject.SetActive (true);
		UpdateAchieve ();
	}
	
	void OnTeam (GameObject go)
	{	
		StateMainMenu.share.ToTeam (GroupType.group_tower, FromWhere.from_tower);
	}
	
	void OnGetReward (GameObject go)
	{
		// The treasure button is hidden before the request so it cannot be pressed again while
		// waiting.
		ui.btn_treasure.gameObject.SetActive (false);
		WWWRequestHelper.SendRequest2<StoryCleanResponse> (WWWURL.rewardTower,PVERequestCallback,true,true);
	}
	
	/// <summary>
	/// On success it shows only the first reward entry, and closing that popup starts PlayerMarch,
	/// whose animation reloads the enemies; a false status changes nothing.
	/// </summary>
	void PVERequestCallback (StoryCleanResponse response)
	{
		if(response.status)
		{
			ui.pgo_panel_treasure.SetActive(false);
			RewardShow.NoteOwnRewardCard(response.reward[0]);
			GameObject context = ui.gameObject;
			RewardShow.Create(context,false,false).Init(response.reward[0], ()=>{
				PlayerMarch();
			});
		}
	}
	
	/// <summary>
	/// Ignores the response contents and reloads the lineup for the stage after farm_exp.
	/// </summary>
	void ResetCallback (Card2pb.PublicResponse response)
	{
		CreateEnemies(GotoFight);
	}
	
	/// <summary>
	/// rob_star counts resets already used and first_bullet is the gem cost, checked only after the
	/// first reset; e.g. with star_fortune 3, a rob_star of 3 is refused.
	/// </summary>
	void OnReset (GameObject go)
	{
		int resetConsume = GameRuntimeData.userinfo.first_bullet;
		int robStar = GameRuntimeData.userinfo.rob_star;
		if (robStar > 0 && GameRuntimeData.userinfo.gem < resetConsume) {
			FloatTextBox.Create( MLString.Text_ZuanShiBuZu );
			return;
		}
		
		//恢复为当天可重置，进入战斗的，可重置次数
		if (robStar >= GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].star_fortune) {
			FloatTextBox.Create( MLString.towerNumber );
			return;
		}

		// The first reset shows a plain warning; later ones show the gem cost in the confirmation.
		string strPop = (robStar <= 0) ? MLString.towerResetWarning : System.String.Format(MLString.towerResetUseDiamond,resetConsume);
		TopbarPanel.PopupDialog(string.Empty,strPop,MLString.Text_QuXiao,MLString.CommonConfirm,null,
		()=>{
			WWWRequestHelper.SendRequest2<Card2pb.PublicResponse> (WWWURL.resetTower,ResetCallback, true, true);
		},null);
	}
	
	void OnSweep (GameObject go)
	{
		// Sweeping is refused when the floored farm_exp equals the floored farm_level; after the
		// result widget closes, the enemies are reloaded.
		int ret = Mathf.Max (defaultStageId, GameRuntimeData.userinfo.farm_exp);
		int stage = Mathf.Max (defaultStageId, GameRuntimeData.userinfo.farm_level);

		if (ret == stage) {
			FloatTextBox.Create( MLString.towerMaxLevelBanSweep );
			return ;
		}		
		
		WWWRequestHelper.SendRequest2 (WWWURL.cleanTower, (StoryCleanResponse response)=> {
			WidgetStateSweepResult4Tower.Create(mUIRoot, this, response, (n)=> { CreateEnemies(GotoFight); });
		}, true, true);
	}
	
	/// <summary>
	/// Battles the stage after the floored farm_exp; if none exists, the max-level warning is shown
	/// only when the current stage's stage_id is 100.
	/// </summary>
	void OnBattle (GameObject go)
	{
		int ret = Mathf.Max (defaultStageId, GameRuntimeData.userinfo.farm_exp);
		StoryStage stage = GameInfoDatabase.FindStage (ret+1); //已经打探过了
		if (null != stage) {
			GameRuntimeData.currentStage = stage.id;
			RequestBattle ();
		} else {
			stage = GameInfoDatabase.FindStage (ret);
			if (null != stage && 100 == stage.stage_id) { //当前关卡为最高级
				FloatTextBox.Create (MLString.towerMaxLevelWarning);
			}
		}
	}
	
	/// <summary>
	/// Clears currentFriend, then asks for battle cards for currentStage with type "tower"; a
	/// parsed response fills BattleStatus before switching to the battle manager.
	/// </summary>
	protected void RequestBattle ()
	{
		BattleCardsPropertyRequest request = new BattleCardsPropertyRequest ();
		request.enemy_id = GameRuntimeData.currentStage; 
		GameRuntimeData.currentFriend = 0;
		request.type = "tower";


		WWWRequest req = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse> (WWWURL.getBattleCardsProperty, request,
			( response )=> {
			if (response == null) {
				Logger.Out ("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
				return;
			}
			response = BattleManager.share.JsonResponse(response);
			
			BattleStatus.battleInfo = response;
			BattleStatus.battleType = BattleType.Tower;
			BattleStatus.isRealtime = false;			
			BattleStatus.from = BattleFromType.Tower;
			
			StateManager.share.ToBattleManager();
		});
		if(req.state == WWWRequest.State.Error) {
			return;
		}
	}
	
	void OnBack (GameObject go)
	{
		StateMainMenu.share.ToMainStage (StateMainStage.MenuType.MainStage);
	}
	
	void OnHelp (GameObject go)
	{
		WidgetStateHelp.Create (this, MLString.towerHelp);
	}
	
	private GameObject mTower3d;
	private GameObject mTower2dBg;
	private ui_tower_2d_bg mUI2dBg;
	private ui_tower_3d mUI3d;	
	
	//载入替换UI-TEXTURE素材用
	private bool m_bReadySwap = false;
	private UITexture m_swapTex0 = null;
	private UITexture m_swapTex1 = null;	
	private string m_swapImgPath = null;	
	private bool m_bAuto;
		
	
	/// <summary>
	/// Clears the ready flag first, so PlayerMarch stays blocked until SetSwapEnum finishes or for
	/// good if the components are missing.
	/// </summary>
	public bool SetSwap(GameObject swap0, GameObject swap1, string imgPath)
	{
		bool result = false;
		m_bReadySwap = false;
		m_swapImgPath = imgPath;
		if (swap0 != null && swap1 != null)
		{
			m_swapTex0 = swap0.GetComponent<UITexture>();
			m_swapTex1 = swap1.GetComponent<UITexture>();
			if (m_swapTex0 != null && m_swapTex1 != null)
			{
				result = true;
				StartCoroutine(SetSwapEnum());
			}
		}
		return result;
	}
	
	/// <summary>
	/// Loads the same image into both textures and turns on their UIStretch until the end of the
	/// frame, so the stretch is applied once and then stops running.
	/// </summary>
	private IEnumerator SetSwapEnum()
	{
		ResetSwapTex();	
		m_swapTex0.mainTexture = ResManager.LoadTexture("image/" + m_swapImgPath);
		m_swapTex1.mainTexture = ResManager.LoadTexture("image/" + m_swapImgPath);
		
		UIStretch stretch = m_swapTex0.GetComponent<UIStretch>();
		if (stretch != null)
		{
			stretch.enabled = true;
		}
		
		stretch = m_swapTex1.GetComponent<UIStretch>();
		
		if (stretch != null)
		{
			stretch.enabled = true;
		}
		
		yield return new WaitForEndOfFrame();

		stretch = m_swapTex0.GetComponent<UIStretch>();
		if (stretch != null)
		{
			stretch.enabled = false;
		}
		
		stretch = m_swapTex1.GetComponent<UIStretch>();
		if (stretch != null)
		{
			stretch.enabled = false;
		}	
		
		m_bReadySwap = true;
	}
	
	/// <summary>
	/// Runs only when ready; clearing the flag makes repeat calls do nothing until SwapForwardEnum
	/// sets it again at its end.
	/// </summary>
	public void PlayerMarch()
	{
		if (m_bReadySwap)
		{
			m_bReadySwap = false;
			StopMarch();
			StartCoroutine(SwapForwardEnum());	
		}
	}
	
	/// <summary>
	/// Three steps scale the front texture to 1.4, 1.8 and 2.5, each with a 25-unit local bob up
	/// then down; then the front fades over 0.5 s, starting 0.75 s after the first frame.
	/// </summary>
	private IEnumerator SwapForwardEnum()
	{
		float stepTime = 0.3f; //4步，320毫秒
		Vector3 stepShake = new Vector3(0, 25, 0);
		
		yield return new WaitForEndOfFrame();		
		ResetSwapTex();	
		
		TweenScale.Begin(m_swapTex0.gameObject, stepTime, new Vector3(1.4f, 1.4f, 1.4f));
		
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake, 
				"time", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeOutSine)); //先小幅度地向y+
				
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake * -1, 
				"time", stepTime / 2, "delay", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeOutSine)); //小幅度回到y-
			
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake, 
				"time", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeInSine)); //先小幅度地向y+			
				
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake * -1, 
				"time", stepTime / 2, "delay", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeInSine)); //小幅度回到y-				
				
		yield return new WaitForSeconds(stepTime);

		TweenScale.Begin(m_swapTex0.gameObject, stepTime, new Vector3(1.8f, 1.8f, 1.8f));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake, 
				"time", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeInSine)); //先小幅度地向y+
				
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake * -1, 
				"time", stepTime / 2, "delay", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeInSine)); //小幅度回到y-		
		
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake, 
				"time", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeOutSine)); //先小幅度地向y+			
				
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake * -1, 
				"time", stepTime / 2, "delay", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeOutSine)); //小幅度回到y-			
				
		yield return new WaitForSeconds(stepTime);

		TweenScale.Begin(m_swapTex0.gameObject, stepTime, new Vector3(2.5f, 2.5f, 2.5f));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake, 
				"time", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeOutSine)); //先小幅度地向y+
				
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake * -1, 
				"time", stepTime / 2, "delay", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeOutSine)); //小幅度回到y-	
				
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake, 
				"time", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeInSine)); //先小幅度地向y+			
				
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake * -1, 
				"time", stepTime / 2, "delay", stepTime / 2, "islocal", true, "easetype", iTween.EaseType.easeInSine)); //小幅度回到y-		
		
		yield return new WaitForSeconds(stepTime / 2);
		
		TweenAlpha.Begin(m_swapTex0.gameObject, stepTime + 0.2f, 0);
		
		
		
		// With m_bAuto false, the enemies reload while the front texture fades, and GotoFight runs
		// after they are placed.
		if(m_bAuto == false)
		{
			CreateEnemies(GotoFight);	
		}
		
		
		yield return new WaitForSeconds(stepTime / 2);
				
		m_bReadySwap = true;
	}
	
	/// <summary>
	/// Puts both textures back at unit scale, local origin and full alpha, with swap0 drawn above
	/// swap1, before each animation.
	/// </summary>
	private void ResetSwapTex()
	{
		//swap0往前推，放到最前面：
		m_swapTex0.depth = 1;
		m_swapTex0.transform.localScale = Vector3.one;
		m_swapTex0.transform.localPosition = Vector3.zero;
		m_swapTex0.alpha = 1;

		//swap1往后推：
		m_swapTex1.depth = 0;
		m_swapTex1.transform.localScale = Vector3.one;
		m_swapTex1.transform.localPosition = Vector3.zero;
		m_swapTex1.alpha = 1;			
	}
	
	/// <summary>
	/// Stops iTween on both textures; the null checks cover a SetSwap that never found them.
	/// </summary>
	public void StopMarch()
	{
		StopCoroutine("SwapForwardEnum");
		if (m_swapTex0 != null)
		{
			iTween.Stop(m_swapTex0.gameObject);
		}
		if (m_swapTex1 != null)
		{
			iTween.Stop(m_swapTex1.gameObject);
		}
	}
	
	
	/// <summary>
	/// Layout tables are indexed by the count of slots already placed and chosen by lineup size:
	/// three or fewer, four, or five or more. Their z values are replaced by 10 before use.
	/// </summary>
	Vector3[] enemy3Pos = new Vector3[]{
		new Vector3(0, -1, 20),
		new Vector3(-1.5f, -0.8f, 20),
		new Vector3(1.5f, -0.8f, 20),
		new Vector3(0, -0.8f, 20)
	};
	
	/// <summary>
	/// Local offsets of each slot's hp bar, matched by index to the enemy table of the same size.
	/// </summary>
	Vector3[] hp3Pos = new Vector3[] {
		new Vector3(0f, 1.4f, -10),
		new Vector3(0.95f, 1.2f, -10),
		new Vector3(-0.95f, 1.2f, -10),
		new Vector3(0, 0, -10)
	};
	
	Vector3[] dead3Pos = new Vector3[] {
		new Vector3(0, 0.8f, 0),
		new Vector3(0.95f, 0.8f, 0),
		new Vector3(-0.95f, 0.8f, 0)
	};
	
	Vector3[] enemy4Pos = new Vector3[]{
		new Vector3(-0.8f, -0.8f, 20),
		new Vector3(0.8f, -0.8f, 20),
		new Vector3(-2f, -0.8f, 20),
		new Vector3(2f, -0.8f, 20)
	};
	
	Vector3[] hp4Pos = new Vector3[] {
		new Vector3(0.5f, 1.25f, -10),
		new Vector3(-0.5f, 1.25f, -10),
		new Vector3(1.2f, 1.2f, -10),
		new Vector3(-1.2f, 1.2f, -10)
	};
	
	Vector3[] dead4Pos = new Vector3[] {
		new Vector3(0.5f, 0.8f, 0),
		new Vector3(-0.5f, 0.8f, 0),
		new Vector3(1.2f, 0.8f, 0),
		new Vector3(-1.2f, 0.8f, 0)
	};
	
	Vector3[] enemy5Pos = new Vector3[]{
		new Vector3(-1f, -0.8f, 20),
		new Vector3(1f, -0.8f, 20),
		new Vector3(-2f, -0.8f, 20),
		new Vector3(2f, -0.8f, 20),
		new Vector3(0, -0.8f, 20)
	};
	
	Vector3[] hp5Pos = new Vector3[] {
		new Vector3(0.6f, 1.25f, -10),
		new Vector3(-0.6f, 1.25f, -10),
		new Vector3(1.2f, 1.2f, -10),
		new Vector3(-1.2f, 1.2f, -10),
		new Vector3(0, 1.2f, -10)
	};
	
	Vector3[] dead5Pos = new Vector3[] {
		new Vector3(0.6f, 0.8f, 0),
		new Vector3(-0.6f, 0.8f, 0),
		new Vector3(1.2f, 0.8f, 0),
		new Vector3(-1.2f, 0.8f, 0),
		new Vector3(0, 0.8f, 0)
	};
	
	/// <summary>
	/// Picks the next stage, sets the level, power and reset labels, collects the stage's unique
	/// enemies with an image, then starts the slot coroutine with callBack.
	/// </summary>
	public void CreateEnemies(Action callBack)
	{
		List<EnemyInfo> infos = new List<EnemyInfo>();
		List<int> loaded = new List<int>();
		int stageId = Mathf.Max (defaultStageId, GameRuntimeData.userinfo.farm_exp);
		StoryStage stage = GameInfoDatabase.FindStage (stageId+1);
		if (null == stage) { //当前关卡为最高级
			stage = GameInfoDatabase.FindStage (stageId);
			if (null != stage && 100 == stage.stage_id) { //当前关卡为最高级
				Debug.Log ("max tower");
			}
		}

		ui.label_level.text = string.Format(MLString.towerNextLevel, stage.stage_id);
		ui.label_power.text = string.Format(MLString.towerPower, stage.enemyscore);
		
		
		// An enemy score at or below the cached fight point shows the down arrow and clears
		// isTowerDouble; a higher score shows the other arrow and sets it.
		if(stage.enemyscore <= currentUserFP)
		{
			ui.sprite_arrow_down.gameObject.SetActive(true);
			ui.sprite_arrow.gameObject.SetActive(false);

			BattleStatus.isTowerDouble = false;
		}
		else
		{
			BattleStatus.isTowerDouble = true;

			ui.sprite_arrow_down.gameObject.SetActive(false);
			ui.sprite_arrow.gameObject.SetActive(true);
		}
		
		//剩余闯关重置次数, 以前VIP重置次数，改为每天可以挑战的次数
		int remainCnt = GameRuntimeData.userinfo.rob_star;
		// E.g. star_fortune 3 and rob_star 1 give maxResetCnt 2, and the label shows 2 and 3
		// through the GameConfig.Slash format.
		int maxResetCnt = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].star_fortune - 1;
		ui.label_reset_time.text = String.Format (GameConfig.Slash, maxResetCnt - remainCnt + 1, maxResetCnt + 1);
		
		//计算出每次打的时候的敌人信息
		List<StoryEnemy> storyEnemy = GameInfoDatabase.info_story.storyEnemy.FindAll (s => s.story_id == stage.id);
		// List.FindAll returns an empty list rather than null, so an unmatched stage simply yields
		// no enemies.
		if (null != storyEnemy) {
			foreach (StoryEnemy se in storyEnemy) {
				int eid = se.enemy_id;
				if (loaded.Contains (eid))
					continue;
				loaded.Add (eid);				
				Enemy enemy = GameInfoDatabase.FindEnemy (eid);
				if(enemy==null)
					continue;
				if(string.IsNullOrEmpty(enemy.image))
					continue;
				EnemyInfo info = new EnemyInfo();
				info.Enemy = enemy;
				info.Name = se.name();
				info.Level = se.enemy_level;
				info.Desc = se.enemy_tips();
				infos.Add (info);
			}
		}
		
		UpdateLevelReward();
		m_corCreateEnemy = StartCoroutine(SetEnemiesEnum(infos, callBack));
	}
	
	/// <summary>
	/// Clears all slots, waits a frame, then places up to five enemies; the slot name follows the
	/// source index i, but the layout index counts only enemies actually placed.
	/// </summary>
	public IEnumerator SetEnemiesEnum(List<EnemyInfo> info, Action callWhenEnd)
	{
		ResetAllSlots();
		yield return new WaitForEndOfFrame();
		
		int slotIndex = 0;
		// E.g. four enemies where the second has no model fill slots 1, 3 and 4 with layout rows
		// 0, 1 and 2 of the four-enemy tables.
		for (int i = 0; i < 5 && i < info.Count; ++i) {
			Enemy enemy = info [i].Enemy;
			if (null == enemy)
				continue;
			if(string.IsNullOrEmpty(enemy.model))
				continue;
			AssetBundleManager.Get ().Load (enemy.model);
			GameObject slotObj = GenericHelper.FindChildByName (mTower3d, "pgo_hero_slot_" + (i + 1));
			if (null != slotObj) {
				// Polls every fixed update until all asset bundles are loaded, so slot setup waits
				// on every pending load, not just this model.
				while(!AssetBundleManager.Get().IsAllLoad())
				{
					yield return new WaitForFixedUpdate();
				}
				
				
				
				slotObj.SetActive (true);
				CrusadeEnemySlot slot = CrusadeEnemySlot.Get (slotObj);
				slot.SetModel (enemy.model);
				slot.SetHp (1.0f); //始终是第一滴血
				GameObject hpObj = GenericHelper.FindChildByName (slot.gameObject, "enemy_hp", false);
				GameObject deadObj = GenericHelper.FindChildByName (slot.gameObject, "sprite_died");
				
				Vector3 vec3 = Vector3.zero;
				if (info.Count <= 3) {
					vec3 = enemy3Pos[slotIndex];
					hpObj.transform.localPosition = hp3Pos[slotIndex];
					deadObj.transform.localPosition = dead3Pos[slotIndex];
				}
				else if (info.Count == 4)
				{
					vec3 = enemy4Pos[slotIndex];
					hpObj.transform.localPosition = hp4Pos[slotIndex];
					deadObj.transform.localPosition = dead4Pos[slotIndex];
				}
				else
				{
					vec3 = enemy5Pos[slotIndex];
					hpObj.transform.localPosition = hp5Pos[slotIndex];
					deadObj.transform.localPosition = dead5Pos[slotIndex];
				}
				++slotIndex;
				
				// Places shown slots at z 10; ResetAllSlots moves unused ones to z 30.
				vec3.z = 10;
				slotObj.transform.localPosition = vec3;
			}
		}
		// The callback runs half a second after the last slot is placed, and only if one was
		// given.
		if (null != callWhenEnd) {
			yield return new WaitForSeconds(0.5f);
			callWhenEnd();
		}
	}
	
	/// <summary>
	/// Stops any tween on slots 1 to 5, moves them to z 30 and resets their contents, so a smaller
	/// lineup leaves no old models.
	/// </summary>
	public void ResetAllSlots ()
	{
		for (int i = 1; i <= 5; ++i) {
			GameObject slotObj = GenericHelper.FindChildByName (mTower3d, "pgo_hero_slot_" + i);
			if (null != slotObj) {
				iTween.Stop(slotObj);
				Vector3 v3 = slotObj.transform.localPosition;
				v3.z = 30;
				slotObj.transform.localPosition = v3;
				
				CrusadeEnemySlot slot = CrusadeEnemySlot.Get (slotObj);
				slot.ResetSlot ();
			}
		}
	}
		
	public void StopAll ()
	{
		StopAllCoroutines ();
		StopMarch ();
	}
	
	// BaseState
	public override void OnLeave ()
	{
		if (null != mTower2dBg)
			GameObject.Destroy (mTower2dBg);
	
		if (null != mTower3d)
			GameObject.Destroy (mTower3d);
		base.OnLeave ();
		ui = null;
		mUI2dBg = null;
		mUI3d = null;
	}
	
	public override void OnUpdate ()
	{
		if(current)
		{
			current.OnUpdate();
		}
	}
	
	///////////////////////////////////////////////////////////////
	public void ShowTip(RewardInfo rewardInfo)
	{
		if(rewardInfo == null)
			return;
		if(mTip==null)
		{
			mTip = CommonTip.Create();
		}		
		mTip.gameObject.SetActive (true);
		mTip.UpdateUI(rewardInfo);
	}
	
	
	public void HideTip()
	{
		if (mTip != null) 
		{
			mTip.gameObject.SetActive (false);
		}
	}	
	
	void OnBtnRank(GameObject go)
	{
		Rankinglistpanel.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true);
	}	

	public void ToNull()
	{
		ChangeState(null, true, null);
	}
	
	/// <summary>
	/// Hands over to private chat after passing null to ChangeState, then deactivates the object
	/// found by the name "RankList(Clone)".
	/// </summary>
	public void ToPrivateChat(string name,long userId)
	{
		ToNull();
		ChatPanelNew.Share.ToPrivateChat(name, userId);
		ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
		//关闭排行
		GameObject.Find("RankList(Clone)").SetActive(false);
	}	
}
