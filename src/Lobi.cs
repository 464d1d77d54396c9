/*
 * Opens the game's community on Android. The package manager is asked for the community app's
 * launch intent. If it returns null or the call throws, a web page opens in the browser. Otherwise
 * a VIEW intent with a custom-scheme URI is started through the current activity. The using blocks
 * release each Java proxy when done.
 */
using UnityEngine;
using System;

public class Lobi
{
	private static void OpenOfficialCommunity_android()
	{
		using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaObject pm = ajo.Call<AndroidJavaObject>("getPackageManager"))
				{
					AndroidJavaObject launchIntent = null;
					try
					{
						// A missing package shows up as null, and an exception is treated the same
						// way.
						launchIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[] { "com.kayac.nakamap" });
					}
					catch (Exception) { }
					
					if (launchIntent == null)
					{
						Application.OpenURL("https://web.lobi.co/special/community-lp/braveryoblivion?backScheme=bravery");
					}
					else
					{
						// Only used as a presence check, so the intent is released before building
						// a new one.
						launchIntent.Dispose();
						using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent"))
						{
							using (AndroidJavaClass aUri = new AndroidJavaClass("android.net.Uri"))
							{
								// setAction and setData return the intent itself, which Call must
								// declare even though the result is unused.
								intent.Call<AndroidJavaObject>("setAction", new object[] { "android.intent.action.VIEW" });
								intent.Call<AndroidJavaObject>("setData", new object[] {
									aUri.CallStatic<AndroidJavaObject>("parse", new object[] { "lobi://game_community?gameId=braveryoblivion&backScheme=bravery" } ) } );
								ajo.Call("startActivity", new object[] { intent });
							}
						}
					}
				}
			}
		}
	}

	public static void officialCommunityHandler()
	{
		OpenOfficialCommunity_android();
	}
}
