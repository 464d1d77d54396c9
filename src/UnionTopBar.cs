using UnityEngine;

public class UnionTopbar : MonoBehaviour {
	
	public void ToPrivateChat( string name, long userId ) {
		GameObject btnChat = GenericHelper.FindChildByName(topbar,"btn_chat",true);
		ChatPanelNew.Share.ToPrivateChat( name, userId );
		// Simulates a click on the chat button so the panel opens the same way a tap would, after
		// the private target has been set.
		btnChat.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
	}
	
	public static UnionTopbar CreateTopbar( GameObject uiroot, string name )
	{
		if(Share == null){
			// Only one instance is kept; a later call with another root reuses the first component
			// and only calls Init again on it.
			Share = uiroot.AddComponent<UnionTopbar>();
		}
        // Init always instantiates a fresh bar, so calling CreateTopbar again without Destroy
        // first leaves the earlier bar in the hierarchy.
        Share.Init(uiroot, name);
		return Share;
	}

	public void Destroy()
	{
		if(topbar != null)
		{
			GameObject.Destroy (topbar);
			topbar = null;
		}
	}
	
	public void Init( GameObject uiroot, string name )
	{
		mUIRoot = uiroot;
		mName = name;
		GameObject topbarResource = 
			ResManager.LoadNGUIRes("ui_new/ui_union_topbar");
		topbar = NGUITools.AddChild(mUIRoot,topbarResource);
		
		GameObject buttonAdd = GenericHelper.FindChildByName(topbar,"add_gem",true);
		GenericHelper.NGUIOnClickSound(buttonAdd,
		                               new UIEventListener.VoidDelegate(OnBtnRecharge),
		                               string.Empty);
		GameObject buttonAdd2 = GenericHelper.FindChildByName(topbar,"add_money",true);
		GenericHelper.NGUIOnClickSound(buttonAdd2,
		                               new UIEventListener.VoidDelegate(OnBtnAlchemy),
		                               string.Empty);
		GameObject btnChat = GenericHelper.FindChildByName(topbar,"btn_chat",true);
		GenericHelper.NGUIOnClickSound(btnChat,
		                               new UIEventListener.VoidDelegate(OnChat),
		                               string.Empty);
		hintObjChat = GenericHelper.FindChildByName(btnChat,"bg01",true);
		hintObjChat.SetActive(false);
		UpdateTopbar();
	}
	
	public void UpdateTopbar()
	{
		// Safe to call after Destroy or before Init; nothing is refreshed then.
		if(topbar == null)
		{
			return;
		}
		UILabel labelGoldCount = 
			GenericHelper.FindChildWidgetByName<UILabel>(topbar,"GoldCountLab",true);
		UILabel labelStoneCount =
			GenericHelper.FindChildWidgetByName<UILabel>(topbar,"StoneCountLab",true);

		UILabel labelBodyPoint =
			GenericHelper.FindChildWidgetByName<UILabel>(topbar,"BodyPointLab",true);
		UILabel labelName = 
			GenericHelper.FindChildWidgetByName<UILabel>(topbar,"label_username",true);
		UILabel labelConValue = 
			GenericHelper.FindChildWidgetByName<UILabel>(topbar,"label_Con_value",true);
		labelName.text = mName;
		long money = GameRuntimeData.userinfo.money;
		long gem = GameRuntimeData.userinfo.gem;
		int construct = GameRuntimeData.GameUserInfo.userSociatyPersonal.construct;
		// Each label is optional in the prefab and skipped if absent, but the name label is
		// required.
		if(labelStoneCount != null)
		{
			labelStoneCount.text = gem.ToString();
		}
		if(labelGoldCount != null)
		{
			labelGoldCount.text = money.ToString ();
		}
		if(labelBodyPoint != null)
		{
			labelBodyPoint.text = construct.ToString ();
		}
		if(labelConValue != null)
		{
			labelConValue.text = GameRuntimeData.GameUserInfo.userSociaty.construct.ToString ();
		}
		
		// The warning fires at most once per component instance: the flag is never reset, so later
		// refreshes past the daily cap stay silent even across days.
		if(!ReachMaxConstructNotice && 
		   (GameRuntimeData.GameUserInfo.userSociaty.today_construct >= 
		 GameInfoDatabase.gameinfoConfig.baseConfig.max_sociaty_construct_oneday))
		{
			ReachMaxConstructNotice = true;
			TopbarPanel.PopupTip(string.Empty,MLString.union_construct_reachmax,null,null);
			
		}
	}
	
	private void OnBtnRecharge(GameObject obj)
	{
		ToRechargePage();
	}
	
	private void OnBtnAlchemy(GameObject obj)
	{
		ToAlchemyPage();
	}
	
	public void ToRechargePage()
	{
		WidgetStateRecharge.Create(StateManager.share ,
		                           StateManager.share.ngui_2d_root,true,null,
		                           delegate(int n){
			// Refreshes money and gems after the recharge page reports back.
			UpdateTopbar();
		},true);
	}
	
	public void ToAlchemyPage()
	{
		WidgetStateAlchemy.Create(StateManager.share ,
		                          StateManager.share.ngui_2d_root,true,null,null,true);
	}
	
	private void OnChat(GameObject obj)
	{
		ChatPanelNew.Share.Show( ChatPanelNew.Channel.None );
	}
	
	/// <summary>
	/// Meant to be driven by the owning screen; this component has no Update of its own.
	/// </summary>
	public void OnUpdate()
	{
		UpdateHint();
		UpdateTopbar();
	}

    public void UpdateHint()
	{
		if(GameRuntimeData.userinfo.private_chat_msg != 0 ||
		   ChatPanelNew.Share.HasNew)
		{
			// The hint stays lit while either a private message count or any unread channel
			// message remains.
			hintObjChat.SetActive(true);
			AnimatedSprite.Attach(hintObjChat,"talk_new",1,2,0.5f);
		}else
		{
			hintObjChat.SetActive(false);
		}
	}
    public static UnionTopbar Share;

    GameObject mUIRoot;
    string mName;
    GameObject hintObjChat;

    bool ReachMaxConstructNotice = false;
    GameObject topbar;
}
