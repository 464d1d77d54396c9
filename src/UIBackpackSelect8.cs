/*
 * Backpack panel that sends strengthen requests on Start for the ids queued in BackpackState, then
 * registers itself as Inst and has BackpackState refresh and relink. Server replies reach
 * SetEquipData, which keeps requesting a strengthen for a weapon until it has four gems. Create
 * builds item rows from the backpack_8_item asset, and every request goes through Send.
 */
using UnityEngine;
using Card2pb;

public partial class UIBackpackSelect8 : MonoBehaviour {
	
	//設置選中
    private GameObject GameObjectItem;
	//初始化零件ui
    private static UIBackpackSelect8 mLink = null;
    private static UIBackpackSelect8 mLink2 = null;
	
	public GameObject goWarningBox_0;
	public GameObject goWarningBox_1;
	
	public UILabel lblTitle;
	public UIScrollView scrollView;
	public UIGrid Grid;
	
	
	/// <summary>
	/// Set by the requests Start sends from the queue; while it is set, each SetEquipData reply
	/// either requests another strengthen or clears the flag.
	/// </summary>
	bool BackpackItemStrengthen;  //标志物品为零件，零件强化。
	
	/// <summary>
	/// Resolved lazily and cached in mLink. In the guild scene's BackpackState view it searches
	/// backpack_2_Guild at a fixed child path; otherwise it takes the first UIBackpackSelect8 under
	/// backpack_3. A failed lookup leaves null, so the search runs again on the next get.
	/// </summary>
	public static UIBackpackSelect8 Inst
	{
		set
		{
			mLink = value;
		}
		get
		{
			if (mLink == null)
			{
				if(FSceneManager.share.curStateName == SceneState.Guild && GuildManager.share.CurNGUIStateName == "BackpackState")
				{
					GameObject obj = GenericHelper.FindChildByName(StateManager.share.ngui_3d_root,"backpack_2_Guild",true);
					if (obj != null)
					{
						mLink = GenericHelper.FindChildScript<UIBackpackSelect8>(obj, "UI/Camera/panel/Panel",false);
					}
				}
				else
				{
				    if (FSceneManager.share.backpack_3 != null)
				    {
						mLink = FSceneManager.share.backpack_3.GetComponentInChildren<UIBackpackSelect8>();
				    }
				}
			}
			
			return mLink;
		}
	}
	
	public static UIBackpackSelect8 Inst2
	{
		set
		{
			mLink2 = value;
		}
		get
		{
			if (mLink2 == null)
			{
			    GameObject obj = FSceneManager.share.CreateByAsset("ui_backpack/backpack_5");
			}
			
			return mLink2;
		}
	}
	
	void Awake()
	{
		goWarningBox_0 = GenericHelper.FindChildByName(gameObject,"warning_box_0",true);
		goWarningBox_1 = GenericHelper.FindChildByName(gameObject,"warning_box_1",true);
		
		GenericHelper.NGUIUDragScrollViewHandle(lblTitle.gameObject,scrollView.panel);
	}
	
	//判断武器装备是否为初始空槽
    private bool CompareGemInitial(ItemPropertyConstPtr PropertyConst)
	{
        return PropertyConst.id == 80023 && PropertyConst.type == (int)Card2pb.EquipType.WEAPON;
	}
	
	
	//设置选中框
	void SetChoiceColor(GameObject go , GameObject goNew)
	{
	    // Clears the choice sprite of the stored item and stores goNew, then shows the choice
	    // sprite under go.
	    if (GameObjectItem != null)
		{
            GenericHelper.SetChildActive(GameObjectItem,false,"UI/sprite_choice",true);
		}
		
		GameObjectItem = goNew;
		GenericHelper.SetChildActive(go,true,"UI/sprite_choice",true);
        
	    
	}

    void Destroy()
	{
		GameObject.Destroy(gameObject);
	}
	
	void Start()
	{
	    // Each queued id gets its own StrengthenOption request; clearing the list and the flag
	    // afterwards keeps a later Start from sending them again.
	    if(BackpackState.Inst.temporaryNewDegreesequipment)
        {
            for(int i=0;i<BackpackState.Inst.temporaryNewEquipment.Count;i++)
            {
                BackpackItemStrengthen = true;
                CParameter parameter = new CParameter();
                parameter.ints.Add(BackpackState.Inst.temporaryNewEquipment[i]);
                Send(Card2Sender.StrengthenOption,parameter);
            }
            BackpackState.Inst.temporaryNewEquipment.Clear();
            BackpackState.Inst.temporaryNewDegreesequipment = false;
        }
        if(BackpackState.Inst.temporaryNewDegreesgem)
        {
            for(int i=0;i<BackpackState.Inst.temporaryNewGemequipment.Count;i++)
            {
                BackpackItemStrengthen = true;
                CParameter parameter = new CParameter();
                parameter.ints.Add(BackpackState.Inst.temporaryNewGemequipment[i]);
                Send(Card2Sender.StrengthenOption,parameter);
            }
            BackpackState.Inst.temporaryNewGemequipment.Clear();
            BackpackState.Inst.temporaryNewDegreesgem = false;
        }
	    // A tempaddormod of 1 means one request for EnhanceState.Inst.equipmentID; resetting it to
	    // 0 makes it fire only once.
	    if(BackpackState.Inst.tempaddormod == 1)
        {
            CParameter parameter = new CParameter();
		    parameter.ints.Add(EnhanceState.Inst.equipmentID);
		    Send(Card2Sender.StrengthenOption,parameter);
            BackpackState.Inst.tempaddormod = 0;
        }
	  
		LinkUI();
		
		// BackpackState refreshes before this component becomes Inst, and ReLinkUI runs only after
		// that assignment, when Inst already returns this component.
		BackpackState.Inst.UpdataPlayerAttribute(null);
		BackpackState.Inst.UpdateNewFlag();
		BackpackState.Inst.ResetUI();
		UIBackpackSelect8.Inst = this;
		BackpackState.Inst.ReLinkUI();
	}
	
	//设置装备摁钮信息
    public GameObject CharacterEquip(int i, UIBackpackSelect8Item item , GameObject go)
	{
		return go;
	}
	
	void OnEquipClick(GameObject go)
	{
	    SoundManager.share.play2DSound("sound/button",0);
	}
	
	
	
	//隐藏选中框
	public void HideChoice(GameObject go)
	{
        GenericHelper.SetChildActive(go,false,"UI/sprite_choice",true);
		GameObjectItem = null;
	}
	

	//设置ui信息
    public void InitItem(EquipUIData data, UIBackpackSelect8Item item)
	{
	    CParameter parameter = new CParameter();
		parameter.ints.Add(data.ServerId);
		Send(Card2Sender.Getdetails,parameter);
	}
	
	
	
	//信息数据
    public void SetEquipData(EquipUIData newdata)
	{
	    if(BackpackItemStrengthen)
		{
		    // Example: a weapon reply with 2 gems sends another StrengthenOption for its ServerId
		    // and waits for the next reply. A reply with 4 gems, or any non-weapon item, ends the
		    // loop, reactivating every grid row and hiding both warning boxes.
		    if(newdata.type == EquipType.WEAPON && newdata.gems.Count != 4)
			{
			    CParameter parameter = new CParameter();
		        parameter.ints.Add(newdata.ServerId);
		        Send(Card2Sender.StrengthenOption,parameter);
			}
			else
			{
			    BackpackItemStrengthen = false;
			    for(int i =0 ; i < Grid.transform.childCount ; i ++)
				{
				    Grid.transform.GetChild(i).gameObject.SetActive(true);
				}
			    GenericHelper.SetChildActive(goWarningBox_0,false);
			    GenericHelper.SetChildActive(goWarningBox_1,false);
			}
		}
	}
	
	/// <summary>
	/// CanSend only decides whether the game is locked; Card2Sender.Send runs whatever CanSend
	/// returns.
	/// </summary>
	void Send(byte sender, CParameter parameter)
	{
        if (Card2Sender.CanSend(sender))
		{
            GameManager.share.LockGame();
		}
		Card2Sender.Send(sender, parameter);
	}
	
	/// <summary>
	/// Places the new row at zero local position and unit scale. In the guild scene the row is
	/// unparented again and its UI child is the transform passed to InitUIWithoutButton; elsewhere
	/// NGUIAddChild attaches it to parent.
	/// </summary>
	public static UIBackpackSelect8Item Create(BackpackWeaponItem item, Transform parent)
	{
		GameObject obj = FSceneManager.share.CreateByAsset("ui_backpack/backpack_8_item");
		obj.transform.parent = parent;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		
		Transform tran = obj.transform;
		if (FSceneManager.share.curStateName == SceneState.Guild)
		{
			tran = GenericHelper.FindChildByName(obj,"UI",true).transform;
			obj.transform.parent = null;
		}
		else
		{
		    GenericHelper.NGUIAddChild(parent.gameObject,obj);
		}
	
		UIBackpackSelect8Item uiitem = obj.GetComponentInChildren<UIBackpackSelect8Item>();
		
		uiitem.InitUIWithoutButton(item,tran);
		
		return uiitem;
	}
	
	
	public void LinkUI()
	{
	    GenericHelper.NGUIOnClickSound(GenericHelper.FindChildByName(gameObject,"Btn_cha",true),new UIEventListener.VoidDelegate(OnBtn_close),"sound/buttonquit");
	}
	
	/// <summary>
	/// Shows the fragment's HP count and equipped weapon again first. Only the guild scene sends
	/// ChangeBattleEquipType with WEAPON and clears the fragment's children; both paths destroy
	/// this panel's object and play the quit sound.
	/// </summary>
	public void OnBtn_close(GameObject go)
	{
		BackpackWeaponFragment.Inst.HPCount.gameObject.SetActive(true);
		BackpackWeaponFragment.Inst.GameObjectEquipWeapon.SetActive(true);
        CParameter parameter = new CParameter();
		parameter.int32s.Add((int)WeaponCategory.WEAPON);

		if(FSceneManager.share.curStateName == SceneState.Guild)
		{
		    Send(Card2Sender.ChangeBattleEquipType,parameter);
		    Destroy();
		    BackpackWeaponFragment.Inst.DestroyChild();
		}
		else
		{
		    Destroy();
		}
        SoundManager.share.play2DSound("sound/buttonquit",0);
	}
	
	
	
		
	
}
