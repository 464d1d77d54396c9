using System;
using Card2pb;
using UnityEngine;

/// <summary>
/// Hub of the arena modes, a child of the state manager: the ranking arena, the real-time ladder
/// (1v1, or the 3v3 fair and strength modes picked in the PvP mode window), the treasure hunt, and
/// the lineup, team and collection screens those modes open. StateManager.ToArena sets the menu to
/// open and the battle type before entering.
/// </summary>
public class StateArena : SceneState
{
    public enum ArenaMenuType
    {
        ArenaMenuRanking,
        ArenaMenuMatching,
        ArenaMenuPrepare,
        ArenaTreause,
        ArenaNoPair,
    }

    /// <summary>
    /// The door transition is shown when a ladder or ranking menu opens; a return from battle
    /// clears it once, since the battle loading screen covers that change.
    /// </summary>
    public static bool IsShowLoadingDoor = true;

    protected static StateArena mShare;
    public static StateArena share
    {
        get { return mShare; }
    }

    private BattleType mBattleType = BattleType.None;
    private ArenaMenuType mMenuType = ArenaMenuType.ArenaMenuRanking;

    protected StateArenaPVP mStateArenaPVP;
    protected StateArenaMatching mStateArenaMatching;
    protected StateRealTime mStateRealTime;
    protected StrengthRealTime mStrengthRealTime;
    protected StateTreasure mStateTreasure;
    protected StateBattlePrepare mStateBattlePrepare;
    protected StateTeam mStateTeam;
    protected StateConstellationField mStateConstellationField;
    protected StateConstellationPage mStateConstellationPage;

    public void SetBattleType(BattleType type)
    {
        mBattleType = type;
    }

    public void SetArenaMenuType(ArenaMenuType type)
    {
        mMenuType = type;
    }

    public override void OnEnter()
    {
        mShare = this;
        if (IsShowLoadingDoor && (mMenuType == ArenaMenuType.ArenaMenuMatching || mMenuType == ArenaMenuType.ArenaMenuRanking))
        {
            LoadingUI_Door.Create(null);
        }
        IsShowLoadingDoor = true;
        AddStates();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        RemoveChildren();
    }

    public override void OnUpdate()
    {
        if (current != null)
        {
            current.OnUpdate();
        }
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (current != null)
        {
            current.OnBackKey(leftAction, rightAction);
        }
    }

    /// <summary>
    /// Opens the menu the arena was entered with again, e.g. after the lineup is saved.
    /// </summary>
    public void ToArena()
    {
        switch (mMenuType)
        {
            case ArenaMenuType.ArenaMenuMatching:
            case ArenaMenuType.ArenaNoPair:
                ToArenaMatching();
                break;
            case ArenaMenuType.ArenaMenuPrepare:
                ToPrepare(mBattleType);
                break;
            case ArenaMenuType.ArenaTreause:
                ToTreasure();
                break;
            default:
                ToArenaPVP();
                break;
        }
    }

    public void ToArenaPVP()
    {
        mMenuType = ArenaMenuType.ArenaMenuRanking;
        ChangeState(mStateArenaPVP);
    }

    public void ToTreasure()
    {
        mMenuType = ArenaMenuType.ArenaTreause;
        ChangeState(mStateTreasure);
    }

    /// <summary>
    /// The ladder of the PvP mode last picked in the PvP mode window (also on the way back from its
    /// battle): fair or strength 3v3, otherwise the 1v1 ladder.
    /// </summary>
    public void ToArenaMatching()
    {
        switch (WidgetStatePvpMode.mPvpMode)
        {
            case WidgetStatePvpMode.PvpMode.Fair3v3:
                ToMatching(BattleType.RealTime3v3);
                break;
            case WidgetStatePvpMode.PvpMode.Strength3v3:
                ToMatching(BattleType.RealTime3v3_Strength);
                break;
            default:
                ToMatching(BattleType.RealTime1v1);
                break;
        }
    }

    public void ToMatching(BattleType type)
    {
        mMenuType = ArenaMenuType.ArenaMenuMatching;
        mBattleType = type;
        if (type == BattleType.RealTime3v3)
        {
            ChangeState(mStateRealTime);
        }
        else if (type == BattleType.RealTime3v3_Strength)
        {
            ChangeState(mStrengthRealTime);
        }
        else
        {
            ChangeState(mStateArenaMatching);
        }
    }

    public void ToPrepare(BattleType type)
    {
        mMenuType = ArenaMenuType.ArenaMenuPrepare;
        mBattleType = type;
        mStateBattlePrepare.mBattleType = type;
        StateFormat.PrepareFrom from = type == BattleType.RealTime1v1 ? StateFormat.PrepareFrom.from_pvpattack : StateFormat.PrepareFrom.from_TriVsTri;
        mStateBattlePrepare.SetFrom(from);
        ChangeState(mStateBattlePrepare);
    }

    public void ToTeam(GroupType type, FromWhere from)
    {
        mStateTeam.groupType = type;
        mStateTeam.mFrom = from;
        ChangeState(mStateTeam);
    }

    public void ToConstellationField()
    {
        ChangeState(mStateConstellationField);
    }

    public void ToConstellationPage()
    {
        ChangeState(mStateConstellationPage);
    }

    /// <summary>
    /// Out of arena challenges: offers to buy more with gems (ChallengeMatch/buyChallengeTimes).
    /// onClose runs when the offer is closed either way.
    /// </summary>
    public static void CheckBuy(BattleType type, GameObject parent, Action onClose)
    {
        if (type != BattleType.Arena)
        {
            MessageBoxMgr.instance.PopTip(MLString.Text00003, MLString.Text00420, onClose, onClose);
            return;
        }
        MessageBoxMgr.instance.PopDialog(MLString.Text00003, MLString.Text00420, MLString.Text_QuXiao, MLString.Text_GouMai, onClose, () =>
        {
            WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.buyPvpChallengeTimes, response =>
            {
                if (onClose != null)
                {
                    onClose();
                }
            }, true, true, 100f);
        }, onClose);
    }

    protected void AddStates()
    {
        mStateArenaPVP = AddChild<StateArenaPVP>();
        mStateArenaMatching = AddChild<StateArenaMatching>();
        mStateRealTime = AddChild<StateRealTime>();
        mStrengthRealTime = AddChild<StrengthRealTime>();
        mStateTreasure = AddChild<StateTreasure>();
        mStateBattlePrepare = AddChild<StateBattlePrepare>();
        mStateTeam = AddChild<StateTeam>();
        mStateConstellationField = AddChild<StateConstellationField>();
        mStateConstellationPage = AddChild<StateConstellationPage>();
        ToArena();
    }
}
