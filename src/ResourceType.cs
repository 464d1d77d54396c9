/// <summary>
/// Kinds of store products (UserProduct.type), compared as ints.
/// </summary>
public static class ResourceType
{
	public const int MONEY = 1;
}
