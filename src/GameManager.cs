using UnityEngine;

/// <summary>
/// Blocks the player's input while a command is outstanding (the busy overlay of StateManager).
/// </summary>
public class GameManager
{
	private static GameManager mShare;

	public static GameManager share
	{
		get
		{
			if (mShare == null)
			{
				mShare = new GameManager();
			}
			return mShare;
		}
	}

	public void LockGame()
	{
		StateManager.share.ShowBlack();
	}
}
