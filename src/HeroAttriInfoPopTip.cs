/*
 * Fills a popup with a title and eleven text rows, one per secondary attribute of a card. Each
 * value comes from the card's getter, called with FullPercent and five factors of 1f.
 */
using System.Text;

/// <summary>
/// The secondary attributes of one hero at full strength (the same percent the hero info screen
/// uses for its totals).
/// </summary>
public class HeroAttriInfoPopTip : BaseAttriInfoPopTip
{
    /// <summary>
    /// Passed as the first argument to every attribute getter below.
    /// </summary>
    private const int FullPercent = 511;

    public void SetAttriInfo(UserCardData card)
    {
        // A null card leaves the title and the text as they were.
        if (card == null)
        {
            return;
        }
        ui.label_title.text = MLString.TextHeroAttriPopTipTitle;
        StringBuilder sb = new StringBuilder();
        // Line, from BaseAttriInfoPopTip, turns a label and a value into one row, and AppendLine
        // puts a line break after it.
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipCrit, card.get_crit(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipCritHurt, card.get_crit_hurt(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipHitRate, card.get_hit_rate(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipDodge, card.get_dodge(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipBlock, card.get_block(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipTough, card.get_tough(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipPhyPen, card.get_phy_pen(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipSpellPen, card.get_spell_pen(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipAtkSpeed, card.get_attack_speed_level(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        sb.AppendLine(Line(MLString.TextHeroAttriPopTipLifeRecover, card.get_life_recover(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        // The last row uses Append, so the text ends without a trailing line break.
        sb.Append(Line(MLString.TextHeroAttriPopTipSuckLevel, card.get_suck_level(FullPercent, 1f, 1f, 1f, 1f, 1f)));
        ui.label_info.text = sb.ToString();
    }
}
