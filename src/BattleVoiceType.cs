/// <summary>
/// Voice kinds 0 to 11: three attacks, hit, then two entries each for skills 1 to 4.
/// </summary>
internal enum BattleVoiceType
{
	atk_1 = 0,
	atk_2 = 1,
	atk_3 = 2,
	hit = 3,
	skill_1_1 = 4,
	skill_1_2 = 5,
	skill_2_1 = 6,
	skill_2_2 = 7,
	skill_3_1 = 8,
	skill_3_2 = 9,
	skill_4_1 = 10,
	skill_4_2 = 11
}
