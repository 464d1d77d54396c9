/*
 * Lazily picks one shared social network helper from Config.SocialNetwork. "Facebook" gives
 * FacebookHelper and "None" gives the do-nothing base class. Any other value logs an error and
 * returns null, and the next call tries again.
 */
using UnityEngine;

public class SocialNetworkFactory
{
	private static SocialNetworkHelper socialNetworkHelper;

	public static SocialNetworkHelper getSocialNetworkHelper()
	{
		if (SocialNetworkFactory.socialNetworkHelper == null)
		{
			string socialNetwork = Config.Get().SocialNetwork;
			if (socialNetwork == null || !(socialNetwork == "Facebook"))
			{
				if (socialNetwork == null || !(socialNetwork == "None"))
				{
					Debug.LogError("GameConfig.SocialNetwork not found");
				}
				else
				{
					SocialNetworkFactory.socialNetworkHelper = new SocialNetworkHelper();
				}
			}
			else
			{
				SocialNetworkFactory.socialNetworkHelper = new FacebookHelper();
			}
		}
		return SocialNetworkFactory.socialNetworkHelper;
	}
}
