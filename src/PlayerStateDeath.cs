using UnityEngine;

/// <summary>
/// Dying: the unit stops, loses its buffs, kills its summons, hides its life bar, plays the death
/// clip and reports the death (callWhenDeath) once. Enemies and summons are removed after the
/// clip; heroes stay on the ground. In real-time 3v3 a dead hero waits to go home, so the state
/// is marked isRelive and lets the go-home switch through.
/// </summary>
public class PlayerStateDeath : PlayerState
{
    private const float BodyTime = 2.5f;

    public bool isRelive;
    protected bool mRemoved;

    public override void OnEnter()
    {
        base.OnEnter();
        mRemoved = false;
        isRelive = mPlayer.mStateGoHome != null && mPlayer.runtimeData.owner == null;
        mPlayer.StopMovement();
        mPlayer.ShowLifebar(false);
        mPlayer.RemoveAllBuffs();
        mPlayer.runtimeData.OnDeath();
        if (mPlayer.runtimeData.owner != null)
        {
            mPlayer.runtimeData.owner.runtimeData.RemoveSummon(mPlayer);
        }
        PlayAnimation("die");
        if (BattleCheck.Share().NeedCheck)
        {
            BattleCheck.Share().AddDeathLine(mPlayer);
        }
        if (mPlayer.callWhenDeath != null)
        {
            mPlayer.callWhenDeath(mPlayer);
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (mRemoved || isRelive || mTime < BodyTime)
        {
            return;
        }
        if (mPlayer.side == BasePlayer.WhichSide.Enemy || mPlayer.runtimeData.owner != null)
        {
            mRemoved = true;
            mPlayer.DestroyMe();
        }
    }
}
