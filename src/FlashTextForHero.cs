/*
 * Builds the floating text showing how a hero card's stats changed after an upgrade, color
 * advance, level-up or skill-up. Create snapshots the fight point, and each update adds a fight
 * point row from that snapshot to the current value, so Create must run before the change is
 * applied. Level-ups use a pair of calls: BeforeLevelup records the current stats, then
 * UpdateAfterLevelup fills in the new values.
 */
using UnityEngine;

public class FlashTextForHero :FlashText
{
	public FlashTextForHero ()
	{
	}
	
	new public static FlashTextForHero Create (Transform refObject, UserCardData uc, float offset_x = 0, float Offset_y = 0)
	{
		FlashTextForHero _flashText = FlashText.Create<FlashTextForHero>(refObject, offset_x, Offset_y);
		_flashText.uc = uc;
		
		_flashText.old_fightpoint = uc.FightPoint;
		return _flashText;
	}
	
	public void UpdateAfterUpgrade()
	{
		// Expects uc to be upgraded already. The two GrewCard values differ only in the upgrade
		// argument, one below the current and one at it, and share the same level argument.
		GrewCard _grewCard = new GrewCard(uc.card_id, uc.upgrade - 1, uc.level - 1);
		GrewCard _grewCurCard = new GrewCard(uc.card_id, uc.upgrade, uc.level - 1);
		AddInfo(MLString.wuatttextlong, _grewCard.physical_atk, _grewCurCard.physical_atk, string.Empty);
		AddInfo(MLString.faatttextlong, _grewCard.magic_atk, _grewCurCard.magic_atk, string.Empty);
		AddInfo(MLString.hujiatextlong, _grewCard.physical_def, _grewCurCard.physical_def, string.Empty);
		AddInfo(MLString.fakangtextlong, _grewCard.magic_def, _grewCurCard.magic_def, string.Empty);
		AddInfo(MLString.lifetextlong, _grewCard.life, _grewCurCard.life, string.Empty);
		AddInfo(strFightPoint, old_fightpoint, uc.FightPoint, string.Empty);
	}
	public void UpdateAfterColor()
	{
		// The stat rows show the current color's advance bonuses counted from 0. A CardAdvance row
		// must exist for uc.color, because its fields are read without a null check.
		Card2pb.CardAdvance _preAdv = GameInfoDatabase.FindCardAdvance(uc.card_id, uc.color - 1);
		Card2pb.CardAdvance _curAdv = GameInfoDatabase.FindCardAdvance(uc.card_id, uc.color);
		
		AddInfo(MLString.wuatttextlong, 0, _curAdv.attack_add, string.Empty);
		AddInfo(MLString.faatttextlong, 0, _curAdv.magic_attack_add, string.Empty);
		AddInfo(MLString.hujiatextlong, 0, _curAdv.defense_add, string.Empty);
		AddInfo(MLString.fakangtextlong, 0, _curAdv.magic_defense_add, string.Empty);
		AddInfo(MLString.lifetextlong, 0, _curAdv.life_add, string.Empty);
		AddInfo(strFightPoint, old_fightpoint, uc.FightPoint, string.Empty);
	}
	
	
	/// <summary>
	/// Must run before the level-up. Each row holds the current stat (the base getter plus the
	/// card's add bonus) with 0 as a placeholder new value. Hit rate and the two penetrations have
	/// no add term, and attack speed comes from the attack speed level.
	/// </summary>
	public void BeforeLevelup()
	{
		AddInfo(MLString.wuatttextlong, uc.get_physical_atk(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.attack_add), 0f, string.Empty);
		AddInfo( MLString.faatttextlong,   uc.get_magic_atk(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.magic_attack_add), 0f, string.Empty );
		AddInfo( MLString.hujiatextlong,  uc.get_physical_def(1, 1.0f, 1.0f,1.0f,1.0f,1.0f)+ (int)(uc.defense_add), 0f, string.Empty );
		AddInfo( MLString.fakangtextlong,  uc.get_magic_def(1, 1.0f, 1.0f,1.0f,1.0f,1.0f)+ (int)(uc.magic_defense_add), 0f, string.Empty );
		AddInfo( MLString.lifetextlong,   uc.get_life(1, 1.0f, 1.0f,1.0f,1.0f,1.0f)+ (int)(uc.life_add), 0f, string.Empty );
		AddInfo( MLString.Text00569, uc.get_crit(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.crit_add), 0f, string.Empty);
		AddInfo( MLString.Text00570, uc.get_crit_hurt(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.crit_hurt_add), 0f, string.Empty);
		AddInfo( MLString.Text00571, uc.GetAttackSpeed( uc.attack_speed_level ), 0f, string.Empty);
		AddInfo( MLString.Text00572, uc.get_dodge(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.dodge_add), 0f, string.Empty );
		AddInfo( MLString.Text00573, uc.get_block(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.block_add), 0f, string.Empty );
		AddInfo( MLString.Text00574, uc.get_tough(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.tough_add), 0f, string.Empty );
		AddInfo( MLString.Text00575, uc.get_life_recover(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.life_recover_add), 0f, string.Empty );
		
		AddInfo( MLString.XiXue, uc.get_suck_level(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.suck_level_add), 0f, string.Empty );
		AddInfo( MLString.MingZhong, uc.get_hit_rate(1, 1.0f, 1.0f,1.0f,1.0f,1.0f), 0f, string.Empty );
		AddInfo( MLString.WuChuan, uc.get_phy_pen(1, 1.0f, 1.0f,1.0f,1.0f,1.0f), 0f, string.Empty );
		AddInfo( MLString.FaChuan, uc.get_spell_pen(1, 1.0f, 1.0f,1.0f,1.0f,1.0f), 0f, string.Empty );
	}
	
	/// <summary>
	/// Updates the rows that BeforeLevelup created, using the same label strings, so a stat added
	/// to or removed from one method must change in the other too. The fight point row is added new
	/// here rather than modified.
	/// </summary>
	public void UpdateAfterLevelup()
	{
		ModifyInfo(MLString.wuatttextlong, uc.get_physical_atk(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.attack_add), string.Empty);
		ModifyInfo( MLString.faatttextlong,   uc.get_magic_atk(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.magic_attack_add), string.Empty );
		ModifyInfo( MLString.hujiatextlong,  uc.get_physical_def(1, 1.0f, 1.0f,1.0f,1.0f,1.0f)+ (int)(uc.defense_add), string.Empty );
		ModifyInfo( MLString.fakangtextlong,  uc.get_magic_def(1, 1.0f, 1.0f,1.0f,1.0f,1.0f)+ (int)(uc.magic_defense_add), string.Empty );
		ModifyInfo( MLString.lifetextlong,   uc.get_life(1, 1.0f, 1.0f,1.0f,1.0f,1.0f)+ (int)(uc.life_add), string.Empty );
		ModifyInfo( MLString.Text00569, uc.get_crit(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.crit_add), string.Empty);
		ModifyInfo( MLString.Text00570, uc.get_crit_hurt(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.crit_hurt_add), string.Empty);
		ModifyInfo( MLString.Text00571, uc.GetAttackSpeed( uc.attack_speed_level ), string.Empty);
		ModifyInfo( MLString.Text00572, uc.get_dodge(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.dodge_add), string.Empty );
		ModifyInfo( MLString.Text00573, uc.get_block(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.block_add), string.Empty );
		ModifyInfo( MLString.Text00574, uc.get_tough(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.tough_add), string.Empty );
		ModifyInfo( MLString.Text00575, uc.get_life_recover(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.life_recover_add), string.Empty );
		ModifyInfo( MLString.XiXue, uc.get_suck_level(1, 1.0f, 1.0f,1.0f,1.0f,1.0f) + (int)(uc.suck_level_add), string.Empty );

		ModifyInfo( MLString.MingZhong, uc.get_hit_rate(1, 1.0f, 1.0f,1.0f,1.0f,1.0f), string.Empty );
		ModifyInfo( MLString.WuChuan, uc.get_phy_pen(1, 1.0f, 1.0f,1.0f,1.0f,1.0f), string.Empty );
		ModifyInfo( MLString.FaChuan, uc.get_spell_pen(1, 1.0f, 1.0f,1.0f,1.0f,1.0f), string.Empty );

		AddInfo( strFightPoint, old_fightpoint, uc.FightPoint, string.Empty );
	}
	
	/// <summary>
	/// A skill-up shows only the change in fight point.
	/// </summary>
	public void UpdateAfterSkillUp(int skillId)
	{
		AddInfo( strFightPoint, old_fightpoint, uc.FightPoint, string.Empty );
	}
}
