/*
 * Runs the union war screen for attacking the opponent's towers. Init picks the first target whose
 * HP is above zero (tower1, then tower2, then city), shows its HP and starts a bobbing tween on
 * the target sprite. Both attack buttons go through Request, which sends newBattle with a mode
 * number. The response rereads HP and plays a hit or destroy animation, then returns to the
 * battlefield or asks for the next battle. The isClick flag blocks repeated presses while a
 * request or confirmation box is pending.
 */
using UnityEngine;
using Card2pb;

using DG.Tweening;

public class StateUnionWarBattleTower : BaseState2
{
	/// <summary>
	/// Continuation passed to PlayDamageAni and run once the hit or destroy animation has finished.
	/// </summary>
	private delegate void Callback();

	private ui_newunionwar_battletower UI;

	/// <summary>
	/// Selects which of the opponent's HP fields and name ShowHp displays.
	/// </summary>
	enum Tower
	{
		tower1,
		tower2,
		city,
	}

	private Tower currentTower;

	/// <summary>
	/// Endless yoyo tween that bobs the target. It is paused during damage animations, resumed
	/// before their callback and killed in OnLeave.
	/// </summary>
	private Tweener towerTwe;

	/// <summary>
	/// Either the "tower" or the "city" child of sprite_tower; it is faded out when the target is
	/// destroyed.
	/// </summary>
	private Transform currentTowerTrans;

	private Transform effectTrans;

	/// <summary>
	/// Written by ShowHp and read by PlayDamageAni to choose between the destroy and hit
	/// animations, so ShowHp must run first.
	/// </summary>
	private float currentHP;

	private bool isClick;

	public override void OnEnter()
	{
		// The UI is built and the buttons are wired only on first entry; later entries reuse them.
		if (uiroot == null)
		{
			CreateUIRoot("ui_newunionwar/ui_newunionwar_BattleTower");
			UI = uiroot.GetComponent<ui_newunionwar_battletower>();

			GenericHelper.NGUIOnClickSound(UI.but_back.gameObject, OnBack);
			GenericHelper.NGUIOnClickSound(UI.btn_strick.gameObject, OnDemolitions);
			GenericHelper.NGUIOnClickSound(UI.btn_atk.gameObject, OnDestruction);
		}

		UI.gameObject.SetActive(true);

		Init();

		// From() with SetRelative slides each button in from the given offset back to its resting
		// position, for example from 100 left and 100 below.
		UI.btn_strick.transform.DOLocalMove(new Vector3(-100, -100, 0), 0.5f).From().SetRelative();
		UI.btn_atk.transform.DOLocalMove(new Vector3(180, -100, 0), 0.5f).From().SetRelative();
		UI.sprite_gem_strick.transform.DOLocalMove(new Vector3(-100, -100, 0), 0.8f).From().SetRelative();

		// Resets the position so the relative +20 Y bob runs between 0 and 20 on every entry, even
		// after shakes moved the sprite.
		UI.sprite_tower.transform.localPosition = new Vector3(0, 0, 0);
		towerTwe = UI.sprite_tower.transform.DOLocalMoveY(20, 1f).SetRelative().SetLoops(-1, LoopType.Yoyo);
	}

	public override void OnLeave()
	{
		// Stops the infinite loop while the screen is hidden; OnEnter creates a new one.
		towerTwe.Kill();
		UI.gameObject.SetActive(false);
	}

	public override void OnUpdate()
	{

	}

	private void OnBack(GameObject go)
	{
		NewUnionWarHelper.IsRetreat = true;
		Owner.ChangeState2<StateUnionWarBattleField>();
	}

	private void OnDemolitions(GameObject go)
	{
		if (isClick)
		{
			return;
		}
		isClick = true;

		WarningBoxData data = new WarningBoxData();
		data.body = MLString.NewUnionWarTowerForceDestroy;
		// The "don't show again" choice lives on the manager, so it survives leaving and
		// re-entering this state.
		bool isHint = (Owner as StateUnionWarManager).isNoStrikeHint;
		if (!isHint)
		{
			WidgetsWarningBoxChecked.Create(data, isHint, IsCheckNorMoreDisplayCallback, DemolitionsCallback);
		}
		else
		{
			// With the hint suppressed, this proceeds as if the box had been confirmed.
			DemolitionsCallback(true);
		}
	}

	private void IsCheckNorMoreDisplayCallback(bool check)
	{
		(Owner as StateUnionWarManager).isNoStrikeHint = check;
		isClick = false;
	}

	private void DemolitionsCallback(bool demolitions)
	{
		if (demolitions)
        {
			// Checks the local gem count against the configured cost, for example 50 gems against
			// a cost of 100 shows the warning and re-enables the buttons.
			if (GameRuntimeData.userinfo.gem >= GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.demolitions)
			{
				Request(3);
			}
			else
			{
				isClick = false;
				WarningBoxData data = new WarningBoxData();
				data.body = MLString.NewUnionWarTowerCannotDestroy;
				TStateWarningBox.Create(data);
			}
		}
	}

	private void OnDestruction(GameObject go)
	{
		if (isClick)
		{
			return;
		}
		isClick = true;

		Request(2);

	}

	private void Request(int requestNum)
	{
		newBattleRequest req = new newBattleRequest();
		// The mode number goes into is_vs_user: 3 from the gem path, 2 from the direct attack.
		req.is_vs_user = requestNum;
		WWWRequestHelper.SendRequest2<newBattleRequest, Card2pb.newBattleResponse>(WWWURL.newBattle, req, (newBattleResponse res) =>
		{
			Callback callback = delegate ()
			{
				// The response and animation can finish after this state was left, so the
				// continuation does nothing when the UI is inactive.
				if (!UI.gameObject.activeSelf)
				{
					return;
				}
				Debug.Log("跳转中");
				bool isWarOver = NewUnionWarHelper.IsWarOver();
				if (isWarOver)
				{
					OnBack(null);
				}
				else
				{
					NewUnionWarHelper.RequestBattle(Owner as StateUnionWarManager);
				}
			};

			// HP is reread before the animation because PlayDamageAni branches on currentHP.
			ShowHp();
			PlayDamageAni(res.hurt, res.morale, res.construct, callback);
		});
	}

	private void ShowHp()
	{
		UserSociatyBattleMySociaty mySociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty;
		currentHP = mySociaty.tower1_hp;
		float maxHP = mySociaty.tower1;
        string towerName = string.Empty;

		switch (currentTower)
		{
			case Tower.tower1:
				currentHP = mySociaty.tower1_hp;
				maxHP = mySociaty.tower1;
				towerName = MLString.NewUnionWarTowerName1;
				break;
			case Tower.tower2:
				currentHP = mySociaty.tower2_hp;
				maxHP = mySociaty.tower2;
				towerName = MLString.NewUnionWarTowerName2;
				break;
			case Tower.city:
				currentHP = mySociaty.city_hp;
				maxHP = mySociaty.city;
				towerName = MLString.NewUnionWarEnemyCastle;
				break;
		}

		// Fill ratio, for example 300 of 1200 gives 0.25.
		UI.slider_lifebar_frame.value = currentHP / maxHP;
		UI.label_life.text = string.Format("{0}/{1}", currentHP, maxHP);
		UI.label_bossname.text = towerName;
	}

	private void Init()
	{
		isClick = false;
		UI.label_rewardinfo.text = string.Format(MLString.NewUnionWarTowerRewardInfo, 5);
		UI.label_challengecost.text = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.demolitions + "";
		UI.label_atk_information.text = string.Format(MLString.NewUnionWarTowerAttackPoint, GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.remove);
		int morale = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.morale;
		int construct = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.tower_construct;
		UI.label_reward_introduce.text = string.Format(MLString.NewUnionWarRewardIntroduce, morale, construct);
		
		UserSociatyBattleMySociaty mySociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty;
		// Priority order: for example tower1_hp 0 and tower2_hp 40 selects tower2. Both towers use
		// the "tower" child, and city is chosen only when both towers are at zero or below.
		if (mySociaty.tower1_hp > 0)
		{
			currentTower = Tower.tower1;
			currentTowerTrans = UI.sprite_tower.transform.Find("tower");
			Transform city = UI.sprite_tower.transform.Find("city");
			city.gameObject.SetActive(false);
		}
		else if (mySociaty.tower2_hp > 0)
		{
			currentTower = Tower.tower2;
			currentTowerTrans = UI.sprite_tower.transform.Find("tower");
			UI.sprite_tower.transform.Find("city").gameObject.SetActive(false);
		}
		else
		{
			currentTower = Tower.city;
			currentTowerTrans = UI.sprite_tower.transform.Find("city");

			UI.sprite_tower.transform.Find("tower").gameObject.SetActive(false);
		}
		// Re-shown at full alpha because an earlier destroy animation may have faded it to 0.
		currentTowerTrans.gameObject.SetActive(true);
		currentTowerTrans.GetComponent<UITexture>().alpha = 1;

		effectTrans = UI.sprite_tower.transform.Find("effect");
		effectTrans.gameObject.SetActive(false);

		ShowHp();

		// Both labels stay transparent until PlayDamageAni fades them in.
		UI.label_tower_damage.alpha = 0;
		UI.label_tower_reward.alpha = 0;
	}

	void PlayDamageAni(float damage, float morale, float construct, Callback callback)
	{
		// The reward label fades in, rises from -5 to 75 over 0.5s, then fades out while rising to
		// 145.
		Sequence seq1 = DOTween.Sequence();
		UI.label_tower_reward.transform.localPosition = new Vector3(0, -5, 0);
		UI.label_tower_reward.text = string.Format(MLString.NewUnionWarRewardIntroduce, morale, construct);
		GenericHelper.AddNGUITweenAlpha(UI.label_tower_reward.gameObject, 0, 1, 0.1f, 0);
		Tweener t1 = UI.label_tower_reward.transform.DOLocalMoveY(75, 0.5f).SetEase(Ease.OutQuart);
		Tweener t2 = UI.label_tower_reward.transform.DOLocalMoveY(145, 0.5f).SetEase(Ease.InQuart);
		seq1.Append(t1).AppendCallback(() =>
		{
			GenericHelper.AddNGUITweenAlpha(UI.label_tower_reward.gameObject, 1, 0, 0.5f, 0);
		}).Append(t2);

		Sequence seq2 = DOTween.Sequence();
		UI.label_tower_damage.transform.localPosition = new Vector3(0, 100, 0);
		// For example, a damage of 350 shows as "-350", rising from 100 to 175 and then to 250.
		UI.label_tower_damage.text = string.Format("-{0}", damage);
		GenericHelper.AddNGUITweenAlpha(UI.label_tower_damage.gameObject, 0, 1, 0.1f, 0);
		Tweener t3 = UI.label_tower_damage.transform.DOLocalMoveY(175, 0.5f).SetEase(Ease.OutQuart);
		Tweener t4 = UI.label_tower_damage.transform.DOLocalMoveY(250, 0.5f).SetEase(Ease.InQuart);
		seq2.Append(t3).AppendCallback(() =>
		{
			GenericHelper.AddNGUITweenAlpha(UI.label_tower_damage.gameObject, 1, 0, 0.5f, 0);
		}).Append(t4);

		// The bob is paused so it does not fight the shake or sideways moves on the same
		// transform.
		towerTwe.Pause();

		// Destroy timeline: a shake from 0 to 3s; at 1s the effect grows from 0 to 1; at 1.2s the
		// effect and target fade as the effect grows to 3; at 1.5s the bob resumes and callback
		// runs, before the shake ends.
		if (currentHP <= 0)
		{
			effectTrans.gameObject.SetActive(true);
			effectTrans.localScale = new Vector3(0, 0, 0);
			effectTrans.GetComponent<UITexture>().alpha = 1;
			Sequence seq = DOTween.Sequence();
			Tweener points = UI.sprite_tower.transform.DOShakePosition(3, new Vector3(20, 20, 0), 20, 90, false, true);
			Tweener spa = effectTrans.DOScale(new Vector3(1, 1, 1), 0.15f);
			Tweener spb = effectTrans.DOScale(new Vector3(3, 3, 3), 0.3f);

			seq.Append(points);
			seq.Insert(1f, spa);
			seq.InsertCallback(1.2f, () =>
		   {
			   GenericHelper.AddNGUITweenAlpha(effectTrans.gameObject, 1, 0, 0.25f, 0);
			   GenericHelper.AddNGUITweenAlpha(currentTowerTrans.gameObject, 1, 0, 0.15f, 0);
		   });
			seq.Insert(1.2f, spb);

			seq.InsertCallback(1.5f, () =>
		   {
			   towerTwe.Play();
			   callback();
		   });

		}
		else
		{
			// Hit: 15 right in 0.05s, elastic back, 15 left, elastic back, about 0.7s in total,
			// then resume and callback.
			Sequence seq = DOTween.Sequence();
			Tweener lp = UI.sprite_tower.transform.DOLocalMoveX(15, 0.05f);
			Tweener ls = UI.sprite_tower.transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutElastic, 1.9f, 0);
			Tweener rp = UI.sprite_tower.transform.DOLocalMoveX(-15, 0.05f);
			Tweener rs = UI.sprite_tower.transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutElastic, 1.9f, 0);
			seq.Append(lp);
			seq.Append(ls);
			seq.Append(rp);
			seq.Append(rs).OnComplete(() =>
			{
				towerTwe.Play();
				callback();
			});

		}
	}
}
