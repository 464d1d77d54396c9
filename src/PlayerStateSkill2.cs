using UnityEngine;

/// <summary>
/// Casting a skill that has a behaviour tree (BattleSkillManager.SkillBTrees). The tree is created
/// on the unit with the skill's variables (target, skill) and runs for the length of the skill
/// clip; then it goes to the remove list, the skill leaves the queue and the unit idles. A skill
/// the local player aims by hand (CanControlSkill) waits for OnClickDown/OnClickUp first, showing
/// the range and aim indicators.
/// </summary>
public class PlayerStateSkill2 : PlayerState
{
    public const string SkillFlash = "common/fx_skill_flash";
    public const string OutsideRound = "common/fx_skill_outside_round";
    public const string InsideTarget = "common/fx_skill_inside_target";
    public const string InsideLine = "common/fx_skill_inside_line";
    public const string InsideRound = "common/fx_skill_inside_round";
    public const string InsideSector = "common/fx_skill_inside_sector";
    public const string InsideRect = "common/fx_skill_inside_rect";

    // Set by the network path: the cast came from a remote peer.
    public bool IsNetUpdate;
    // Whether entering this state sends the cast to the real-time server.
    public bool UpdateNetWork = true;
    public BattlePlayer NetSkillTarget;
    public Vector3 SkillArea;

    private SkillData mSkill;
    private BehaviorDesigner.Runtime.BehaviorTree mTree;
    private BTSkillVariables mVars;
    private bool mAiming;
    private bool mAimed;
    private bool mDone;
    private float mEndTime;
    private GameObject mRange;
    private GameObject mAim;

    public BTSkillVariables Vars
    {
        get { return mVars ?? (mVars = new BTSkillVariables()); }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mSkill = mPlayer.currentSkill;
        mDone = false;
        mAimed = false;
        mTree = null;
        mVars = null;
        if (mSkill == null)
        {
            mDone = true;
            mPlayer.ToStateIdle();
            return;
        }
        mAiming = !IsNetUpdate && !mSkill.released && mPlayer.CanControlSkill(mSkill);
        if (mAiming)
        {
            BattleManager.share.CurSkillSelectTargetPlayer = mPlayer;
            if (BattleCamera.share != null)
            {
                BattleCamera.share.stateShowskill.m_targetPlayer = mPlayer;
            }
            mRange = ShowIndicator(OutsideRound, mPlayer.get_transform.position, mSkill.attack_range);
            PlayAnimation("idle_A");
            return;
        }
        StartTree();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (mDone || mAiming)
        {
            return;
        }
        if (mTime >= mEndTime)
        {
            mDone = true;
            EndTree();
            mPlayer.ResetSkillState();
            if (mPlayer.IsLive())
            {
                mPlayer.ToStateIdle();
            }
        }
    }

    public override void OnLeave()
    {
        if (!mDone)
        {
            mDone = true;
            EndTree();
            mPlayer.ResetSkillState();
        }
        EndAiming();
        NetSkillTarget = null;
        IsNetUpdate = false;
        UpdateNetWork = true;
    }

    /// <summary>
    /// Aim while the button is held: a unit (for single-target skills) or a ground point.
    /// </summary>
    public void OnClickDown(BattlePlayer target, Vector3 pos)
    {
        if (!mAiming)
        {
            return;
        }
        mAimed = true;
        NetSkillTarget = target;
        SkillArea = pos;
        if (mAim != null)
        {
            Destroy(mAim);
        }
        string fx = InsideRound;
        if (target != null)
        {
            fx = InsideTarget;
        }
        else if (mSkill.skill.attack_width > 0f)
        {
            fx = InsideRect;
        }
        else if (mSkill.skill.angle_range > 0f)
        {
            fx = InsideSector;
        }
        mAim = ShowIndicator(fx, pos, mSkill.skill.explode_range);
        FaceTo(pos);
    }

    /// <summary>
    /// Releasing the button casts at the last aim; without an aim the skill keeps waiting.
    /// </summary>
    public void OnClickUp()
    {
        if (!mAiming || !mAimed)
        {
            return;
        }
        EndAiming();
        mSkill.released = true;
        StartTree();
    }

    private void StartTree()
    {
        mAiming = false;
        BattlePlayer target = NetSkillTarget != null ? NetSkillTarget : mPlayer.LockTarget;
        if (target != null && mSkill.target == TargetType.Enemy)
        {
            FaceTo(target.get_transform.position);
        }
        if (UpdateNetWork && mPlayer.isUpdateToRTS)
        {
            BattleNetView.UpdateSkill(mPlayer);
        }
        mTree = mPlayer.CreateSkillBTree(mSkill, BattleSkillManager.SkillBTreePrefix + mSkill.id, true);
        mVars = mPlayer.BTreeVars(mTree);
        if (mVars != null)
        {
            mVars.Target = target;
        }
        mPlayer.OnUseSkill(mSkill);
        if (BattleCheck.Share().NeedCheck)
        {
            BattleCheck.Share().AddUseSkillLine(mPlayer, target, mSkill.id);
        }
        string clip = SkillClip(mSkill);
        mEndTime = AnimationLength(clip, 1.0f);
        PlayAnimation(clip);
        if (mPlayer.isControl && mPlayer.CanControlSkill(mSkill))
        {
            FXFactory.CreateSimpleFX(mPlayer.get_transform.position, Vector3.zero, SkillFlash, null, 1f);
        }
    }

    private void EndTree()
    {
        if (mTree != null)
        {
            mPlayer.InsertSkillBTreeToRemoveList(mTree);
            mTree = null;
        }
    }

    private void EndAiming()
    {
        mAiming = false;
        if (BattleManager.share != null && BattleManager.share.CurSkillSelectTargetPlayer == mPlayer)
        {
            BattleManager.share.CurSkillSelectTargetPlayer = null;
        }
        if (BattleCamera.share != null && BattleCamera.share.stateShowskill.m_targetPlayer == mPlayer)
        {
            BattleCamera.share.stateShowskill.m_targetPlayer = null;
        }
        if (mRange != null)
        {
            Destroy(mRange);
            mRange = null;
        }
        if (mAim != null)
        {
            Destroy(mAim);
            mAim = null;
        }
    }

    private GameObject ShowIndicator(string fx, Vector3 pos, float radius)
    {
        GameObject go = FXFactory.CreateSimpleFX(pos, Vector3.zero, fx);
        if (go != null && radius > 0f)
        {
            go.transform.localScale = Vector3.one * radius;
        }
        return go;
    }
}
