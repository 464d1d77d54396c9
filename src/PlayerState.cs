using UnityEngine;

/// <summary>
/// One step of the per-player state machine. BattlePlayer attaches one component per state
/// (AttachPlayerState) and switches with ChangePlayerState, which calls OnLeave on the old state
/// and OnEnter on the new one; BattlePlayer.OnUpdate calls OnUpdate of the current state each
/// frame, so a paused battle also pauses the states.
/// </summary>
public class PlayerState : MonoBehaviour
{
    protected BattlePlayer mPlayer;
    // Seconds spent in this state since OnEnter.
    protected float mTime;

    public static T AttachPlayerState<T>(GameObject go, BattlePlayer player) where T : PlayerState
    {
        T state = go.AddComponent<T>();
        state.mPlayer = player;
        return state;
    }

    public virtual void OnEnter()
    {
        mTime = 0f;
    }

    public virtual void OnUpdate()
    {
        mTime += Time.deltaTime;
    }

    public virtual void OnLeave()
    {
    }

    protected void PlayAnimation(string clip)
    {
        Animation ani = mPlayer.ani;
        if (ani != null && ani.GetClip(clip) == null)
        {
            // Models without the clip fall back to the plain idle pose.
            clip = ani.GetClip("idle_A") != null ? "idle_A" : "idle";
        }
        mPlayer.CrossFadeAnimation(clip);
    }

    /// <summary>
    /// Length of a clip of the model, or the fallback when the model has no such clip.
    /// </summary>
    protected float AnimationLength(string clip, float fallback)
    {
        Animation ani = mPlayer.ani;
        if (ani == null || ani.GetClip(clip) == null)
        {
            return fallback;
        }
        float length = ani[clip].length;
        return length > 0f ? length : fallback;
    }

    protected void FaceTo(Vector3 pos)
    {
        Transform t = mPlayer.get_transform;
        pos.y = t.position.y;
        if ((pos - t.position).sqrMagnitude < 0.0001f)
        {
            return;
        }
        t.LookAt(pos);
    }

    /// <summary>
    /// Animation clip of a skill: skill_1 for the first skill of the card, skill_2, skill_3 for the
    /// next ones.
    /// </summary>
    protected string SkillClip(SkillData skill)
    {
        int index = mPlayer.runtimeData.skillList.IndexOf(skill);
        if (index < 0)
        {
            index = 0;
        }
        return "skill_" + (Mathf.Min(index, 2) + 1);
    }

    /// <summary>
    /// Casts a skill without a behaviour tree: effect and sound at the aim point, then the skill's
    /// damage, cure and buffs through ActionProfile. Single-target skills hit the target only.
    /// </summary>
    protected void CastSkill(SkillData skill, BattlePlayer target, Vector3 pos)
    {
        if (skill == null)
        {
            return;
        }
        mPlayer.OnUseSkill(skill);
        if (BattleCheck.Share().NeedCheck)
        {
            BattleCheck.Share().AddUseSkillLine(mPlayer, target, skill.id);
        }
        if (!string.IsNullOrEmpty(skill.fx))
        {
            FXFactory.Share.CreateCachedFX(pos, skill.fx, skill.soundname, 0f, 0f);
        }
        BattlePlayer single = skill.objectiv == ObjectivType.Single ? target : null;
        if (skill.target == TargetType.Self)
        {
            single = mPlayer;
        }
        ActionProfile.Create(mPlayer, single, pos, skill, true, 0f);
        skill.Reset();
        if (BattleCheck.Share().NeedCheck)
        {
            BattleCheck.Share().AddEndSkillLine(mPlayer, target, skill.id);
        }
    }
}
