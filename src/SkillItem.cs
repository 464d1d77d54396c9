using System;
using UnityEngine;

/// <summary>
/// One of the four skill rows of the hero skill screen (binding heroskill): the skill's icon,
/// name and level, its lock by quality and its upgrade button. Clicking the row shows the skill's
/// tip.
/// </summary>
public class SkillItem : MonoBehaviour
{
    public heroskill ui;

    private UserCardData mCard;
    private int mIndex;
    private Action<int, GameObject> mOnUpgrade;

    public static SkillItem Get(GameObject go)
    {
        SkillItem item = go.GetComponent<SkillItem>();
        if (item == null)
        {
            item = go.AddComponent<SkillItem>();
        }
        item.ui = go.GetComponent<heroskill>();
        return item;
    }

    /// <summary>
    /// index is the skill slot, 1 to 4.
    /// </summary>
    public void Init(UserCardData card, int index, Action<int, GameObject> onUpgrade)
    {
        mCard = card;
        mIndex = index;
        mOnUpgrade = onUpgrade;
        GenericHelper.NGUIOnClickSound(ui.btn_skill_upgrade.gameObject, go => mOnUpgrade(mIndex, go));
        GenericHelper.NGUIOnClickSound(ui.btn_bg.gameObject, go => StateHeroSkillNormal.share.OnTip(mIndex));
        UpdateUI();
    }

    public void UpdateUI()
    {
        if (mCard == null)
        {
            return;
        }
        int skillId = mCard.GetSkillIdByIndex(mIndex);
        SkillDataInfo info = SkillConfigInfo.Share().GetSkillDataInfo(skillId);
        bool unlock = mCard.color >= GameConfig.GetQualityOfSkillUnlock(mIndex);
        int level = mCard.GetSkillLevelByIndex(mIndex);
        if (info != null)
        {
            ui.texture_icon.mainTexture = ResManager.LoadTexture(info.icon);
            ui.label_skill_name.text = info.name;
        }
        ui.label_skill_level.text = "Lv." + (unlock ? level + mCard.GetSkillLevelAddon(skillId) : level);
        ui.sprite_lock.gameObject.SetActive(!unlock);
        ui.pgo_upgrade_part.SetActive(unlock);
        string tips;
        ui.sprite_skill_hint.gameObject.SetActive(unlock && mCard.CanSkillUpgrade(mIndex, out tips));
    }

    public void Highlight(bool selected)
    {
        ui.sprite_highlight.gameObject.SetActive(selected);
    }
}
