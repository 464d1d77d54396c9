/*
 * Shows a level-up dialog that compares the player's earlier and current values for level, maximum
 * action points and card level cap. Create either takes a ready dictionary or builds one from the
 * earlier level and action points plus the current user info, then instantiates the prefab and
 * calls Enter. Enter binds the OK button, finds the labels and effect objects, hides the effects,
 * fills the earlier column and starts LevelUpEffect, which reveals each current value after its
 * effect. Pressing OK sends level-up tracking and reports, invokes the callback and destroys the
 * dialog.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
///     玩家升级框
///     显示玩家升级时的各种属性变化.
/// </summary>
public class PlayerLevelUp : MonoBehaviour
{
    /// <summary>
    /// Invoked with an empty string when the player confirms; it may be null, and every call site
    /// checks it first.
    /// </summary>
    private Action<string> callback1;
    private GameObject effect1;
    private GameObject effect3;
    private GameObject effect4;
    private UILabel forwardCardlevelLab;
    private UILabel forwardCurActionPointLab;

    private UILabel forwardMaxActionPointLab;
    private UILabel forwardPlayerLevelLab;
    private GameObject mUIRoot;
    private UILabel nowCardlevelLab;
    private UILabel nowCurActionPointLab;

    private UILabel nowMaxActionPointLab;

    private UILabel nowPlayerLevelLab;

    /// <summary>
    /// Keyed by the strings built in the second Create overload; every key read here must be
    /// present or the indexer throws KeyNotFoundException.
    /// </summary>
    public Dictionary<string, int> playerInfoDic;

    public static void Create(WarningBoxData _data, Action<string> _callback1)
    {
        var pre = ResManager.LoadNGUIRes("root_warningbox_PlayerLevelUp");
        var obj = NGUITools.AddChild(StateManager.share.ngui_top_panel, pre);
        // The component is added to the instantiated root, so destroying mUIRoot later also
        // removes this component.
        var comp = obj.AddComponent<PlayerLevelUp>();
        comp.playerInfoDic = _data.playerInfoDic;
        comp.callback1 = _callback1;
        comp.mUIRoot = obj;
        // Enter must come last: InitUI searches mUIRoot and InitForwarDate reads playerInfoDic, so
        // both must already be set.
        comp.Enter();
    }

    public static void Create(int forwardLv, int forwardActPoint, Action<string> _callback1)
    {
        // The current level comes from runtime user info, so this overload expects that info to
        // already hold the new level, while forwardLv is the level before it.
        var NowPlayerLevel = GameRuntimeData.userinfo.level;
        var nowLevel = GameInfoDatabase.FindUserLevel(NowPlayerLevel);
        var forwardLevel = GameInfoDatabase.FindUserLevel(forwardLv);
        var playInfoDic = new Dictionary<string, int>();
        playInfoDic.Add("ForwardPlayerLevel", forwardLv);
        playInfoDic.Add("NowPlayerLevel", NowPlayerLevel);
        playInfoDic.Add("ForwardCurActionPoint", forwardActPoint);
        playInfoDic.Add("NowCurActionPoint", GameRuntimeData.userinfo.action_point);
        // Maximum action points are looked up per level from the level table, so both
        // FindUserLevel results must be non-null here.
        playInfoDic.Add("ForwardMaxActionPoint", forwardLevel.max_action_point);
        playInfoDic.Add("NowMaxActionPoint", nowLevel.max_action_point);
        // The card level keys store player levels; InitForwarDate and SetNowPlayValue turn them
        // into a card cap through GetCardMaxLevel.
        playInfoDic.Add("ForwardCardlevel", forwardLv);
        playInfoDic.Add("NowCardlevel", NowPlayerLevel);
        var data = new WarningBoxData();
        data.playerInfoDic = playInfoDic;
        Create(data, _callback1);
    }

    private void Enter()
    {
        GameObject btnOK = null;
        btnOK = GenericHelper.FindChildByName(mUIRoot, "btn_ok");
        // Sel1 runs when the OK button is clicked, through the helper that also plays the click
        // sound.
        GenericHelper.NGUIOnClickSound(btnOK, Sel1);
        InitUI();
        // Effects start hidden so ShowEffect can turn them on one at a time as the animation
        // steps.
        HideEffect();
        InitForwarDate();
        StartCoroutine(LevelUpEffect());
    }

    private void HideEffect()
    {
        effect1.SetActive(false);
        effect3.SetActive(false);
        effect4.SetActive(false);
    }

    /// <summary>
    /// Index 2 has no effect object, so that step only pauses; indexes outside 1 to 4 are ignored.
    /// </summary>
    private void ShowEffect(int index)
    {
        switch (index)
        {
            case 1:
                effect1.SetActive(true);
                break;
            case 2:
                break;
            case 3:
                effect3.SetActive(true);
                break;
            case 4:
                effect4.SetActive(true);
                break;
        }
    }

    private void InitUI()
    {
        forwardPlayerLevelLab = GenericHelper.FindChildByName(mUIRoot, "PlayerLevelForword").GetComponent<UILabel>();
        nowPlayerLevelLab = GenericHelper.FindChildByName(mUIRoot, "PlayerLevelNow").GetComponent<UILabel>();
        // Current-value labels are cleared so they stay blank until SetNowPlayValue fills them
        // during the animation.
        nowPlayerLevelLab.text = string.Empty;
        forwardMaxActionPointLab = GenericHelper.FindChildByName(mUIRoot, "MaxActionPointForword").GetComponent<UILabel>();
        nowMaxActionPointLab = GenericHelper.FindChildByName(mUIRoot, "MaxActionPointNow").GetComponent<UILabel>();
        nowMaxActionPointLab.text = string.Empty;
        forwardCardlevelLab = GenericHelper.FindChildByName(mUIRoot, "CardlevelForword").GetComponent<UILabel>();
        nowCardlevelLab = GenericHelper.FindChildByName(mUIRoot, "CardlevelNow").GetComponent<UILabel>();
        nowCardlevelLab.text = string.Empty;
        effect1 = GenericHelper.FindChildByName(mUIRoot, "Effect01");
        effect3 = GenericHelper.FindChildByName(mUIRoot, "Effect03");
        effect4 = GenericHelper.FindChildByName(mUIRoot, "Effect04");
    }

    private void InitForwarDate()
    {
        forwardPlayerLevelLab.text = playerInfoDic["ForwardPlayerLevel"].ToString();
        forwardMaxActionPointLab.text = playerInfoDic["ForwardMaxActionPoint"].ToString();
        // For example, with a forward level of 12 the label shows GetCardMaxLevel(12), not 12.
        forwardCardlevelLab.text = GameRuntimeData.GetCardMaxLevel(playerInfoDic["ForwardCardlevel"]).ToString();
    }

    private void DestroyMe()
    {
        if (mUIRoot != null)
        {
            // Stopping coroutines first keeps LevelUpEffect from writing to labels of a destroyed
            // object.
            StopAllCoroutines();
            Destroy(mUIRoot);
        }
    }

    /// <summary>
    /// Indexes match ShowEffect: 1 fills the level, 3 the maximum action points, 4 the card cap,
    /// and 2 writes nothing.
    /// </summary>
    private void SetNowPlayValue(int index)
    {
        switch (index)
        {
            case 1:
                nowPlayerLevelLab.text = playerInfoDic["NowPlayerLevel"].ToString();
                break;
            case 2:
                break;
            case 3:
                nowMaxActionPointLab.text = playerInfoDic["NowMaxActionPoint"].ToString();
                break;
            case 4:
                nowCardlevelLab.text = GameRuntimeData.GetCardMaxLevel(playerInfoDic["NowCardlevel"]).ToString();
                break;
        }
    }

    #region ===================================== 升级数值变化动画===========================================

    /// <summary>
    ///     升级数值变化动画.
    /// </summary>
    public System.Collections.IEnumerator LevelUpEffect()
    {
        // Runs steps 1 to 4: each turns on its effect, waits 0.3 seconds and then fills the
        // matching current value, so the last value appears about 1.2 seconds after the start.
        for (var i = 0; i < 4; i++)
        {
            ShowEffect(i + 1);
            yield return new WaitForSeconds(0.3f);
            SetNowPlayValue(i + 1);
        }
    }

    #endregion

    #region ===================================== MonoBehaviour回调===========================================

    private void Start()
    {
        // Nothing starts while playerInfoDic is still null.
        if (playerInfoDic != null)
            StartCoroutine(LevelUpEffect());
    }

    #endregion

    #region ===================================== UI响应函数===========================================

    private void Sel1(GameObject go)
    {
        bool trackSocial = false;
        // On this third-party type a social share is flagged when the level crosses a band: below
        // level 20 the band is 20 wide, from 20 on it is 5 wide.
        if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
        {
            int forwardLevel = playerInfoDic["ForwardPlayerLevel"];
            int cardlevel = GameRuntimeData.userinfo.level;
            if (forwardLevel < 20)
            {
                // Example: forward 18 and current 20 give 18/20 + 1 = 1 and 20/20 = 1, a match;
                // forward 18 and current 19 give 1 against 0 and do not match.
                if (forwardLevel / 20 + 1 == cardlevel / 20)
                    trackSocial = true;
            }
            else
            {
                // Example: forward 23 and current 25 give 23/5 + 1 = 5 and 25/5 = 5, a match;
                // forward 21 and current 24 give 5 against 4.
                if (forwardLevel / 5 + 1 == cardlevel / 5)
                    trackSocial = true;
            }
            UniCloudHelper.tracklevelup(GameRuntimeData.userinfo.level);
        }
        else if (Config.Get().ThirdParty == ThirdPartyType.OneNine_and)
        {
            string levelChangeValue = string.Empty;
            string userid = string.Empty;
            string username = string.Empty;
            string viplevel = string.Empty;
            string balance = string.Empty;
            // Without user info every field stays an empty string, but the tracking call still
            // goes out.
            if (GameRuntimeData.userinfo != null)
            {
                levelChangeValue = GameRuntimeData.userinfo.level.ToString();
                userid = GameRuntimeData.userinfo.id.ToString();
                username = GameRuntimeData.userinfo.nickname;
                viplevel = GameRuntimeData.userinfo.vip.ToString();
                balance = GameRuntimeData.userinfo.gem.ToString();
            }
            string unionid = StateProcess.platformid;
            // Ticks count 100-nanosecond intervals, so dividing by 10,000,000 gives whole seconds.
            long levelChangeTime = DateTime.Now.Ticks / 10000000;
            YiJiuYouPlatformHelper.tracklevelchange(unionid, userid, username, levelChangeValue,
                string.Empty, "vip" + viplevel, balance, levelChangeTime);
        }

        // A levelup report goes out only when the current level is exactly 2, 7, 10, 20 or 35;
        // other levels send nothing.
        if (GameRuntimeData.userinfo.level == 2)
        {
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.levelup);
        }
        else if (GameRuntimeData.userinfo.level == 7)
        {
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.levelup);
        }
        else if (GameRuntimeData.userinfo.level == 10)
        {
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.levelup);
        }
        else if (GameRuntimeData.userinfo.level == 20)
        {
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.levelup);
        }
        else if (GameRuntimeData.userinfo.level == 35)
        {
            PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.levelup);
        }

        if (trackSocial)
        {
            // On the share path the callback is passed into the share call rather than called
            // here, while DestroyMe below still runs right away.
            SocialNetworkHelper.FB_EventShare(0, () =>
            {
                if (callback1 != null)
                    callback1(string.Empty);
            });
            
        }
        else
        {
            if (callback1 != null)
                callback1(string.Empty);
        }
        // Runs on both paths, after the callback has been invoked or handed off.
        DestroyMe();
    }

    #endregion

    #region ======================================================================================================

    private void Update()
    {
    }

    #endregion
}
