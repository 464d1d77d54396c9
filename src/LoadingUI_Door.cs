/*
 * Runs a "door" transition overlay on the top NGUI panel. Create instantiates the prefab once,
 * shows the matching text and, through Init, plays the close animation and keeps the object across
 * scene loads. DoorOpen plays the open animation, directly or after a delay as a coroutine.
 * DoorClose runs the load action stored on the first Create. Clear destroys the object and drops
 * the instance, so the next Create rebuilds it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class LoadingUI_Door : MonoBehaviour
{
	private static LoadingUI_Door m_instance;

	public bool isEndAni;

	private Animator mAnimator;
	
	private System.Action mLoadAction;
	/// <summary>
	/// Static, so it persists alongside m_instance until another Create replaces it.
	/// </summary>
	private static uiroot_scorering_change ui;

	private float m_timer = 15f;

	#region public static methods
	//////////////////////////////////////////////////////////////////////////
	//  public static methods
	//
	public static LoadingUI_Door Instance
	{
		get
		{
			return m_instance;
		}
	}

	public static void Clear()
	{
		if (m_instance)
		{
			Destroy(m_instance.gameObject);
			m_instance = null;
		}
	}
	//
	////////////////////////////////////////////////////////////////////////////
	public static LoadingUI_Door Create(System.Action loadAct)
	{
		if (m_instance == null)
		{
			GameObject loading_ui_obj = ResManager.LoadNGUIRes("uiroot_scorering_change");
			GameObject obj = NGUITools.AddChild(StateManager.share.ngui_top_panel,loading_ui_obj);
			
			m_instance = obj.AddComponent<LoadingUI_Door>();
			ui = obj.GetComponent<uiroot_scorering_change>();
			obj.SetActive(true);

			// Only the first Create stores the action, for DoorClose to run later.
			if ((loadAct != null))
				m_instance.mLoadAction = loadAct;
		}
		else
		{
			// On later calls the action runs immediately and is not stored.
			if ((loadAct != null))
				loadAct();
		}

		m_instance.gameObject.SetActive(true);

		if (ui != null)
		{
			ui.label_text.text = MLString.Matching;
		}
   
		// Runs on every Create, so each call restarts the close animation.
		m_instance.Init();

		return m_instance;
	}

	void Init()
	{
		this.name = "loading ui";

		m_instance = this;

		// Do not destroy this gameobject when scene is loaded
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);

		mAnimator = this.gameObject.GetComponent<Animator>();
		if (null != mAnimator)
		{
			mAnimator.Play("uiroot_scorering_change_scene_close");
		}
	}

	void Update()
	{
	}
	#endregion

	/// <summary>
	/// Must be started with StartCoroutine. It waits ts seconds, opens the door, runs runact, then
	/// holds 1.5 s more before finishing.
	/// </summary>
	public IEnumerator DoorOpen (float ts,System.Action runact)
	{

		yield return new WaitForSeconds (ts);
		DoorOpen ();

		if (runact != null)
			runact();

		yield return new WaitForSeconds (1.5f);
	}


	public void DoorOpen()
	{
		if (null != mAnimator) {
			mAnimator.Play("uiroot_scorering_change_scene_open");
		}
	}

	public void DoorClose()
	{
		if (mLoadAction != null) {
			mLoadAction();
		}
	}
}
