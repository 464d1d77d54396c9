/// <summary>
/// Id and type of an item's property.
/// </summary>
public class ItemPropertyConstPtr
{
	public int id;
	public int type;
}
