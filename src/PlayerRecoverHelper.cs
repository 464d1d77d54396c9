using UnityEngine;

/// <summary>
/// Out-of-combat recovery of a hero: after SafeTime seconds without being hit or casting
/// (ResetSafeTimer), the hero regains a share of its life every second.
/// </summary>
public class PlayerRecoverHelper
{
    private const float SafeTime = 5f;
    private const float Interval = 1f;
    private const float Rate = 0.02f;

    private BattlePlayer mOwner;
    private float mSafeTimer;
    private float mTick;

    public PlayerRecoverHelper(BattlePlayer owner)
    {
        mOwner = owner;
        ResetSafeTimer();
    }

    public void ResetSafeTimer()
    {
        mSafeTimer = SafeTime;
        mTick = Interval;
    }

    public void OnUpdate()
    {
        if (!mOwner.IsLive() || mOwner.side != BasePlayer.WhichSide.Self)
        {
            return;
        }
        if (mSafeTimer > 0f)
        {
            mSafeTimer -= Time.deltaTime;
            return;
        }
        mTick -= Time.deltaTime;
        if (mTick > 0f)
        {
            return;
        }
        mTick = Interval;
        int max = mOwner.runtimeData.get_life_max();
        if (mOwner.runtimeData.LIFE >= max)
        {
            return;
        }
        Vector3 fxpos = Vector3.zero;
        mOwner.SetAutoRecover(Mathf.Max(1, (int)(max * Rate)), ref fxpos);
        FXFactory.CreateSimpleFX(fxpos, Vector3.zero, "common/fx_recover", mOwner.get_transform, 1f);
    }
}
