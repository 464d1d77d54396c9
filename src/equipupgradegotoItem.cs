/*
 * Makes one equipment source entry clickable. InitUI picks an icon and caption for the given
 * source and hooks a click handler, and OnClickSource later routes the player to that source.
 * InitUI must run first, because it stores the source the handler switches on. Each click first
 * checks whether the main menu is the current state, which decides the return flag and which
 * state's shop method is called.
 */
using UnityEngine;
using Card2pb;

public class equipupgradegotoItem : MonoBehaviour {

	/// <summary>
	/// Set by InitUI and read by OnClickSource; until InitUI runs it holds the enum's default
	/// value.
	/// </summary>
	private WidgetStateEquipGoto.Source msourceplace;

	/// <summary>
	/// Overwritten by IsInStateMainMenu at the start of every click, before any branch reads it.
	/// </summary>
	private bool mIsInStateMainMenu = true;

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// These are the out results of UnlockHelper.AdventureUnlock; when unlock is false, dummy is
	/// shown as the tip text.
	/// </summary>
	private bool unlock;
	private string dummy;

	public void InitUI(WidgetStateEquipGoto.Source source)
	{
		UITexture ttimg= GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "Texture");
		UILabel source_place = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "LabelSourcePlace");

		// This is the fallback icon for a source that no case names; the caption label is then
		// left unchanged.
		string imgname = "boss";
		msourceplace = source;
		switch (source)
		{
		case WidgetStateEquipGoto.Source.alchemy:
			imgname = "dianjinshou";
			source_place.text = MLString.DSCJ;
			break;
		case WidgetStateEquipGoto.Source.goldrush:
			imgname = "jielitiaozhan";
			source_place.text = MLString.JLTZ;
			break;
		case WidgetStateEquipGoto.Source.normalstore:
			imgname = "shop";
			source_place.text = MLString.NormalStore;
			break;
		case WidgetStateEquipGoto.Source.MedalStore:
			imgname = "tiaozhanshangdian";
			source_place.text = MLString.ChallengeShopName;
			break;
		case WidgetStateEquipGoto.Source.DailyMission:
			imgname = "normal";
			source_place.text = MLString.Text00295;
			break;
		case WidgetStateEquipGoto.Source.RewardMission:
			imgname = "xuanshangrenwu";
			source_place.text = MLString.Xuanshangrenwu;
			break;
		case WidgetStateEquipGoto.Source.Sweep:
			imgname = "normal";
			source_place.text = MLString.Saodangguanqia;
			break;
		}

		ttimg.mainTexture = ResManager.LoadTexture(imgname);
		GenericHelper.NGUIOnClickSound(gameObject, OnClickSource);
	}

	/// <summary>
	/// Gold rush, normal store and sweep hide the goto widget first. The medal store hides it only
	/// after its unlock check passes, while alchemy and daily mission leave it as is.
	/// </summary>
	void OnClickSource(GameObject go)
	{
		IsInStateMainMenu();
		switch (msourceplace)
		{
		case WidgetStateEquipGoto.Source.alchemy:
			WidgetStateAlchemy.Create(StateMainStage.share, StateMainStage.share.uiroot, true);
			break;
		case WidgetStateEquipGoto.Source.goldrush:
			WidgetStateEquipGoto.share.OnHide();
			UnlockHelper.AdventureUnlock(AdventureType.AdvGeocaching, out unlock, out dummy);
			if (unlock)
			{
				if (!mIsInStateMainMenu)
				{
					GameRuntimeData.IsBackToLevelSelectHero = true;
				}
				else
				{
					GameRuntimeData.IsBackToHero = true;
				}
				// If there is no gold rush data yet (null, or a user id of 0), the data is fetched
				// from the server and the arena opens only in the response callback; otherwise it
				// opens directly.
				if (GameRuntimeData.GameUserInfo.userGoldRush == null || GameRuntimeData.GameUserInfo.userGoldRush.user_id == 0)
				{
					WWWRequest req = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.getGoldRush, (response) =>
					{
						StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
					}, true);
				}
				else
				{
					StateManager.share.ToArena(StateArena.ArenaMenuType.ArenaTreause);
				}
			}
			else
			{
				MessageBoxMgr.instance.PopTip(string.Empty, dummy, null, null);
			}
			break;
		case WidgetStateEquipGoto.Source.normalstore:
			WidgetStateEquipGoto.share.OnHide();
			if (!mIsInStateMainMenu)
			{
				GameRuntimeData.IsBackToLevelSelectHero = true;
				StateLevelSelectScene.share.ToMystcShop();
			}
			else
			{
				GameRuntimeData.IsBackToHero = true;
				StateMainMenu.share.ToMystcShop();
			}
			break;
		case WidgetStateEquipGoto.Source.MedalStore:
			UnlockHelper.AdventureUnlock(AdventureType.AdvMatching, out unlock, out dummy);
			if (unlock)
			{
				WidgetStateEquipGoto.share.OnHide();
				if (!mIsInStateMainMenu)
				{
					StateLevelSelectScene.share.ToChallengeStore();
				}
				else
				{
					GameRuntimeData.IsBackToHero = true;
					StateMainMenu.share.ToChallengeStore();
				}
			}
			else
			{
				MessageBoxMgr.instance.PopTip(string.Empty, dummy, null, null);
			}
			break;
		case WidgetStateEquipGoto.Source.DailyMission:
			StateMainStage.share.ToDayMission();
			break;
		case WidgetStateEquipGoto.Source.RewardMission:
			// Reward mission clicks do nothing.
			break;
		case WidgetStateEquipGoto.Source.Sweep:
			WidgetStateEquipGoto.share.OnHide();
			// The state switch and stage selection run inside the loading cloud's callback, not
			// immediately.
			LoadingUI_Cloud.Create(delegate {
				StateManager.share.ToLevelSelectSceneWithCamera();
				StateLevelSelectScene.share.ToSelectStage(true);
			});
			break;
		}
	}

	/// <summary>
	/// The flag is true only when StateManager's current state is a StateMainMenu; any other state
	/// counts as false.
	/// </summary>
	void IsInStateMainMenu()
	{
		if (StateManager.share.current is StateMainMenu)
		{
			mIsInStateMainMenu = true;
		}
		else
		{
			mIsInStateMainMenu = false;
		}
	}

}
