/*
 * Forwards general and purchase tracking events to static methods of a Java tracker class as name
 * and value strings, creating a new AndroidJavaClass for each call.
 */
using UnityEngine;

public class PartyTrackHelper : ScriptableObject
{
	// used deminsions: tab_content;tab_value
	public static void TrackEvent(string eventName, string eventValue)
	{
		AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.tracker.PartyTrackHelper");
		platformhelper_class.CallStatic("trackEvent", eventName, eventValue);
	}
	
	// used deminsions: currency_type;payment_type;
	public static void TrackPurchaseEvent (string eventName, string eventValue){
		AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.tracker.PartyTrackHelper");
		platformhelper_class.CallStatic("trackPurchaseEvent", eventName, eventValue);
	}
}
