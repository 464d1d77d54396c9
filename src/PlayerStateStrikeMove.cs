using UnityEngine;

/// <summary>
/// Pushed or pulled by a hit: the unit slides to mTargetPos in MoveTime seconds (stopped by walls),
/// then idles. Bosses, buildings and totems do not move unless m_bAlwaysMove is set.
/// </summary>
public class PlayerStateStrikeMove : PlayerState
{
    public Vector3 mTargetPos;
    public float MoveTime = 0.2f;
    public BattlePlayer m_attacker;
    public bool m_bAlwaysMove;
    public SkillData m_skill;

    private Vector3 mStart;
    private bool mMove;

    public override void OnEnter()
    {
        base.OnEnter();
        mPlayer.StopMovement();
        mStart = mPlayer.get_transform.position;
        mTargetPos.y = mStart.y;
        BattleCardData data = mPlayer.runtimeData;
        mMove = m_bAlwaysMove || !(data.isBoss || data.isBuilding || data.isTotem);
        if (mMove)
        {
            mPlayer.TestCollisionWithBound(mStart, ref mTargetPos);
            mTargetPos.y = mStart.y;
        }
        PlayAnimation("hit");
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        float k = MoveTime > 0f ? Mathf.Clamp01(mTime / MoveTime) : 1f;
        if (mMove)
        {
            mPlayer.get_transform.position = Vector3.Lerp(mStart, mTargetPos, k);
        }
        if (k >= 1f)
        {
            mPlayer.ToStateIdle();
        }
    }

    public override void OnLeave()
    {
        if (mMove)
        {
            mPlayer.SetAgentPosition(mPlayer.get_transform.position);
        }
        m_attacker = null;
        m_skill = null;
    }
}
