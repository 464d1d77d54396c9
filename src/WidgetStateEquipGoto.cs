/*
 * Popup state that explains a shortfall and lists where to resolve it, shaped by the static
 * currentwarningtype set before Create. OnEnter first runs GetSource, which fills the source list
 * and warning texts for the money and materials cases. CreateUI then builds the equipupgrade_goto
 * UI under the 2D NGUI root. For usegemformat it shows the second box, with one row per missing
 * material and a summed purchase cost; otherwise the first box lists the sources. All three
 * buttons end in DestroyMe, and only Buy sets BattleStatus.usegem2upgrade first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Card2pb;

public class WidgetStateEquipGoto : WidgetState
{
    private static WidgetStateEquipGoto mShare = null;
	/// <summary>
	/// share is null before Create and again after OnLeave.
	/// </summary>
	public static WidgetStateEquipGoto share {
        get { return mShare; }
    }

    /// <summary>
    /// 创建一个WidgetState
    /// </summary>
    public static WidgetStateEquipGoto Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        // Storing the widget in mShare lets share reach it until OnLeave clears it.
        mShare = CreateWidget<WidgetStateEquipGoto>(state_parent, ui_parent, data, action_destroy_me);
        return mShare;
    }

    //进入state
    public override void OnEnter()
    {
        // GetSource must run before CreateUI, because CreateUI reads the source list and the title
        // and suggestion strings that GetSource sets.
        GetSource();
        //调用Create相关UI元素的函数
        CreateUI();
    }

	void Start()
    {
	  
    }

    public enum Source
	{
	    alchemy=0,
		goldrush,
		normalstore,
		MedalStore,
		DailyMission,
		RewardMission,
		Sweep,
		MatShop
	}

	/// <summary>
	/// Rebuilt from scratch by GetSource on every OnEnter; it stays empty for usegemformat.
	/// </summary>
	private List<Source> sourcelsit = new List<Source>();
	public enum WarningType
	{
	    lackmoney=0,
		lackmaterials,
		usegemformat
	}

	/// <summary>
	/// Read by both GetSource and CreateUI, so callers must set it before Create.
	/// </summary>
	public static WarningType currentwarningtype;
	private string Strwarningtitle;
	private string StrsourceIcon;
	private string StrSuggestion;
	/// <summary>
	/// Missing material counts, read only in the usegemformat case: a count above zero adds a row
	/// and its cost, and zero or less adds neither.
	/// </summary>
	public static int lessIntPurplematerials;
	public static int lessIntBluematerials;
	public static int lessIntOrangematerials;
    void Update()
    {
       
    }

    //退出state
    public override void OnLeave()
    {
        base.OnLeave();
        mShare = null;
    }

    public override void OnUpdate()
    {
    }

    //Create相关UI元素的函数
    void CreateUI()
    {

        uiParent = StateManager.share.ngui_2d_root;

        CreateUIRoot("ui_heroes/equipupgrade_goto");

        GameObject goWarningBox0 = GenericHelper.FindChildByName(mUIRoot, "warning_box_0", true);
        GameObject goWarningBox1 = GenericHelper.FindChildByName(mUIRoot, "warning_box_1", true);

        if(currentwarningtype == WarningType.usegemformat)
		{        
		    goWarningBox0.SetActive(false);
		    goWarningBox1.SetActive(true);
			
			UILabel lblTotalCost = GenericHelper.FindChildWidgetByName<UILabel>(goWarningBox1,"label_total_cost",true);
			GameObject goBtnCancel = GenericHelper.FindChildByName(goWarningBox1,"Btn_cancel",true);
			GameObject goBtnBuy = GenericHelper.FindChildByName(goWarningBox1,"Btn_buy",true);
			
			GenericHelper.NGUIOnClickSound(goBtnCancel, OnBuyCancel, string.Empty);
            GenericHelper.NGUIOnClickSound(goBtnBuy, OnBuy, string.Empty);
			
			GameObject goGrid = GenericHelper.FindChildByName(goWarningBox1,"Grid", false);
		    GameObject goSourceItem = GenericHelper.FindChildByName(goWarningBox1,"SourceItem", true);

			// Sums cost_num from GameInfoDatabase.FindBuyItem for each item id and its missing
			// count. Example: with only the blue and orange counts positive, the total is those
			// two looked-up costs added together; it stays 0 when all three counts are zero or
			// less.
			int iTotalCost = 0; 
            // The three blocks differ only in item id, count variable and background sprite name;
            // each clones the SourceItem template into the grid and activates the clone.
            if(lessIntBluematerials>0)
            {
                GameObject go = NGUITools.AddChild(goGrid,goSourceItem);
			    go.SetActive(true);
			    UITexture tTexture = GenericHelper.FindChildWidgetByName<UITexture>(go,"Texture", true);
			    UILabel lblLabelSourcePlace = GenericHelper.FindChildWidgetByName<UILabel>(go,"LabelSourcePlace", true);
			    UISprite spbg = GenericHelper.FindChildWidgetByName<UISprite>(go,"bg_1", true);
				Card2pb.Item itemdata = GameInfoDatabase.FindItem(400001);
				tTexture.mainTexture = ResManager.LoadTexture(itemdata.image);
				lblLabelSourcePlace.text = "X"+lessIntBluematerials.ToString();
				spbg.spriteName = "bg_4";
				Card2pb.BuyItem buyitem = GameInfoDatabase.FindBuyItem(400001,lessIntBluematerials);
				iTotalCost+=buyitem.cost_num;
            }
			if(lessIntPurplematerials>0)
			{
                GameObject go = NGUITools.AddChild(goGrid,goSourceItem);
			    go.SetActive(true);
			    UITexture tTexture = GenericHelper.FindChildWidgetByName<UITexture>(go,"Texture", true);
			    UILabel lblLabelSourcePlace = GenericHelper.FindChildWidgetByName<UILabel>(go,"LabelSourcePlace", true);
			    UISprite spbg = GenericHelper.FindChildWidgetByName<UISprite>(go,"bg_1", true);
				Card2pb.Item itemdata = GameInfoDatabase.FindItem(400002);
				tTexture.mainTexture = ResManager.LoadTexture(itemdata.image);
				lblLabelSourcePlace.text = "X"+lessIntPurplematerials.ToString();
				spbg.spriteName = "bg_7";
				Card2pb.BuyItem buyitem = GameInfoDatabase.FindBuyItem(400002,lessIntPurplematerials);
				iTotalCost+=buyitem.cost_num;
			}
			if(lessIntOrangematerials>0)
			{
                GameObject go = NGUITools.AddChild(goGrid,goSourceItem);
			    go.SetActive(true);
			    UITexture tTexture = GenericHelper.FindChildWidgetByName<UITexture>(go,"Texture", true);
			    UILabel lblLabelSourcePlace = GenericHelper.FindChildWidgetByName<UILabel>(go,"LabelSourcePlace", true);
			    UISprite spbg = GenericHelper.FindChildWidgetByName<UISprite>(go,"bg_1", true);
				Card2pb.Item itemdata = GameInfoDatabase.FindItem(400003);
				tTexture.mainTexture = ResManager.LoadTexture(itemdata.image);
				lblLabelSourcePlace.text = "X"+lessIntOrangematerials.ToString();
				spbg.spriteName = "bg_11";
				Card2pb.BuyItem buyitem = GameInfoDatabase.FindBuyItem(400003,lessIntOrangematerials);
				iTotalCost+=buyitem.cost_num;
			}
			lblTotalCost.text = iTotalCost.ToString();
			
			
		}
		else
		{
		    // Box 0 shows the title and suggestion set by GetSource, plus one row per source, each
		    // set up by an equipupgradegotoItem component added at runtime.
		    goWarningBox0.SetActive(true);
		    goWarningBox1.SetActive(false);
		    UILabel lblWarning = GenericHelper.FindChildWidgetByName<UILabel>(goWarningBox0,"Label_warning", false);
			UILabel lblNotice = GenericHelper.FindChildWidgetByName<UILabel>(goWarningBox0,"Label_notice", false);
			GameObject BtnKnow = GenericHelper.FindChildByName(goWarningBox0,"Btn_Know", false);
			GenericHelper.NGUIOnClickSound(BtnKnow, OnClose, string.Empty);
			
			lblWarning.text = Strwarningtitle;
			lblNotice.text = StrSuggestion;
			
			
			GameObject goGrid = GenericHelper.FindChildByName(goWarningBox0,"Grid", false);
		    GameObject goSourceItem = GenericHelper.FindChildByName(goWarningBox0,"SourceItem", true);
			//初始化列表
			foreach(Source source in sourcelsit)
			{
                GameObject go = NGUITools.AddChild(goGrid, goSourceItem);
			    go.SetActive(true);
			    equipupgradegotoItem item = go.AddComponent<equipupgradegotoItem>();
			    item.InitUI(source);  
			}
		}
    }
	
	void GetSource()
	{
	    sourcelsit.Clear();
		switch(currentwarningtype)
		{
		    //金钱不足
		    case WarningType.lackmoney:
				sourcelsit.Add(Source.alchemy);//	炼金神像 	 
				sourcelsit.Add(Source.goldrush);//	金币拉霸 	 
				
				Strwarningtitle = MLString.LackofGold;
				StrSuggestion = MLString.SuggestionToMakeMoney;
				break;
			//材料不足
			case WarningType.lackmaterials:
				sourcelsit.Add(Source.normalstore);//普通商店
				sourcelsit.Add(Source.MedalStore);//	英雄回廊商店
				Strwarningtitle = MLString.LackofMat;
				StrSuggestion = MLString.SuggestionToGetMat;
				break;
			// usegemformat leaves the list empty and the strings as they were; CreateUI does not
			// read them in that case.
			case WarningType.usegemformat:
				break;
			default:
				break;	
		}
	}
	
	void OnClose(GameObject go)
	{
		DestroyMe();
	    
	}
	public void OnHide()
	{
		DestroyMe();
	    
	}
	
	public void OnShow()
	{
	    if(gameObject != null)
		{
		    gameObject.SetActive(true);
		}
	    
	}
	
	void OnBuyCancel(GameObject go)
	{
		DestroyMe();
	    
	}
	void OnBuy(GameObject go)
	{
		// Only Buy sets the flag before closing; cancel closes without touching it.
		BattleStatus.usegem2upgrade = true;
		DestroyMe();
	}
}
