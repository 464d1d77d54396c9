/*
 * Fills one minion support-skill entry on a hero screen from a UserCardData and a slot index, and
 * forwards clicks on it to StateHeroSkillMinion with that index. Get attaches the component at
 * most once per GameObject. Init must run before Highlight, because Init fetches the minionskill
 * view that Highlight uses.
 */
using UnityEngine;
using Card2pb;

/// <summary>
/// Minion skill item.
/// </summary>
public class MinionSkillItem : MonoBehaviour
{
    private minionskill ui;
    [SerializeField]
    int skillId;

    int skillIndex = 0;

    /// <summary>
    /// Returns the component already on the object or adds one, so repeated calls never stack
    /// duplicates; a null object gives null.
    /// </summary>
    public static MinionSkillItem Get(GameObject go)
    {
        if (go == null) return null;
        MinionSkillItem minionskillItem = go.GetComponent<MinionSkillItem>();
        if (minionskillItem == null)
        {
            minionskillItem = go.AddComponent<MinionSkillItem>();
        }
        return minionskillItem;
    }

    public void Init(UserCardData userCardData, int skillIndex)
    {
        ui = base.gameObject.GetComponent<minionskill>();

        this.skillIndex = skillIndex;
        skillId = userCardData.GetSupportSkillId(skillIndex);
        bool bUnlock = userCardData.SupportSkillUnlock(skillIndex);
        int nUnlock = GameConfig.GetSupportSkillUnlockGrade(skillIndex);
        SkillDataInfo skillData = SkillConfigInfo.Share().GetSkillDataInfo(skillId);
        // A missing skill config hides the whole entry and returns before the click handler is
        // registered, so such an entry never opens a tip.
        if (skillData == null)
        {
            base.gameObject.SetActive(false);
            return;
        }
        else
        {
            ui.label_name.text = skillData.name;
            string strdesc = skillData.desc;
            string attrstr = string.Empty;
            float attrvalue = 0f;
            userCardData.GetServantSkill1AttrString(skillIndex, ref attrstr, ref attrvalue);
            
            // An empty attribute string leaves the plain description; otherwise the bonus is
            // appended in green markup with the value cut toward zero, e.g. attrvalue 12.7 shows
            // "+12".
            if (!string.IsNullOrEmpty(attrstr))
            {
                strdesc = string.Format("{0}([00ff00]{1}+{2}[-])", strdesc, attrstr, (int)attrvalue);
            }

            ui.label_desc.text = strdesc;
            if (bUnlock)
            {
                ui.label_lock.text = MLString.YiJieSuo;
                ui.label_lock.color = UnityEngine.Color.green;
            }
            else
            {
                ui.label_lock.text = string.Format(MLString.Text00696, nUnlock);
                ui.label_lock.color = UnityEngine.Color.white;
            }
            ui.texture_icon.mainTexture = ResManager.LoadTexture(skillData.icon);
            // The lock sprite is visible only while the skill is still locked, matching the white
            // unlock-grade text above.
            ui.sprite_lock.gameObject.SetActive(!bUnlock);
        }
        GenericHelper.NGUIOnClick(ui.btn_bg.gameObject, this.OnTip);
    }

    void OnTip(GameObject go)
    {
        StateHeroSkillMinion.share.OnTip(skillIndex);
    }

    public void Highlight(bool enable)
    {
        ui.sprite_highlight.gameObject.SetActive(enable);
    }
}
