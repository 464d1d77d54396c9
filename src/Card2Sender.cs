using System.Collections.Generic;

/// <summary>
/// Commands of the backpack weapon screen (UIBackpackSelect8). This client's server has no
/// route for them: Send reports the command and it stays unanswered, so CanSend is false while
/// one of the same kind is outstanding.
/// </summary>
public static class Card2Sender
{
	public const byte StrengthenOption = 1;

	public const byte Getdetails = 2;

	public const byte ChangeBattleEquipType = 3;

	private static readonly HashSet<byte> sPending = new HashSet<byte>();

	public static bool CanSend(byte sender)
	{
		return !sPending.Contains(sender);
	}

	public static void Send(byte sender, CParameter parameter)
	{
		sPending.Add(sender);
		Logger.Out(typeof(Card2Sender), LogLevel.WARNING, "no server route for command " + sender
			+ " (" + string.Join(",", parameter.ints) + "|" + string.Join(",", parameter.int32s) + ")");
	}
}
