using UnityEngine;

/// <summary>
/// Feared: the unit runs away from the nearest living enemy for fearTime seconds (a new fear
/// resets the time) or until the fear buff is gone, then idles.
/// </summary>
public class PlayerStateFear : PlayerState
{
    public float fearTime;

    public override void OnEnter()
    {
        base.OnEnter();
        mPlayer.StopMovement();
        PlayAnimation("run");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        fearTime -= Time.deltaTime;
        if (fearTime <= 0f || mPlayer.runtimeData.HasBuffFear() == null)
        {
            mPlayer.ToStateIdle();
            return;
        }
        BattlePlayer nearest = null;
        float best = -1f;
        foreach (BattlePlayer p in mPlayer.GetEnemyList())
        {
            if (p == null || !p.IsLive())
            {
                continue;
            }
            float d = BasePlayer.FastDistance(p.get_transform.position, mPlayer.get_transform.position);
            if (best < 0f || d < best)
            {
                best = d;
                nearest = p;
            }
        }
        if (nearest != null)
        {
            Vector3 away = mPlayer.get_transform.position * 2f - nearest.get_transform.position;
            FaceTo(away);
        }
        mPlayer.MoveForward(mPlayer.runtimeData.get_move_speed());
    }

    public override void OnLeave()
    {
        fearTime = 0f;
        mPlayer.SetAgentPosition(mPlayer.get_transform.position);
    }
}
