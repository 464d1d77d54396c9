using UnityEngine;

/// <summary>
/// Under a control effect: stunned (Dizz), turned to stone (Stone, Evil), knocked into the air (Fly,
/// rising at fly_speed and falling back with add_speed as gravity) or charmed (Charm, fighting for
/// the other side). The state lasts as long as the matching buff; then the unit idles.
/// </summary>
public class PlayerStateFreeze : PlayerState
{
    public FreezeType m_freezeType;
    public float fly_speed = 1f;
    public float add_speed = 3f;

    private float mGround;
    private float mHeight;
    private float mVelocity;

    public override void OnEnter()
    {
        base.OnEnter();
        mPlayer.StopMovement();
        mGround = mPlayer.get_transform.position.y;
        mHeight = 0f;
        mVelocity = fly_speed * add_speed;
        if (mPlayer.ani != null && (m_freezeType == FreezeType.Stone || m_freezeType == FreezeType.Evil))
        {
            mPlayer.ani.enabled = false;
        }
        else if (m_freezeType == FreezeType.Charm)
        {
            PlayAnimation("idle_A");
        }
        else
        {
            PlayAnimation("hit");
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (m_freezeType == FreezeType.Fly)
        {
            Fly();
        }
        else if (m_freezeType == FreezeType.Charm && Holds())
        {
            mPlayer.AILoop();
        }
        if (!Holds() && mHeight <= 0f)
        {
            mPlayer.ToStateIdle();
        }
    }

    public override void OnLeave()
    {
        Vector3 pos = mPlayer.get_transform.position;
        pos.y = mGround;
        mPlayer.get_transform.position = pos;
        if (mPlayer.ani != null && !mPlayer.ani.enabled)
        {
            mPlayer.ani.enabled = true;
        }
    }

    private bool Holds()
    {
        BattleCardData data = mPlayer.runtimeData;
        switch (m_freezeType)
        {
            case FreezeType.Dizz:
                return data.IsDizzy();
            case FreezeType.Fly:
                return data.IsFly();
            case FreezeType.Evil:
                return data.IsEvilStone();
            case FreezeType.Charm:
                return data.IsCharm();
            case FreezeType.Stone:
                return data.IsToStone();
        }
        return false;
    }

    private void Fly()
    {
        mHeight += mVelocity * Time.deltaTime;
        mVelocity -= add_speed * 9.8f * Time.deltaTime;
        if (mHeight < 0f)
        {
            mHeight = 0f;
            mVelocity = 0f;
        }
        Vector3 pos = mPlayer.get_transform.position;
        pos.y = mGround + mHeight;
        mPlayer.get_transform.position = pos;
    }
}
