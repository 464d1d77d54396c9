using UnityEngine;

/// <summary>
/// A unit on the player's side: own heroes, friends and summons. Each frame of idle or walking it
/// picks a target in view and casts, attacks or closes in; without a target the heroes that are
/// not led by hand follow the controlled hero. The controlled hero in manual play only fights what
/// the player locked or what is already within reach, and walks where the player's joystick points
/// (FloatJoystick, real-time 3v3) while it is held.
/// </summary>
public class BattleNPC : BattleAIUnit
{
    private const float FollowDistance = 3f;

    // The joystick's angle the controlled hero walks at (null when it is not led by the joystick).
    private float? mJoystickAngle;

    public override void AILoop()
    {
        if (!CanThinkAndMove())
        {
            return;
        }
        if (isControl && FloatJoystick.share != null && (FloatJoystick.share.Angle.HasValue || mJoystickAngle.HasValue))
        {
            float? angle = FloatJoystick.share.Angle;
            if (!angle.HasValue)
            {
                // The thumb is off: the hero stops where it is.
                mJoystickAngle = null;
                WalkTo(get_transform.position);
            }
            else if (!mJoystickAngle.HasValue || Turned(mJoystickAngle.Value, angle.Value) || !HasPath() && mRepathTimer <= 0f)
            {
                // A walk of a second's way that way, again when the joystick turns or the walk ends.
                mJoystickAngle = angle;
                WalkTo(get_transform.position + JoystickDirection(angle.Value) * runtimeData.get_move_speed());
            }
            return;
        }
        if (HasStrategyTarget)
        {
            // Walking to a point the player chose; the order stands until the path is done.
            if (HasPath())
            {
                return;
            }
            HasStrategyTarget = false;
        }

        bool manual = isControl && !BattleManager.autoBattle;
        float range = manual && !CheckLockTarget ? runtimeData.attack_range : runtimeData.view;
        if (FindOneAttackTarget(this, range))
        {
            FightLockTarget();
            return;
        }

        BattlePlayer leader = BattleManager.share.controllerPlayer;
        if (!isControl && leader != null && leader.IsLive() && mRepathTimer <= 0f
            && Vector3.Distance(leader.get_transform.position, get_transform.position) > FollowDistance)
        {
            WalkTo(leader.followPos(this, 1f));
        }
    }

    private static bool Turned(float from, float to)
    {
        float turn = Mathf.Abs(to - from) % 360f;
        return Mathf.Min(turn, 360f - turn) > 5f;
    }

    // The ground's direction that looks on the screen, where the hero stands, as a drag at this
    // angle does (0 to the right, 90 up), through the battle camera (none above the horizon).
    private Vector3 JoystickDirection(float angle)
    {
        Camera view = BattleCamera.share.battleCamera;
        Vector3 at = get_transform.position;
        double a = angle * System.Math.PI / 180.0;
        Ray ray = view.ScreenPointToRay(view.WorldToScreenPoint(at) + new Vector3((float)System.Math.Cos(a), (float)System.Math.Sin(a), 0f) * 100f);
        if (ray.direction.y >= 0f)
        {
            return Vector3.zero;
        }
        Vector3 to = ray.origin + ray.direction * ((at.y - ray.origin.y) / ray.direction.y);
        to.y = at.y;
        return (to - at).normalized;
    }
}
