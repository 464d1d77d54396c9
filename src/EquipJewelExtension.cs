/// <summary>
/// Builds the display text for a jewel's bonus as its property description followed by "+figure".
/// GetEffect adds the colour code for the jewel's colour in front. Names ending in _rate are shown
/// as a percentage.
/// </summary>
public static class EquipJewelExtension
{
	public static string GetEffectWithoutColor(this Card2pb.EquipJewel equipJewel)
	{
		string propertyDesc = EquipData.GetPropertyDesc(equipJewel.property_name);
		int property_figure = equipJewel.property_figure;
		string result = string.Format("{0}+{1}", propertyDesc, property_figure);
		if (equipJewel.property_name.EndsWith("_rate"))
		{
			// Integer division drops the remainder, so a figure of 250 shows as +2%.
			result = string.Format("{0}+{1}%", propertyDesc, property_figure / 100);
		}
		return result;
	}

	public static string GetEffect(this Card2pb.EquipJewel equipJewel)
	{
		string colorCode = GameConfig.GetColorCode(equipJewel.color);
		string propertyDesc = EquipData.GetPropertyDesc(equipJewel.property_name);
		int property_figure = equipJewel.property_figure;
		string result = string.Format("{0}{1}+{2}", colorCode, propertyDesc, property_figure);
		if (equipJewel.property_name.EndsWith("_rate"))
		{
			result = string.Format("{0}{1}+{2}%", colorCode, propertyDesc, property_figure / 100);
		}
		return result;
	}
}
