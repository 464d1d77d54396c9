/*
 * Renders one arena fight-record row and can start a revenge battle from it. SetRecord copies a
 * PvpFightRecordContainer into the row's labels, sprites and head icon and keeps it in mcontainer.
 * The revenge button is wired up only for records whose status is false. A click runs Revenge,
 * which stops if there are no remaining attempts or a cooldown is running. Otherwise it stores the
 * opponent in GameRuntimeData and BattleStatus, and Pvp sends the battle-property request. Its
 * callback, OnPvp, stores the response and switches to the battle manager.
 */
using Card2pb;
using UnityEngine;
using Object=UnityEngine.Object;

public class ArenaPvpRecordItem : MonoBehaviour {

    /// <summary>
    /// This is the record the row was last filled from. OnRevenge passes it to Revenge, and
    /// PvpPHPRequest reads its area for top-arena requests.
    /// </summary>
    private PvpFightRecordContainer mcontainer = new PvpFightRecordContainer();
    private PvpFightRecordContainer minfo;

    public void DestroyMe()
    {
        Destroy(this.gameObject);
    }

    public void SetRecord(PvpFightRecordContainer data)
    {
        
        mcontainer = data;
        UILabel lable_level = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_level", false);
        lable_level.text = "LV." + data.level;

        UILabel lable_name = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_name2", false);
        lable_name.text = data.name;

        UISprite win_or_lose = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "Sprite_Recorder", false);
        UILabel mltext_win = GenericHelper.FindChildWidgetByName<UILabel>(win_or_lose.gameObject, "mltext_win", true);
        UILabel mltext_fail = GenericHelper.FindChildWidgetByName<UILabel>(win_or_lose.gameObject, "mltext_fail", true);
        // Both result labels are cleared first, so the status branch below leaves exactly one of
        // them visible.
        mltext_win.gameObject.SetActive(false);
        mltext_fail.gameObject.SetActive(false);

        GameObject button_revenge = GenericHelper.FindChildByName(gameObject, "Btn_Sprite_Revenge",false);
        // The button is hidden by default and only shown, with its click handler bound, when
        // status is false.
        button_revenge.SetActive(false);
        if (data.status == false)
        {
            GenericHelper.NGUIOnClickSound(button_revenge, OnRevenge);
            button_revenge.SetActive(true);

        }

        // lable_level is reused from here on for the rank-change label and later for the time
        // label.
        lable_level = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_rank_up", false);
        UISprite Sprite_Shengji = GenericHelper.FindChildWidgetByName<UISprite>(lable_level.gameObject, "Sprite", true);
        Sprite_Shengji.gameObject.SetActive(false);
        if (data.status)
        {
            lable_level.text = MLString.Text00429 + data.rank_change;
            mltext_win.gameObject.SetActive(true);
            mltext_fail.gameObject.SetActive(false);
            Sprite_Shengji.gameObject.SetActive(true);
        }
        else
        {
            // On a loss the change is negated before display, so a rank_change of -5 is shown as 5
            // after Text00430.
            lable_level.text = MLString.Text00430 + (-data.rank_change);
            mltext_win.gameObject.SetActive(false);
            mltext_fail.gameObject.SetActive(true);
            Sprite_Shengji.gameObject.SetActive(false);
        }

      

        lable_level = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_time", false);
        // This is the elapsed time GetTimePass treats as seconds. A record time later than the
        // server time gives a negative value, which falls through to the final branch.
        int timePass = GameRuntimeData.userinfo.now_server_time - data.time;
        lable_level.text = GetTimePass(timePass);

        Card2pb.Card card = GameInfoDatabase.FindCard(data.userCard.card_id);
        UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "icon",false);
        icon.mainTexture = ResManager.LoadTexture(data.head);
    }

    /// <summary>
    /// Picks the largest unit with a nonzero count, using integer division and checking from 30-day
    /// months down to minutes. For 90000 seconds, month and week are 0 and day is 1, so it returns
    /// "1" plus Text00434. 7200 seconds gives 2 plus Text00435.
    /// </summary>
    private string GetTimePass(int passInSec)
    {
        int month = passInSec/3600/24/30;
        int week = passInSec/3600/24/7;
        int day = passInSec/3600/24;
        int hour = passInSec/3600;
        int min = passInSec/60;
        string str = string.Empty;
        // At 24 or more 30-day months, meaning at least 720 days, a fixed text with no number is
        // used.
        if (month >= 24)
        {
			str = MLString.Text00431;
        }
        else if(month > 0)
        {
			str = month + MLString.Text00432;
        }
        else if (week > 0)
        {
			str = week + MLString.Text00433;
        }
        else if (day > 0)
        {
			str = day + MLString.Text00434;
        }
        else if (hour > 0)
        {
			str = hour + MLString.Text00435;
        }
        else if (min > 1)
        {
			str = min + MLString.Text00245;
        }
        else
        {
			str = MLString.Text00436;
        }
        return str;
    }


    

    private void OnRevenge(GameObject go)
    {

        Revenge(mcontainer);

    }
    
    /// <summary>
    /// The order matters: with no remaining arena attempts, only the info box is shown, even during
    /// a cooldown. The cooldown check runs only after that.
    /// </summary>
    private void Revenge(PvpFightRecordContainer info)
    {
        minfo = info;

		if(GameRuntimeData.userinfo.arena_less_num <= 0)
		{
	        WarningBoxData data = new WarningBoxData();
	        data.head = MLString.Text00003;
			data.body = MLString.Text00420;
	        WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root,true, data, delegate(int n)
		    {
		    },false);
			return;
		}
		else if (GameRuntimeData.userinfo.arena_colling > 0)
		{
            int money = GameInfoDatabase.gameinfoConfig.baseConfig.clearPvpRankCdPrice;
            WarningBoxData data = new WarningBoxData();
            data.head = MLString.Text00003;
            data.body = string.Format(MLString.Text00421,money);
            data.Button2String = MLString.Text00422;
            // Button index 1 resets the cooldown through StateArenaPVP. The amount shown in the
            // body is clearPvpRankCdPrice.
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, data, delegate(int n)
            {
                if (n == 1)
                {
                    StateArenaPVP.share.OnBtnResetCD(null);
                }
            }, false);
			return;
		}
			
        // These must be set before Pvp runs, because PvpPHPRequest sends currentPVP as enemy_id.
        GameRuntimeData.currentPVP = info.user_id;

		GameRuntimeData.peakarenaarea = info.area;

        BattleStatus.setComputerPVPrecordInfo(info);
        Pvp();
    }

    private void Pvp()
    {
        // Runs before the request is sent. OnPvp later calls SyncData when pvpPlayerProperties is
        // set.
        BattleStatus.InitDataForSync();
        PvpPHPRequest();
    }

    private void PvpPHPRequest()
    {
        BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
        request.enemy_id = GameRuntimeData.currentPVP;
        // Top-arena requests also send the area of the stored record. Normal requests send only
        // the enemy id and the type.
        if (GameRuntimeData.IsTopArena == true)
        {
            request.type = "peak_arena_player";
            request.area = mcontainer.area;
        }
        else
        {
            request.type = "player";
        }

        WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(
            WWWURL.getBattleCardsProperty,
            request,
            OnPvp,
            true,
            true,
            100);
    }


    private void OnPvp(BattleCardsPropertyResponse response)
    {
        // A response that failed to parse is logged and no battle is started.
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        
        response = BattleManager.share.JsonResponse(response);

        BattleStatus.battleInfo = response;

        if (BattleStatus.pvpPlayerProperties != null)
        {
            BattleStatus.SyncData();
        }


        // All battle state is written before ToBattleManager, which is the last call.
        BattleStatus.battleType = BattleType.Arena;
        GameRuntimeData.currentStage = 9999;
        if (BattleStatus.isRealtimePVPRobot)
        {
            BattleStatus.pvpUserData.user_id = response.enemy_id;
            BattleStatus.pvpUserData.user_area = 1;
            BattleStatus.pvpUserData.session = string.Empty;
        }
        StateManager.share.ToBattleManager();
    }
}
