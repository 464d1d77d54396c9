/// <summary>
/// Equipment qualities named for the equipment relation tiers (Equip.quality).
/// </summary>
public enum QualityType
{
	QualityType_Green = 1,
	QualityType_GreenPlus = 2,
	QualityType_Blue = 3,
	QualityType_BluePlus = 4,
	QualityType_BluePlusPlus = 5,
	QualityType_Purple = 6,
	QualityType_PurplePlus = 7,
	QualityType_PurplePlusPlus = 8,
	QualityType_PurplePlusPlusPlus = 9,
	QualityType_Orange = 10
}
