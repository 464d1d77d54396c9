/*
 * Lets the player pick a new avatar. CreateUI loads the ui_widget_userinfo_icon prefab, fills the
 * uid label the same way the profile panel does and calls UpdateIcon. UpdateIcon destroys earlier
 * rows and rebuilds the system and hero icon name lists. It then clones the icon_scroll_item
 * template up to three times: one row each for the SDK avatar, the configured system heads and the
 * hero card images. Rows with nothing to show are left out, and share holds the open instance
 * until OnLeave.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class WidgetStateUserInfoIcon : WidgetState
{
	private readonly List<string> m_heroIconList = new List<string>();

    private static Comparison<UserCardData> cne;

	/// <summary>
	/// Rows created by the Add*Icon methods, kept so ClearItems can destroy them before the next
	/// rebuild.
	/// </summary>
	private readonly List<UserInfoChangePlayerIconScrollItem> m_items = new List<UserInfoChangePlayerIconScrollItem>();

	private readonly List<string> m_systemIconList = new List<string>();

	public static WidgetStateUserInfoIcon share;

	public static WidgetStateUserInfoIcon Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null ,
bool _isBackKey = false)
	{
        WidgetStateUserInfoIcon.share = WidgetStateUserInfoIcon.share = WidgetState.CreateWidget<WidgetStateUserInfoIcon>(state_parent, ui_parent, data, action_destroy_me);
        if(_isBackKey)
        {
				WidgetStateBackKey.Attach(share.gameObject,share.OnBackKey);
		}
		return WidgetStateUserInfoIcon.share;
	}

	public override void OnUpdate()
	{
	}

	public override void OnEnter()
	{
		this.CreateUI();
	}

	public override void OnLeave()
	{
		WidgetStateUserInfoIcon.share = null;
		if (this.mUIRoot != null)
		{
			UnityEngine.Object.Destroy(this.mUIRoot);
		}
	}

	private void CreateUI()
	{
		this.CreateUIRoot("ui_new/ui_widget_userinfo_icon");
		GenericHelper.NGUIOnClick(this.mUIRoot, "btn_bg", new UIEventListener.VoidDelegate(this.OnBtnBack));
		GenericHelper.NGUIOnClick(this.mUIRoot, "btn_back", new UIEventListener.VoidDelegate(this.OnBtnBack));
		GameObject uidObject = null;
		uidObject = GenericHelper.FindChildByName(this.mUIRoot, "uid", true);
		// If the format throws or gives an empty string, the UserInfoId template is used instead.
		if (uidObject != null)
		{
			UILabel uidLabel = uidObject.GetComponent<UILabel>();
			uidLabel.text = string.Empty;
			string uidFormat = MLString.ui_widget_userinfo_base_uid;
			try
			{
				uidLabel.text = string.Format(uidFormat, GameRuntimeData.userinfo.id);
			}
			catch
			{
				uidLabel.text = string.Empty;
			}
			if (string.IsNullOrEmpty(uidLabel.text))
			{
				uidLabel.text = string.Format(MLString.UserInfoId, GameRuntimeData.userinfo.id);
			}
			uidObject.SetActive(true);
		}
		this.UpdateIcon();
	}

	/// <summary>
	/// Can be called repeatedly, since old rows are destroyed and both lists cleared first, so rows
	/// do not pile up. Without a Table child carrying a UITable, the lists are still rebuilt but no
	/// rows are added.
	/// </summary>
	public void UpdateIcon()
	{
		this.ClearItems();
		this.SetIconList();
		GameObject tableObject = GenericHelper.FindChildByName(this.mUIRoot, "Table", false);
		UITable uitable = null;
		if (tableObject != null)
		{
			uitable = tableObject.GetComponent<UITable>();
		}
		if (uitable != null)
		{
			this.AddSdkIcon(uitable.gameObject);
			this.AddSystemIcon(uitable.gameObject);
			this.AddHeroIcon(uitable.gameObject);
			// repositionNow makes the table lay out the new rows in the order they were added:
			// SDK, system, hero.
			uitable.repositionNow = true;
		}
	}

	private void AddSdkIcon(GameObject table)
	{
		// The SDK row holds exactly one entry, the head_url avatar, and is skipped when head_url
		// is null or empty.
		if (string.IsNullOrEmpty(GameRuntimeData.userinfo.head_url))
		{
			return;
		}
		List<string> headUrls = new List<string>();
		headUrls.Add(GameRuntimeData.userinfo.head_url);
		GameObject itemTemplate = GenericHelper.FindChildByName(this.mUIRoot, "icon_scroll_item", true);
		GameObject itemObject = NGUITools.AddChild(table, itemTemplate);
		itemObject.SetActive(true);
		UserInfoChangePlayerIconScrollItem userInfoChangePlayerIconScrollItem = UserInfoChangePlayerIconScrollItem.Get(itemObject);
		if (userInfoChangePlayerIconScrollItem != null)
		{
			userInfoChangePlayerIconScrollItem.Init(headUrls, MLString.YourAvatar, string.Empty, false);
			this.m_items.Add(userInfoChangePlayerIconScrollItem);
		}
	}

	private void AddSystemIcon(GameObject table)
	{
		if (this.m_systemIconList.Count == 0)
		{
			return;
		}
		GameObject itemTemplate = GenericHelper.FindChildByName(this.mUIRoot, "icon_scroll_item", true);
		GameObject itemObject = NGUITools.AddChild(table, itemTemplate);
		itemObject.SetActive(true);
		UserInfoChangePlayerIconScrollItem userInfoChangePlayerIconScrollItem = UserInfoChangePlayerIconScrollItem.Get(itemObject);
		if (userInfoChangePlayerIconScrollItem != null)
		{
			userInfoChangePlayerIconScrollItem.Init(this.m_systemIconList, MLString.Text00533, string.Empty, false);
			this.m_items.Add(userInfoChangePlayerIconScrollItem);
		}
	}

	private void AddHeroIcon(GameObject table)
	{
		if (this.m_heroIconList.Count == 0)
		{
			return;
		}
		GameObject itemTemplate = GenericHelper.FindChildByName(this.mUIRoot, "icon_scroll_item", true);
		GameObject itemObject = NGUITools.AddChild(table, itemTemplate);
		itemObject.SetActive(true);
		UserInfoChangePlayerIconScrollItem userInfoChangePlayerIconScrollItem = UserInfoChangePlayerIconScrollItem.Get(itemObject);
		if (userInfoChangePlayerIconScrollItem != null)
		{
			userInfoChangePlayerIconScrollItem.Init(this.m_heroIconList, MLString.Text00534, MLString.Text00535, false);
			this.m_items.Add(userInfoChangePlayerIconScrollItem);
		}
	}

	private void ClearItems()
	{
		foreach (UserInfoChangePlayerIconScrollItem userInfoChangePlayerIconScrollItem in this.m_items)
		{
			userInfoChangePlayerIconScrollItem.DestroyMe();
		}
		this.m_items.Clear();
	}

	/// <summary>
	/// System icons are the non-empty names from the baseConfig head list, in config order. Hero
	/// icons are the images of user cards with color 2 or higher, newest last_jx_time first; for
	/// example, times 100, 300, 200 give the images in the order 300, 200, 100. Two cards with the
	/// same image add it twice.
	/// </summary>
	private void SetIconList()
	{
        this.m_systemIconList.Clear();
        this.m_heroIconList.Clear();
        foreach (HeadConfig headConfig in GameInfoDatabase.gameinfoConfig.baseConfig.headConfig)
        {
            if (string.IsNullOrEmpty(headConfig.name))
                continue;
            this.m_systemIconList.Add(headConfig.name);
        }
        List<UserCardData> heroCards = new List<UserCardData>();
        foreach (KeyValuePair<int, UserCardData> p in GameRuntimeData.GameUserInfo.userCard)
        {
            if (p.Value.color >= 2)
                heroCards.Add(p.Value);
        }
        heroCards.Sort((UserCardData x, UserCardData y) =>
        {
            return y.last_jx_time.CompareTo(x.last_jx_time);
        });
        foreach (UserCardData userCardData in heroCards)
            this.m_heroIconList.Add(userCardData.Card.image);
	}

	private void OnBtnBack(GameObject go)
	{
		this.DestroyMe();
	}
    
    /// <summary>
    /// The back key closes this picker directly; it is attached only when Create gets _isBackKey
    /// true.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null,System.Action rightAction = null)
    {
    	this.DestroyMe();
	}
}
