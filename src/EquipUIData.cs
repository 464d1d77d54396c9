using System.Collections.Generic;
using Card2pb;

/// <summary>
/// An equipment in the parts selection: its server id, type and jewels.
/// </summary>
public class EquipUIData
{
	public int ServerId;
	public EquipType type;
	public List<int> gems = new List<int>();
}
