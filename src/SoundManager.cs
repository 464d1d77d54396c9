using System.IO;

/// <summary>
/// Plays a 2D sound by its resource path ("sound/button").
/// </summary>
public class SoundManager
{
	private static SoundManager mShare;

	public static SoundManager share
	{
		get
		{
			if (mShare == null)
			{
				mShare = new SoundManager();
			}
			return mShare;
		}
	}

	/// <summary>
	/// delay is in seconds; 0 plays at once.
	/// </summary>
	public void play2DSound(string path, int delay)
	{
		string name = Path.GetFileName(path);
		if (delay > 0)
		{
			SoundPlayer2D.share.StartCoroutine(BattleStatus.PlaySoundDelay(name, delay));
		}
		else
		{
			SoundPlayer2D.share.PlayEffect(name);
		}
	}
}
