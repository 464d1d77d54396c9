/// <summary>
/// Damage amplification kinds; RaceStart 100 and RaceEnd 199 bracket the four race values 101 to
/// 104, and Skill_id_Start sits at 1000.
/// </summary>
public enum AmplifyDamageType
{
	NONE = 0,
	DamageHP25 = 5,
	DamageWithLife = 6,
	DamageWithMagicAtk = 7,
	RaceStart = 100,
	Human = 101,
	Elf = 102,
	Beast = 103,
	Undead = 104,
	RaceEnd = 199,
	Skill_id_Start = 1000
}
