using UnityEngine;

/// <summary>
/// A skill button of a hero on the battle UI: its hero's place in the line-up (playerPosition) and
/// the skill. A click makes that hero cast the skill when it is ready; the cover shows while it is
/// not.
/// </summary>
public class ButSkill : MonoBehaviour
{
    public int playerPosition;
    public SkillData skill;

    private UISprite mCover;

    public static ButSkill Get(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        ButSkill but = go.GetComponent<ButSkill>();
        if (but == null)
        {
            but = go.AddComponent<ButSkill>();
        }
        return but;
    }

    public void Set(int position, SkillData data)
    {
        playerPosition = position;
        skill = data;
        mCover = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "mask", true);
        gameObject.SetActive(data != null);
    }

    void OnClick()
    {
        BattlePlayer hero = Hero();
        if (hero == null || skill == null || !hero.IsLive() || !skill.IsOK())
        {
            return;
        }
        hero.ManualExecuteSkill(skill.id);
    }

    void Update()
    {
        if (mCover != null)
        {
            BattlePlayer hero = Hero();
            mCover.gameObject.SetActive(skill == null || hero == null || !hero.IsLive() || !skill.IsOK());
        }
    }

    private BattlePlayer Hero()
    {
        if (BattleManager.share == null)
        {
            return null;
        }
        return BattleManager.share.playerlist.Find(p => p != null && p.runtimeData.position == playerPosition
            && !p.isFriend && p.runtimeData.owner == null);
    }
}
