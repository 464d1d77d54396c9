/// <summary>
/// Pairs a level with experience; both fields default to zero.
/// </summary>
public struct CardLevel
{
	public int Level;
	public int Exp;
}
