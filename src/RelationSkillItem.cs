/*
 * Renders one hero relation entry: a name, effect text and state label chosen from the relation's
 * colour level, plus up to four hero portraits. Clicking the background sends the stored
 * RelationInfo to StateHeroSkillRelation. Pressing a portrait shows a tip through StateHero until
 * release. Highlight lights only the entry holding the very same RelationInfo object.
 */
using UnityEngine;
using Card2pb;

/// <summary>
/// Relation skill item.
/// </summary>
public class RelationSkillItem : MonoBehaviour
{
    private relationskill ui;
    private RelationInfo relationInfo;
    /// <summary>
    /// Reuses the component already on the object or adds one; a null object gives null.
    /// </summary>
    public static RelationSkillItem Get(GameObject go)
    {
        if (go == null) return null;
        RelationSkillItem item = go.GetComponent<RelationSkillItem>();
        if (item == null)
        {
            item = go.AddComponent<RelationSkillItem>();
        }
        return item;
    }

    public void Init(RelationInfo relationInfo)
    {
        this.relationInfo = relationInfo;
        ui = base.gameObject.GetComponent<relationskill>();
        int color = relationInfo.GetColor();
        GenericHelper.NGUIOnClick(ui.btn_bg.gameObject, this.OnTip);
        string colorStr = GameConfig.GetColorCode(color);

        // A colour above zero means the relation is active, and its description is tinted with
        // that colour's code; zero or below shows the inactive wording and a fixed effect text.
        if (color > 0)
        {
            string cname = string.Format("{0}{1} ({2})", colorStr, relationInfo.GetName(), GameConfig.GetShortColorString(color));
            ui.label_name.text = cname;
            ui.label_desc.text = MLString.Effect + colorStr + relationInfo.GetDesc(color);
            // Colour level 5 is treated as the top, so only that case shows the max-level label;
            // every other active level shows the level-up label.
            if (color == 5)
            {
                ui.label_active.text = MLString.MaxLevel;
            }
            else
            {
                ui.label_active.text = MLString.CanLevelUp;
            }
        }
        else
        {
            string cname = string.Format("{0}{1} ({2})", colorStr, relationInfo.GetName(), MLString.Inactive);
            ui.label_name.text = cname;
            ui.label_active.text = MLString.CanLevelUp;
            ui.label_desc.text = MLString.Effect + MLString.Text00091;
        }
        SetHeroIcon(ui.gadget_hero_1.gameObject, relationInfo.GetCardId(0));
        SetHeroIcon(ui.gadget_hero_2.gameObject, relationInfo.GetCardId(1));
        SetHeroIcon(ui.gadget_hero_3.gameObject, relationInfo.GetCardId(2));
        SetHeroIcon(ui.gadget_hero_4.gameObject, relationInfo.GetCardId(3));
    }
    void OnTip(GameObject go)
    {
        StateHeroSkillRelation.share.OnTip(relationInfo);
    }

    /// <summary>
    /// A card id of zero or less hides the slot. An owned card is shown in full colour from the
    /// player's data; an unowned card that exists in the database is shown greyed; an id found in
    /// neither is hidden. Star images are blanked in both shown cases.
    /// </summary>
    private void SetHeroIcon(GameObject go, int cardId)
    {
        if (cardId <= 0)
            go.SetActive(false);
        else
        {
            Icons icon = Icons.Get(go);
            UIEventListener.Get(go).onPress = OnIconTip;
            RewardInfo hero = null;
            UserCardData userCardData = GameRuntimeData.FindUserCardWithCardID(cardId, false);
            if (userCardData != null)
            {
                hero = new RewardInfo(userCardData);
                go.SetActive(true);
                hero.StarImageName = string.Empty;
                icon.IsGrey = false;
                icon.Init(hero);
                icon.EnableCollider();
            }
            else
            {
                Card2pb.Card card = GameInfoDatabase.FindCard(cardId);
                if (card != null)
                {
                    hero = new RewardInfo(card);
                    go.SetActive(true);
                    hero.StarImageName = string.Empty;
                    icon.IsGrey = true;
                    icon.Init(hero);
                    icon.EnableCollider();
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Only objects carrying an Icons component react: press shows the tip for that icon's reward
    /// and release hides it.
    /// </summary>
    public void OnIconTip(GameObject go, bool ispress)
    {
        Icons icon = go.GetComponent<Icons>();
        if (icon == null)
        {
            return;
        }
        if (ispress)
        {
            StateHero.share.ShowTip(icon.RewardInfo);
        }
        else
        {
            StateHero.share.HideTip();
        }
    }

    /// <summary>
    /// Compares by reference, not by content, and returns early when Init has not yet assigned the
    /// view.
    /// </summary>
    public void Highlight(RelationInfo relationInfo)
    {
        if (ui == null)
        {
            return;
        }
        bool bactive = (relationInfo == this.relationInfo);
        ui.sprite_highlight.gameObject.SetActive(bactive);
    }
}
