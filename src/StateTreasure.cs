/*
 * Scene state that creates its UI root, adds an entry child state and a team child state, then
 * switches to the entry child; update calls and back-key presses are passed on to the current
 * child.
 */
using UnityEngine;

public class StateTreasure : SceneState
{
    protected static StateTreasure mShare;
    protected StateTreasureEntry mStateTreasureEntry;
    protected StateTeam mStateTeam;                                     //编辑阵容
    protected uiroot_jinbi ui;

    public StateTreasure()
    { 
    }

    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        AddStates();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        if (current)
            current.OnUpdate();
    }

    void ToState()
    {
        ToTreasureEntry();
    }

    public void ToPrepare()
    {
        // mStateTeam is only set by AddStates, so this needs OnEnter to have run first; the group
        // type is set before the switch to the team child.
        mStateTeam.groupType = GroupType.group_goldrushline;
        ToTeam();
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (mCurrent != null)
            mCurrent.OnBackKey(leftAction, rightAction);
    }

    public static StateTreasure share
    {
        get { return mShare; }
    }

    public void ToTreasureEntry()
    {
        ChangeState(mStateTreasureEntry);
    }

    public void ToTeam()
    {
        ChangeState(mStateTeam);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    protected void AddStates()
    {
        mStateTreasureEntry = this.AddChild<StateTreasureEntry>();
        mStateTeam = this.AddChild<StateTeam>();
        // Runs after both children are added, because ChangeState receives the field value.
        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("uiroot_jinbi");
        // Reads the component from the root created on the previous line.
        ui = uiroot.GetComponent<uiroot_jinbi>();
    }
}
