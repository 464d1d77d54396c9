using System.Collections.Generic;

/// <summary>
/// Arguments of a Card2Sender command.
/// </summary>
public class CParameter
{
	public List<long> ints = new List<long>();

	public List<int> int32s = new List<int>();
}
