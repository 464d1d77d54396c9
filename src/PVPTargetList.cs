/*
 * Manages the three opponent slots of the arena target screen and the 3D models standing at scene
 * pivots for them. Init attaches a PVPTarget to each of three named child widgets and caches the
 * pivot objects. Refresh fills the slots from a player list, then OnLoadModel destroys the old
 * models and queues asset-bundle loads for each slot's card. Update then calls ShowModel every
 * frame until all bundles are loaded. At that point it builds one animated model per filled slot
 * at its pivot and clears the pending action, which is what IsLoading reports. Clicking a slot
 * clears the models and marks that slot active so it tints itself.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;
public class PVPTargetList : MonoBehaviour 
{
	private GameObject m_uiroot;

	private List<PVPTarget> m_list;
	/// <summary>
	/// The last list passed to Refresh, kept as given.
	/// </summary>
	public List<PlayerContainer> playerlist;

	/// <summary>
	/// The selected slot; it is null after Refresh or SetNull.
	/// </summary>
	PVPTarget m_pvptarget;

    /// <summary>
    /// Models built by ShowModel. They are destroyed before each new load, on selection and by
    /// Clear.
    /// </summary>
    List<GameObject> m_playermodellist;

	#region implement functions

	public static PVPTargetList Attach(GameObject go, UIEventListener.VoidDelegate voidfunction)
	{
		PVPTargetList itemlist = go.AddComponent<PVPTargetList>();

		itemlist.Init(go,voidfunction);

		return itemlist;
	}

	public void UpdateLabel()
	{
		// Expects the three item widgets under the root; each one's child Label gets the worship
		// text or the challenge text.
		GameObject PVE1 = GenericHelper.FindChildByName(m_uiroot.gameObject,"widget_list_pvptargetitem_1");
		GameObject PVE2 = GenericHelper.FindChildByName(m_uiroot.gameObject,"widget_list_pvptargetitem_2");
		GameObject PVE3 = GenericHelper.FindChildByName(m_uiroot.gameObject,"widget_list_pvptargetitem_3");
		UILabel tiaozhanText1 = GenericHelper.FindChildWidgetByName<UILabel>(PVE1.gameObject,"Label");
		UILabel tiaozhanText2 = GenericHelper.FindChildWidgetByName<UILabel>(PVE2.gameObject,"Label");
		UILabel tiaozhanText3 = GenericHelper.FindChildWidgetByName<UILabel>(PVE3.gameObject,"Label");
		if( StateArenaPVP.share.Is_Warship )
		{
			tiaozhanText1.text = MLString.warshiptext;
			tiaozhanText2.text = MLString.warshiptext;
			tiaozhanText3.text = MLString.warshiptext;
		}
		else
		{
			tiaozhanText1.text = MLString.tiaozhantext;
			tiaozhanText2.text = MLString.tiaozhantext;
			tiaozhanText3.text = MLString.tiaozhantext;
		}

	}
    /// <summary>
    /// 膜拜副本
    /// </summary>
    public void UpdateList()
    {
        // Updates each slot's fight-button sprite and label from the current worship state,
        // skipping null entries.
        foreach(PVPTarget fuben in m_list)
        {
            if(fuben !=null)
            {
                fuben.UpdateSprite();
            }
        }
    }
	public void Init(GameObject go, UIEventListener.VoidDelegate voidfunction)
	{
		m_uiroot = go;

		m_list = new List<PVPTarget>();
		Transform[] trans = m_uiroot.GetComponentsInChildren<Transform>(true);

		if(m_list!=null)
		{
			m_list.Clear();
		}


		// The slot widgets are numbered 1 to 3 but get indexes 0 to 2, so
		// widget_list_pvptargetitem_1 becomes slot 0.
		int count=3;
		for(int index = 0; index < count; ++index)
		{
			int value_index = index+1;
			string gameobjectname = "widget_list_pvptargetitem_"+value_index;
			GameObject m_targetgameobject = GenericHelper.FindChildByName(m_uiroot.gameObject, gameobjectname);

			PVPTarget item = PVPTarget.Attach(m_targetgameobject,index,voidfunction);
			m_list.Add(item);
		}

		m_pivotlist.Clear();
		for(int i = 0; i < 3; ++i)
		{
			// Pivots are looked up by name across the whole scene as pivot0 to pivot2; ShowModel
			// repeats this lookup before placing models.
			GameObject piovt = GameObject.Find("pivot"+i);
			m_pivotlist.Add(piovt);
		}

	}
	public void Refresh(List<PlayerContainer> pclist,bool isworship = false)
	{
		playerlist = pclist;
		m_pvptarget = null;

        ResManager.ClearUp();
		for(int i = 0 ;i < m_list.Count;++i)
		{
			if(m_list[i].cardlist !=null)
			{
				// Cleared first so a slot's cardlist only ever holds the card from this refresh.
				m_list[i].cardlist.Clear();
			}
			// Slots beyond the list are hidden: with two players, slot 2 is hidden with an empty
			// cardlist and gets no model.
			if(i>= pclist.Count)
			{
				m_list[i].Hide();
				continue;
			}


			PlayerContainer info = pclist[i];  

			if(isworship)
			{
				m_list[i].Set(info); 
			}
			else
			{
				m_list[i].Set(info);
			}
		
			m_list[i].Show();

			if(i==0)
			{
				GameObject button_fight = GenericHelper.FindChildByName(m_list[i].gameObject, "button", true);
			}
		}

		// Runs after every slot is filled because it reads the cardlists that Set just filled.
		OnLoadModel();
	}
	public void SetNull()
	{
		m_pvptarget = null;
		Clear();
	}
	public void Clear()
	{
		if(m_playermodellist ==null)
		{
			return;
		}

		foreach(GameObject model in m_playermodellist)
		{
			if(model!=null)
			{
				GameObject.Destroy(model);
			}
		}
		m_playermodellist.Clear();
	}
	
    private DelegateManager.VoidDelegate m_currentAction;

	private List<GameObject> m_pivotlist = new List<GameObject>();

	private void OnLoadModel()
	{
		if(m_playermodellist ==null)
		{
			m_playermodellist =new List<GameObject>();
		}
		else
		{
			// Models from an earlier refresh are destroyed before new loads are queued.
			foreach(GameObject model in m_playermodellist)
			{
				if(model!=null)
				{
					GameObject.Destroy(model);
				}
			}
			m_playermodellist.Clear();
		}
		
		// The loop bound of 3 matches the three slots that Init always creates.
		for(int i = 0 ; i < 3 ; ++ i)
		{
			List<CardBaseInfo> cardlist = m_list[i].cardlist;
			if(cardlist ==null ||cardlist.Count== 0)
			{
				continue;
			}
            CardBaseInfo card = cardlist.Find(x => x.position == 1);
            if (card != null)
            {
                Card cardConfig = GameInfoDatabase.FindCard(card.card_id);

                if (cardConfig == null)
                {
                    Debug.LogError("not found card: " + card.card_id);
                    continue;
                }

                // Only queues the load; the models are built later by ShowModel once IsAllLoad
                // returns true.
                AssetBundleManager.Get().Load(cardConfig.model);
            }
			
		}

        // From here on, Update calls ShowModel every frame until ShowModel clears this field.
        m_currentAction = this.ShowModel;
		
	}

    /// <summary>
    ///创建模型设置模型组
    /// </summary>
    private void ShowModel()
    {
        // Returns without changing anything while bundles are still loading, so it runs again on
        // the next frame.
        if (AssetBundleManager.Get().IsAllLoad() == false)
            return;

        m_pivotlist.Clear();
        for (int i = 0; i < 3; ++i)
        {
            GameObject piovt = GameObject.Find("pivot" + i);
            m_pivotlist.Add(piovt);
        }


        // Cleared before the models are built, so the build runs once per OnLoadModel call and
        // IsLoading turns false.
        m_currentAction = null;
        for (int i = 0; i < 3; ++i)
        {
            List<CardBaseInfo> cardlist = m_list[i].cardlist;
            if (cardlist == null || cardlist.Count == 0)
            {
                continue;
            }
            // Index 0 is the position-1 card, because Set adds just that one card to each
            // cardlist.
            CardBaseInfo card = cardlist[0];
            Card cardConfig = GameInfoDatabase.FindCard(card.card_id);
            if (cardConfig == null)
            {
                continue;
            }
            //创建模型
            GameObject root = BasePlayer.CreateAnimatedModel(cardConfig.model, cardConfig.attack_fx, string.Empty,
                m_pivotlist[i].transform.position,
                m_pivotlist[i].transform.eulerAngles);

            m_playermodellist.Add(root);
            // Also registered with StateArenaPVP, whose ClearModel is called when a slot is
            // clicked.
            StateArenaPVP.share.m_playermodellist.Add(root);

            // Created at the pivot's position and rotation, then parented to the pivot so it
            // follows the pivot from then on.
            root.transform.parent = m_pivotlist[i].transform;


            GenericHelper.SetLayer(root, "player", false);

            //find smoke and disable it 
            GameObject smoke = GenericHelper.FindChildByName(root, "run_smoke", false);
            if (smoke != null)
            {
                smoke.SetActive(false);
            }
        }
    }

    public bool IsLoading()
    {
        return m_currentAction != null ;
    }

    #endregion



    #region click itemfunction
    private void OnClickItem(GameObject go)
	{
		// The clicked object is a child of the slot, so the PVPTarget comes from its parent;
		// clicking the selected slot again does nothing.
		PVPTarget item = go.transform.parent.GetComponent<PVPTarget>();
		if(m_pvptarget != null && m_pvptarget == item)
		{
			return;
		}

        StateArenaPVP.share.ClearModel();

		// The previous slot stops tinting and turns back to white before the new slot is marked
		// active.
		if(m_pvptarget != null)
		{
			m_pvptarget.activ = false;
            m_pvptarget.ResetColor();
		}

		m_pvptarget = item;
		m_pvptarget.activ = true;

        if (m_playermodellist == null)
        {
            m_playermodellist = new List<GameObject>();
        }
        else
        {
            foreach (GameObject model in m_playermodellist)
            {
                if (model != null)
                {
                    GameObject.Destroy(model);
                }
            }
            m_playermodellist.Clear();
        }
	}
    #endregion




    #region UpdateFunction
    // Update is called once per frame
    void Update () 
    {
        // Does nothing while no action is pending.
        if (m_currentAction == null)
            return;
        m_currentAction();

	}
    #endregion
}
