/*
 * Shows a single loading overlay on the top NGUI panel with a random background image and a random
 * tip, hiding it after 15 seconds. Create instantiates the prefab once; Init stores the instance
 * and keeps it across scene loads. Each later Create on a hidden overlay reloads image and tip and
 * restarts the timer. Clear unloads the image, empties the tip, hides the object and unloads the
 * asset bundles Create tracked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class LoadingUI : MonoBehaviour
{
	private loading1 ui;
	
    private static LoadingUI m_instance;
	private MeshRenderer loading_anim_;
	
	private static List<string> loadimg_names;
	
	private float m_timer = 15f;
	private List<AssetBundle> bundles;


	#region public static methods
	//////////////////////////////////////////////////////////////////////////
	//  public static methods
	//
	public static LoadingUI Instance 
	{ 
		get 
		{
			return m_instance;
		} 
	}

	public static void Clear()
	{
		// Does nothing before the first Create.
		if (m_instance)
		{
			Resources.UnloadAsset(m_instance.ui.texture_bg.mainTexture);
			m_instance.ui.texture_bg.mainTexture = null;
			m_instance.ui.label_tips.text = string.Empty;
			// Hiding the object also stops Update until the next Create.
			m_instance.gameObject.SetActive(false);
			AssetBundleHelper.UnloadTrackedBundles(m_instance.bundles);
		}
	}

	public static LoadingUI Create(bool autodestroy = false)
	{
		if (m_instance == null)
		{
			GameObject loading_ui_obj = ResManager.LoadNGUIRes("loading1");
			GameObject obj = Instantiate(loading_ui_obj);
			Transform t = obj.transform;
			t.parent = StateManager.share.ngui_top_panel.transform;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			
			obj.layer = StateManager.share.ngui_top_panel.layer;
			// A z of -400 puts the overlay in front of the panel's other content.
			obj.transform.localPosition = new Vector3(0f, 0f, -400f);
			
			LoadingUI ui = obj.AddComponent<LoadingUI>();
			// Init assigns m_instance, which the code below relies on even on the first call.
			ui.Init(autodestroy); //autodestroy
		}
		else
		{
			// A visible overlay is returned unchanged, keeping its image, tip and timer.
			if(m_instance.gameObject.activeSelf)
				return m_instance;
		}

		// Gives 0 to 98, mapped onto the image names by remainder.
		int num = UnityEngine.Random.Range(0, 99);
		string texture_name = GetLoadingName(num);

		m_instance.gameObject.SetActive(true);
		m_instance.m_timer = 15f;
		m_instance.ui.texture_bg.mainTexture = ResManager.LoadTexture("image/" + texture_name);
		
		AssetBundle b = AssetBundleHelper.FindBundleFromName(texture_name);
		if (b != null)
		{
			// The bundle is tracked so Clear can unload it later.
			AssetBundleHelper.TrackBundle(ref m_instance.bundles, b);
		}

		m_instance.ui.label_tips.text = LoadingTips.GetRandTip();
		return m_instance;
	}

	private static string GetLoadingName(int random)
	{
		if(loadimg_names == null || loadimg_names.Count == 0){
			return "Loading3";
		}

		// With six names, 20 % 6 = 2 picks "Loading3".
		int index = random % loadimg_names.Count;
		return loadimg_names[index];
	}

	void Init(bool autodestroy)
	{
		this.name = "loading ui";

		// Do not destroy this gameobject when scene is loaded
		UnityEngine.Object.DontDestroyOnLoad(gameObject);

		loadimg_names = new List<string>();
		loadimg_names.Add("Loading1");
		loadimg_names.Add("Loading2");
		loadimg_names.Add("Loading3");
		loadimg_names.Add("Loading4");
		loadimg_names.Add("Loading5");
		loadimg_names.Add("Loading6");

		m_instance = this;
		
		ui = GetComponent<loading1>();

		loading_anim_ = transform.Find("Anchor_Bottom/image_loading3").GetComponent<MeshRenderer>();
		
		ShowTips();
	}

	public static void SetProgress(int percent)
	{
	}

	void Update()
	{
		m_timer -= Time.deltaTime;
		if (m_timer < 0f)
		{
			// Clear runs on every frame the timer is negative, but the first call hides the
			// object, which ends Update.
			Clear();
		}
	}
	#endregion
	#region private methods
	private void DestroyMe()
	{
		Destroy(gameObject);
	}

	private void ClearRefs()
	{
		m_instance = null;
	}
	#endregion

	public void ShowTips()
	{
		ui.label_tips.text = LoadingTips.GetRandTip();
	}
}
