/*
 * Keeps the battle UI's skill buttons in step with the heroes. For each of the five line-up
 * places, UpdateUI finds the hero there, keeps only its button skills and hands up to three of
 * them to that place's buttons; any other button gets null. Unlock plays an effect on one of the
 * controlled hero's buttons, waits a second and then rebinds all buttons. While that wait runs,
 * mUnlocking blocks pausing. A run counter lets StopUnlockCoroutine or a newer Unlock cancel an
 * older wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The heroes' skill buttons on the battle UI (share): abright/player1..5, one per line-up place,
/// each with skill_button_1..3 bound to the hero's active skills in order. A fallen hero's buttons
/// go dark. In real-time 3v3 skills unlock one by one (Unlock); pausing waits while that plays.
/// </summary>
public class SkillPanel : MonoBehaviour
{
    /// <summary>
    /// Set by Attach, so it is the panel most recently attached.
    /// </summary>
    public static SkillPanel share;

    private const int Places = 5;
    private const int Buttons = 3;

    private GameObject mRoot;
    private bool mUnlocking;
    /// <summary>
    /// Each Unlock takes the next run number and finishes only if the number is unchanged after its
    /// wait. For example, Unlock takes run 3; if StopUnlockCoroutine raises it to 4 during the
    /// wait, that Unlock stops without rebinding.
    /// </summary>
    private int mUnlockRun;

    public bool IsEnabledPause
    {
        get { return !mUnlocking; }
    }

    public static SkillPanel Attach(GameObject root)
    {
        SkillPanel panel = root.GetComponent<SkillPanel>();
        if (panel == null)
        {
            panel = root.AddComponent<SkillPanel>();
        }
        panel.mRoot = root;
        share = panel;
        panel.UpdateUI();
        return panel;
    }

    public void UpdateUI()
    {
        if (BattleManager.share == null)
        {
            return;
        }
        for (int place = 1; place <= Places; place++)
        {
            GameObject node = Place(place);
            if (node == null)
            {
                continue;
            }
            // Friends and units with an owner are skipped. When no hero matches, Find gives null,
            // ActiveSkills returns an empty list and all three buttons get null.
            BattlePlayer hero = BattleManager.share.playerlist.Find(p => p != null && p.runtimeData.position == place
                && !p.isFriend && p.runtimeData.owner == null);
            List<SkillData> skills = ActiveSkills(hero);
            for (int i = 0; i < Buttons; i++)
            {
                GameObject button = GenericHelper.FindChildByName(node, "skill_button_" + (i + 1), true);
                if (button != null)
                {
                    // The count check comes first, so InPool is never called on a null hero. A
                    // skill whose group is not in the hero's pool leaves its button empty.
                    ButSkill.Get(button).Set(place, i < skills.Count && hero.InPool(skills[i].skillGroupID) ? skills[i] : null);
                }
            }
        }
    }

    public void OnPlayeDeath(int position)
    {
        GameObject node = Place(position);
        if (node == null)
        {
            return;
        }
        GameObject dead = GenericHelper.FindChildByName(node, "dead_mask", true);
        if (dead != null)
        {
            dead.SetActive(true);
        }
    }

    /// <summary>
    /// The button of the controlled hero's skill (1 to 3).
    /// </summary>
    public GameObject GetMainPlayerSkillButton(int index)
    {
        BattlePlayer leader = BattleManager.share != null ? BattleManager.share.controllerPlayer : null;
        if (leader == null)
        {
            return null;
        }
        // The button is found only when the controlled hero's position is 1 to 5.
        GameObject node = Place(leader.runtimeData.position);
        return node != null ? GenericHelper.FindChildByName(node, "skill_button_" + index, true) : null;
    }

    /// <summary>
    /// Unlocks the controlled hero's skill number count with its effect.
    /// </summary>
    public IEnumerator Unlock(int count)
    {
        int run = ++mUnlockRun;
        mUnlocking = true;
        GameObject button = GetMainPlayerSkillButton(count);
        if (button != null)
        {
            FXFactory.CreateSimpleFX(button.transform.position, Vector3.zero, "ui_skill", button.transform, 1f);
        }
        yield return new WaitForSeconds(1f);
        if (run != mUnlockRun)
        {
            // A later run owns mUnlocking now, so this run leaves it alone and does not rebind.
            yield break;
        }
        UpdateUI();
        mUnlocking = false;
    }

    /// <summary>
    /// Cancels an unlock still playing (its coroutine runs on the hero).
    /// </summary>
    public void StopUnlockCoroutine()
    {
        mUnlockRun++;
        mUnlocking = false;
    }

    private GameObject Place(int place)
    {
        if (mRoot == null)
        {
            return null;
        }
        Transform t = mRoot.transform.Find("abright/player" + place);
        return t != null ? t.gameObject : null;
    }

    private static List<SkillData> ActiveSkills(BattlePlayer hero)
    {
        List<SkillData> list = new List<SkillData>();
        if (hero == null)
        {
            return list;
        }
        foreach (SkillData skill in hero.runtimeData.skillList)
        {
            // These conditions get no button, so button i shows the i-th remaining skill in
            // skillList order.
            if (skill.condition == ConditionType.Passive || skill.condition == ConditionType.PassiveBuff
                || skill.condition == ConditionType.PlayerEffects || skill.condition == ConditionType.PlayerEffects2
                || skill.condition == ConditionType.PlayerEffect3 || skill.condition == ConditionType.EventTrigger)
            {
                continue;
            }
            list.Add(skill);
        }
        return list;
    }
}
