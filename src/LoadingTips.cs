/*
 * Builds a list of localized loading tips for each instance and returns one picked at random. The
 * static GetRandTip creates a fresh list on every call.
 */
using System.Collections.Generic;

public class LoadingTips
{
	List<string> tips = new List<string>();
	
	private LoadingTips ()
	{
		tips.Add(MLString.LoadingTip0001);
		tips.Add(MLString.LoadingTip0002);
		tips.Add(MLString.LoadingTip0003);
		tips.Add(MLString.LoadingTip0004);
		tips.Add(MLString.LoadingTip0005);
		tips.Add(MLString.LoadingTip0006);
		tips.Add(MLString.LoadingTip0007);
		tips.Add(MLString.LoadingTip0008);
		tips.Add(MLString.LoadingTip0009);
		tips.Add(MLString.LoadingTip0010);
		tips.Add(MLString.LoadingTip0011);
		tips.Add(MLString.LoadingTip0012);
		tips.Add(MLString.LoadingTip0013);
		tips.Add(MLString.LoadingTip0014);
		tips.Add(MLString.LoadingTip0015);
		tips.Add(MLString.LoadingTip0016);
		tips.Add(MLString.LoadingTip0017);
		tips.Add(MLString.LoadingTip0019);
		tips.Add(MLString.LoadingTip0020);
		tips.Add(MLString.LoadingTip0021);
		tips.Add(MLString.LoadingTip0022);
		tips.Add(MLString.LoadingTip0023);
		tips.Add(MLString.LoadingTip0024);
		tips.Add(MLString.LoadingTip0026);
		tips.Add(MLString.LoadingTip0027);
		tips.Add(MLString.LoadingTip0041);
		tips.Add(MLString.LoadingTip0042);
		tips.Add(MLString.LoadingTip0044);
		tips.Add(MLString.LoadingTip0045);

		if(GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 1)
		{
		}

		// The list ends with 30 entries.
		tips.Add(MLString.LoadingTip0039);
	}
	
	public static string GetRandTip ()
	{
		return new LoadingTips().randTip();
	}
	
	public string randTip ()
	{
		// An empty list yields an empty string rather than an out-of-range index.
		if (tips.Count == 0) {
			return string.Empty;
		}
		// The integer Range excludes its upper bound, so 30 tips give indices 0 to 29.
		int index = UnityEngine.Random.Range (0, tips.Count);

		// A tip that resolves to null or empty comes back as string.Empty.
		if (string.IsNullOrEmpty (tips[index])) {
			return string.Empty;
		}
		return tips[index];
	}
	
}
