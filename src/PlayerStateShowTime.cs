using System.Collections;

/// <summary>
/// Heroes' bow after a won battle: the win clip once, then the victory pose and, the battle still
/// on its main state, the result screen (the first hero to finish leads on). Without AutoFinish the
/// hero keeps the show pose until another state is set (the win dialog drives it).
/// </summary>
public class PlayerStateShowTime : PlayerState
{
    public bool AutoFinish = true;
    private float mEndTime;

    public override void OnEnter()
    {
        base.OnEnter();
        mPlayer.StopMovement();
        mPlayer.LockTarget = null;
        mEndTime = AnimationLength("win", 2f);
        PlayAnimation("win");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (AutoFinish && mTime >= mEndTime)
        {
            mPlayer.ToStateVictory();
            StartCoroutine(LeadOn());
        }
    }

    // The result screen in the next frame, so that the battle's update this bow runs in is not
    // left half done (StateBattleMain reads its UI after the heroes' update).
    private IEnumerator LeadOn()
    {
        yield return null;
        StateBattleManager manager = StateBattleManager.share;
        if (manager != null && manager.current is StateBattleMain)
        {
            manager.ToBattleVictory();
        }
    }
}
