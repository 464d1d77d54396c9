/*
 * Routes clicks through one shared static handler. AddOnClick records a callback per GameObject in
 * map, sets up a click sound, and points the object's UIEventListener.onClick at the single cached
 * delegate mydel. On a click, OnClick finds the callback, notifies GuideManager.Share first, then
 * runs the callback, and runs it once more if TwiceCallback was set. RemoveOnClick drops the map
 * entry and clears onClick; Unregister drops only the entry. Entries stay in map until one of
 * these two is called.
 */
using UnityEngine;

public class UIEventManager
{
	/// <summary>
	/// One callback per GameObject; registering again replaces the earlier one instead of adding to
	/// it.
	/// </summary>
	public static System.Collections.Generic.Dictionary<GameObject, UIEventListener.VoidDelegate> map = new System.Collections.Generic.Dictionary<GameObject, UIEventListener.VoidDelegate>();
	
	/// <summary>
	/// Checked after the callback returns and then reset, so a callback can set it to ask for
	/// exactly one repeat run.
	/// </summary>
	public static bool TwiceCallback = false;
	
	#region public functions
	public static void AddOnClick(BoxCollider bc, UIEventListener.VoidDelegate onClickCallBack, string soundName = null)
	{
		if (bc == null)
			return;
		
		AddSound(bc, soundName);

		GameObject key = bc.gameObject;
		if (map.ContainsKey(key))
			map[key] = onClickCallBack;
		else
			map.Add(key, onClickCallBack);

		UIEventListener uiel = UIEventListener.Get(key);
		// All listeners share this one delegate, and assigning it replaces any earlier onClick on
		// that listener rather than stacking.
		if (mydel == null)
			mydel = new UIEventListener.VoidDelegate(OnClick);
		uiel.onClick = mydel;
	}
	
	public static void RemoveOnClick(GameObject go)
	{
		if (go == null)
			return;
		
		Unregister(go);
		UIEventListener uiel = UIEventListener.Get (go);
		// Clears whatever onClick the listener held, including handlers not set through this
		// class.
		uiel.onClick = null;
	}
	
	#endregion
	
	#region privat functions
	private static UIEventListener.VoidDelegate mydel;
	private static void OnClick(GameObject go)
	{
		if(go == null)
			return;
		
		// Exceptions from the guide or the callback are logged, not thrown, so a failing handler
		// does not escape the click dispatch.
		try
		{
			UIEventListener.VoidDelegate callBack;
			if( map.TryGetValue(go, out callBack) == false )
			{	
				Debug.LogError("UIEventManager: callback not found at " + go.name);
				return;
			}

			// The guide is told before the null check, so it still sees clicks on objects
			// registered with a null callback.
			GuideManager.Share.OnClick( go );
			
			if (callBack == null)
			{
				Debug.LogError("UIEventManager: callback is null at + " + go.name);
				return;
			}
			
			callBack(go);

            if (TwiceCallback)
            {
                TwiceCallback = false;
                callBack(go);
            }
		}
		catch (System.Exception exception)
		{
			Debug.LogException(exception);
		}
	}
	
	/// <summary>
	/// The default sound comes from the lowercased object name: "BtnClose" becomes "btnclose",
	/// contains "close", and gets "popup"; names without close, back or cancel get "sst002".
	/// </summary>
	private static void AddSound(BoxCollider bc, string soundName)
	{
		string name = bc.name.ToLower ();
		if (string.IsNullOrEmpty (soundName) == true)
		{
			if(name.Contains ("close") || name.Contains ("back") || name.Contains ("cancel"))
				soundName = "popup";
			else
				soundName = "sst002";
		}

		
		// Only UIPlaySound components already on the object are updated, so an object without one
		// gets no sound.
		UIPlaySound[] clips = bc.GetComponents<UIPlaySound>();
		
		foreach(UIPlaySound ps in clips)
		{
			UIPlaySound clip = ps;

			if (clip == null)
				clip = bc.gameObject.AddComponent<UIPlaySound>();
			
			// An existing clip is kept, but the volume is reset from the saved Sound_Volume on
			// every registration.
			if (clip.audioClip == null)
				clip.audioClip = ResManager.LoadSound(soundName);
			
            clip.volume = SystemSettings.Sound_Volume;
		}		
	}

	/// <summary>
	/// The listener is left alone, so later clicks still reach OnClick, which logs that no callback
	/// was found.
	/// </summary>
	public static void Unregister(GameObject go)
	{
		if (map.ContainsKey(go))
			map.Remove(go);
	}
	#endregion
}
