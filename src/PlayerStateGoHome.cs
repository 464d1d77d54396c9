using UnityEngine;

/// <summary>
/// Real-time 3v3: a fallen hero is sent home. It vanishes, its life bar shows the countdown
/// (timer, seconds left), and when the time is up it comes back at its spawn with full life.
/// </summary>
public class PlayerStateGoHome : PlayerState
{
    private const float HomeTime = 10f;

    public float timer;

    public override void OnEnter()
    {
        base.OnEnter();
        timer = HomeTime;
        mPlayer.StopMovement();
        mPlayer.ShowLifebar(false);
        mPlayer.RemoveAllBuffs();
        mPlayer.LockTarget = null;
        FXFactory.CreateSimpleFX(mPlayer.get_transform.position, Vector3.zero, "common/fx_transmit_once", null, 3f);
        mPlayer.ShowUP(false);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        timer -= Time.deltaTime;
        if (timer > 0f)
        {
            return;
        }
        timer = 0f;
        mPlayer.runtimeData.SetLife(mPlayer.runtimeData.get_life_max());
        mPlayer.ShowUP(true);
        mPlayer.Reborn();
        mPlayer.ToStateIdle();
    }

    public override void OnLeave()
    {
        timer = 0f;
        mPlayer.ShowUP(true);
    }
}
