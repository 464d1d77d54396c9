/*
 * Runs the formation screen, where cards are arranged on nine numbered sites. Create loads the
 * screen under a parent, and Init reads the nine frames and seeds lastSites from the saved battle
 * line. UpdateEditList or SetToDefaultLine then fills m_line, and Show turns it into one icon per
 * card on its frame. Update drags icons by touch and swaps sites on each icon's own copy of its
 * entry. Yes writes those sites back to m_line, records them in lastSites, optionally posts them
 * to the server and applies the site bonuses to the cards, while Close discards the drags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PVPFormationSetup : MonoBehaviour
{
    /// <summary>
    /// A site bonus: the property type that UpdateTeamData reads and its amount, taken from one
    /// site of the formation table.
    /// </summary>
    public struct TeamProp
    {
        public string propName;
        public int propValue;
        public TeamProp(string stype, int svalue)
        {
            propName = stype;
            propValue = svalue;
        }
    }

    private GameObject m_uiroot;
    private ui_battle_line_formation m_ui;
    private GameObject m_cardiconPrefab;
    private BattleType m_battleType;
    /// <summary>
    /// Frames frame_1 to frame_9 in that order.
    /// </summary>
    private List<Transform> m_slots;
    private List<PVPFormationIcon> m_cardbuttons;
    private List<GameObject> m_props;
    /// <summary>
    /// The icon picked up by the current touch; null when nothing is held.
    /// </summary>
    private PVPFormationIcon m_selectCardIcon;
    private Camera m_camera;

    /// <summary>
    /// Sites as last confirmed. Init seeds them from the battle line, Yes replaces them with the
    /// m_line entries themselves, and UpdateEditList reuses those objects for cards still in the
    /// line.
    /// </summary>
    private List<Card2pb.CardSiteArray> lastSites = new List<Card2pb.CardSiteArray>();
    /// <summary>
    /// Entries of lastSites whose cards left the main line; newcomers receive their sites in list
    /// order.
    /// </summary>
    private List<Card2pb.CardSiteArray> replacedSites = new List<Card2pb.CardSiteArray>();
    private bool m_isShow = false;
    private bool isInGuide = false;
    /// <summary>
    /// Set by any drop in Update and cleared by Show; when it is false, Yes only hides.
    /// </summary>
    private bool m_changed = false;
    private string mTitle = string.Empty;
    /// <summary>
    /// The line being edited: one entry per card with its position and a site from 1 to 9, or 0
    /// when unset.
    /// </summary>
    private List<Card2pb.CardSiteArray> m_line = new List<Card2pb.CardSiteArray>();
    private List<Card2pb.CardSiteArray> m_container = new List<Card2pb.CardSiteArray>();
    public bool isShow
    {
        get { return m_isShow; }
    }
    private List<Card2pb.Lineup> m_battleLine;
    private GroupType m_groupType;
    public List<Card2pb.CardSiteArray> EditLine
    {
        get
        {
            return m_line;
        }
    }

    /// <summary>
    /// Only when this is set does a changed Yes post the sites to the server.
    /// </summary>
    private bool m_bSendToServer = false;
    public bool SendToServer
    {
        set
        {
            m_bSendToServer = value;
        }
    }
    public static readonly int MAX_SLOTS = 9;
    /// <summary>
    /// The object handed to Show; Hide reactivates it and drops the reference.
    /// </summary>
    private GameObject m_triggeredobject;
    private PVPFormationUpgrade forUpgrade;

    /// <summary>
    /// Holds the instance made by the latest Create.
    /// </summary>
    private static PVPFormationSetup setup;
    public static PVPFormationSetup Create(GameObject ui_parent, GroupType type, string title, BattleType battleType)
    {
        if (null == ui_parent)
        {
            return null;
        }

        GameObject go = NGUITools.AddChildEx(ui_parent, "ui_new/ui_battle_line_formation");
        if (null == go)
        {
            return null;
        }

        setup = go.GetComponent<PVPFormationSetup>();
        if (null == setup)
        {
            setup = go.AddComponent<PVPFormationSetup>();
        }
        setup.Init(go, type, title, battleType);

        return setup;
    }

    public void Init(GameObject go, GroupType type, string title, BattleType battleType)
    {
        m_uiroot = go;
        m_ui = go.GetComponent<ui_battle_line_formation>();
        // The camera is searched under the whole UI root; without one, Init stops before the
        // slots, buttons and battle line are set up.
        m_camera = go.transform.root.GetComponentInChildren<Camera>();
        if (m_camera == null)
        {
            Debug.LogError("can not find ui camera");
            return;
        }
        m_battleType = battleType;
        m_groupType = type;
        m_battleLine = null;
        mTitle = title;
        m_line.Clear();
        m_container.Clear();
        for (int i = 0; i < 20; i++)
        {
            m_container.Add(new Card2pb.CardSiteArray());
        }
       
        Transform pgo_main = m_uiroot.transform.Find("pgo_main");
        m_slots = new List<Transform>();
        // Each frame is looked up by name under pgo_main; a missing frame is stored as null.
        for (int i = 1; i <= MAX_SLOTS; i++)
        {
            Transform frame_i = pgo_main.Find("frame_" + i);
            m_slots.Add(frame_i);
        }

        m_cardiconPrefab = pgo_main.Find("cardiconprefab").gameObject;
        // The prefab stays hidden and only its clones are shown.
        m_cardiconPrefab.SetActive(false);

        GenericHelper.NGUIOnClickSound(m_ui.btn_close.gameObject, OnButtonClose, string.Empty);
        GenericHelper.NGUIOnClickSound(m_ui.btn_yes.gameObject, OnButtonYes, string.Empty);

        if (!string.IsNullOrEmpty(title))
        {
            m_ui.label_title.text = string.Format(MLString.TextFormation, title);
        }
        else
        {
            m_ui.label_title.text = string.Empty;
        }

        // The screen stays hidden until Show.
        m_uiroot.SetActive(false);
        m_battleLine = StateFormat.GetBattleLineByType(m_groupType);
        if (null == m_battleLine)
        {
            return;
        }

        // Each saved lineup entry becomes a confirmed site, so the first UpdateEditList keeps the
        // sites the cards already had.
        foreach (Card2pb.Lineup x in m_battleLine)
        {
            Card2pb.CardSiteArray csa = new Card2pb.CardSiteArray();
            csa.position = x.position;
            csa.site = x.site;
            csa.user_card_id = x.id;
            lastSites.Add(csa);
        }
    }

    /// <summary>
    /// m_line must already be filled by UpdateEditList or SetToDefaultLine, because CreatAssets
    /// builds the icons from it.
    /// </summary>
    public void Show(GameObject triggeredobject = null)
    {
        m_triggeredobject = triggeredobject;
        m_changed = false;
        m_isShow = true;
        m_uiroot.SetActive(true);
        CreatAssets();
        if (isInGuide)
        {
            Setup1();
        }

        if (GuideManager.Share.InitData(m_ui.btn_upgrade.transform, GuideType.Guide_Team_ClickUpgrade))
        {
            return;
        }
    }

    /// <summary>
    /// Destroying the icons loses any drags that Yes did not confirm; m_line keeps its last
    /// confirmed sites.
    /// </summary>
    public void Hide()
    {
        m_isShow = false;
        DestroyAssets();
        m_uiroot.SetActive(false);
        m_ui.fx_hand1.SetActive(false);
        if(m_triggeredobject!=null)
        {
            m_triggeredobject.SetActive(true);
            m_triggeredobject=null;
        }
    }
    public void StartSetFormationGuide()
    {
        isInGuide = true;
        m_ui.fx_hand1.SetActive(true);
    }
    public void EndSetFormationGuide()
    {
        isInGuide = false;
        m_ui.fx_hand1.SetActive(false);
    }

    /// <summary>
    /// Ignored while the guide runs, as are Yes and the upgrade button.
    /// </summary>
    public void OnButtonClose(GameObject go)
    {
        if (isInGuide)
        {
            return;
        }
        Hide();
    }

    public void OnButtonYes(GameObject go)
    {
        if (isInGuide)
        {
            return;
        }
        if (m_changed)
        {
			//store the site setting
			foreach(PVPFormationIcon cardicon in m_cardbuttons)
			{
				// Each icon's copy is matched to its m_line entry by card id, and only the site is
				// written back.
				Card2pb.CardSiteArray csa=m_line.Find(x=>(x.user_card_id==cardicon.usercard.id));
				if(csa==null)
				{
					Debug.LogError("can not find card id in formation line list, id is "+cardicon.usercard.id);
					continue;
				}
				csa.site=cardicon.lineup.site;
			}
			
			
			// From here lastSites holds the same entry objects as m_line, not copies.
			lastSites.Clear();
			foreach(Card2pb.CardSiteArray it in m_line)
				lastSites.Add(it);
			// Only group types above none and up to group_pvponline (18) are sent; the screen hides only
			// once the server replies, if the upgrade button has not hidden it already.
			if(m_bSendToServer && m_groupType>GroupType.group_none && m_groupType<=GroupType.group_pvponline)
			{
				Card2pb.CardFormationSiteRequest req=new Card2pb.CardFormationSiteRequest();
				req.type=(int)m_groupType;
				foreach(Card2pb.CardSiteArray it in m_line)
					req.card_site_array.Add(it);
				WWWRequestHelper.SendRequest2<Card2pb.CardFormationSiteRequest, Card2pb.PublicResponse>(WWWURL.formationSite, req, response =>
				{
					if(m_isShow)
						Hide();
				});
			}
			else
			{
				Hide();
			}
        }
        else
        {
            Hide();
        }
		// These steps run on every Yes that the guide does not block, changed or not, and before
		// any server reply arrives; the bonuses follow the sites now in m_line.
		if(null != StateBattlePrepare.share){
			StateBattlePrepare.share.Guide();
		}
        AddCardProp();
        StateFormat.Share.UpdateFightPoint();
    }

    /// <summary>
    /// For the real-time 3v3 types, the card comes from the PvP card list and a new UserCardData is
    /// filled from it; otherwise the shared card list entry itself is returned. Returns null when
    /// the id is not found.
    /// </summary>
    UserCardData _GetUserCardData(int id)
    {
        if (m_battleType == BattleType.RealTime3v3 || m_battleType == BattleType.RealTime3v3_Strength)
        {
            Card2pb.UserCard pvpUc=GameRuntimeData.userinfo.pvp_user_card.Find(x=>x.id==id);
            if(pvpUc==null)
                return null;
            
            UserCardData tmp=new UserCardData();
            tmp.CopyFrom(pvpUc);
            return tmp;
        }
        UserCardData ucd= GameRuntimeData.cardlist.Find(x=>(x.id==id));
        return ucd;
    }

    /// <summary>
    /// Gives each entry with site 0 the lowest free site. Example: sites 3, 0, 5, 0 leave 1, 2, 4,
    /// 6, 7, 8 and 9 free, so the two zeros become 1 and 2. Servants take part here, duplicate
    /// sites are left as they are, and there must be no more zero entries than free sites.
    /// </summary>
    void CalDefaultSite()
    {
        List<Card2pb.CardSiteArray> needToDefaulted=new List<Card2pb.CardSiteArray>();
        List<int> useArray=new List<int>();
        List<int> numbers=new List<int>(){1,2,3,4,5,6,7,8,9};
        foreach(Card2pb.CardSiteArray x in m_line)
        {
            if(x.site==0)
                needToDefaulted.Add(x);
            else
                useArray.Add(x.site);
        }
        foreach(int x in useArray)
        {
            numbers.Remove(x);
        }
        foreach(Card2pb.CardSiteArray x in needToDefaulted)
        {
            x.site=numbers[0];
            numbers.RemoveAt(0);
        }

    }
    

    /// <summary>
    /// Clones the prefab for each non-servant card that resolves to a user card and has a frame for
    /// its site; site 0 finds no frame and is logged.
    /// </summary>
    void CreatAssets()
    {
        if (m_cardbuttons == null)
        {
            m_cardbuttons = new List<PVPFormationIcon>();
        }
        else
        {
            m_cardbuttons.Clear();
        }

        for(int i=0;i<m_line.Count;i++)
        {
            Card2pb.CardSiteArray lineup=m_line[i];
            if(lineup==null)
                continue;
            UserCardData ucd = _GetUserCardData(lineup.user_card_id);
            if (ucd != null)
            {
                if (GameRuntimeData.IsServant(lineup.position))
                {
                    continue;
                }

                Transform slot = m_slots.Find(x => (x.name.CompareTo("frame_" + lineup.site) == 0));
                if (slot == null)
                {
                    Debug.LogError("can not find slot frame_" + lineup.site);
                    continue;
                }
                GameObject cardIconGo = GameObject.Instantiate(m_cardiconPrefab);
                cardIconGo.transform.parent = m_cardiconPrefab.transform.parent;
                Vector3 pos = slot.transform.localPosition;
                // One unit nearer than the frame in z, the same offset Swap uses when a card is
                // dropped on a frame.
                pos.z -= 1f;
                cardIconGo.transform.localPosition = pos;
                cardIconGo.transform.localRotation = slot.transform.localRotation;
                cardIconGo.transform.localScale = m_cardiconPrefab.transform.localScale;
                // Update recognises icons by the card prefix of this name.
                cardIconGo.name = "card_" + lineup.site;
                cardIconGo.SetActive(true);

                // The icon edits a copy of its entry, so Yes writes the moved sites back to m_line
                // and Close drops them.
                PVPFormationIcon pvpicon = PVPFormationIcon.Create(cardIconGo, ucd, new Card2pb.CardSiteArray { position = lineup.position, site = lineup.site, user_card_id = lineup.user_card_id }, null);
                m_cardbuttons.Add(pvpicon);
            }
            else
            {
                Debug.LogError("can not find usercard id " + lineup.user_card_id);
            }
        }
        // The labels are indexed by site minus one, and ShowProp depends on this order.
        m_props=new List<GameObject>();
        m_props.Add(m_ui.label_position1.gameObject);
        m_props.Add(m_ui.label_position2.gameObject);
        m_props.Add(m_ui.label_position3.gameObject);
        m_props.Add(m_ui.label_position4.gameObject);
        m_props.Add(m_ui.label_position5.gameObject);
        m_props.Add(m_ui.label_position6.gameObject);
        m_props.Add(m_ui.label_position7.gameObject);
        m_props.Add(m_ui.label_position8.gameObject);
        m_props.Add(m_ui.label_position9.gameObject);

        // Each label shows its site's bonus at the player's formation level; if no table row
        // matches, the labels keep their text.
        int teamLevel = GameRuntimeData.GameUserInfo.userInfo.formation_level;
        m_ui.label_level.text = string.Format(MLString.TeamLevel, teamLevel);
        Card2pb.Formation formation = GameInfoDatabase.info.formation.Find(s => s.level == teamLevel);
        if(formation!=null)
        {
            m_ui.label_position1.text=GetTeamProp(formation.site_1_type,formation.site_1_value);
            m_ui.label_position2.text=GetTeamProp(formation.site_2_type,formation.site_2_value);
            m_ui.label_position3.text=GetTeamProp(formation.site_3_type,formation.site_3_value);
            m_ui.label_position4.text=GetTeamProp(formation.site_4_type,formation.site_4_value);
            m_ui.label_position5.text=GetTeamProp(formation.site_5_type,formation.site_5_value);
            m_ui.label_position6.text=GetTeamProp(formation.site_6_type,formation.site_6_value);
            m_ui.label_position7.text=GetTeamProp(formation.site_7_type,formation.site_7_value);
            m_ui.label_position8.text=GetTeamProp(formation.site_8_type,formation.site_8_value);
            m_ui.label_position9.text=GetTeamProp(formation.site_9_type,formation.site_9_value);
            
        }


        // The upgrade button first confirms the edit as Yes does, then opens the upgrade screen
        // beside this one and takes this screen down by hand.
        GenericHelper.NGUIOnClickSound(m_ui.btn_upgrade.gameObject, go =>
        {
            if (isInGuide)
            {
                return;
            }
            OnButtonYes(null);
            forUpgrade=PVPFormationUpgrade.Create(m_uiroot.transform.parent.gameObject);
            forUpgrade.Show();
            // Clearing m_isShow stops Update and keeps a pending server reply from calling Hide,
            // which would pass forUpgrade to Destroy.
            m_isShow = false;
            if (m_cardbuttons != null)
            {
                foreach (PVPFormationIcon cardButton in m_cardbuttons)
                {
                    GameObject.Destroy(cardButton.gameObject);
                }
                m_cardbuttons.Clear();
            }

            m_uiroot.SetActive(false);
            m_ui.fx_hand1.SetActive(false);
            if(m_triggeredobject!=null)
            {
                m_triggeredobject.SetActive(true);
                m_triggeredobject=null;
            }
                
           
        }, string.Empty);
    }
    
    /// <summary>
    /// Formats a bonus as the property description and its value through GameConfig.Plus.
    /// </summary>
    string GetTeamProp(string type,int value)
    {
        return string.Format(GameConfig.Plus, EquipData.GetPropertyDesc(type),value);
    }
    void DestroyAssets()
    {
        if (m_cardbuttons != null)
        {
           
            foreach (PVPFormationIcon cardButton in m_cardbuttons)
            {
               
                GameObject.Destroy(cardButton.gameObject);
            }
            m_cardbuttons.Clear();
        }

        if(forUpgrade!=null)
        {
            GameObject.Destroy(forUpgrade);

        }

    
    }

    void SetSlotCollider(bool onoff)
    {
        foreach (Transform tmp in m_slots)
        {
            tmp.GetComponent<Collider>().enabled = onoff;
        }
    }

    /// <summary>
    /// count sets the phase of the label blink, and showPropTime counts down to the next ShowProp.
    /// </summary>
    int count=0;
    float showPropTime=0.0f;
	
    /// <summary>
    /// Turns all nine labels on, then hides or shows the labels under occupied sites according to
    /// the parity of count, so those labels blink while empty sites keep theirs. Example: count 0
    /// hides the labels under cards and count 1 shows them again. The site comes from each icon's
    /// copy, so a moved card takes its hidden label along; a site outside 1 to 9 throws.
    /// </summary>
    void ShowProp()
    {
        foreach(GameObject tmp in m_props)
        {
            tmp.SetActive(true);
        }
        foreach (PVPFormationIcon cardicon in m_cardbuttons)
        {
            Card2pb.CardSiteArray lineup=m_line.Find(x => (x.user_card_id == cardicon.usercard.id));
            if(lineup==null)
                continue;

            if (count % 2 == 0)
            {
                m_props[cardicon.lineup.site-1].SetActive(false);
            }
            else
            {
                m_props[cardicon.lineup.site-1].SetActive(true);
            }
            
        }
        count++;
    }

    void Update()
    {
        

        if (!m_isShow)
        {
            return;
        }

        // ShowProp runs on the first shown frame if the timer is already spent, then every two
        // seconds.
        showPropTime -= Time.deltaTime;
        if (showPropTime <= 0.0f)
        {
            showPropTime = 2.0f;
            ShowProp();
        }

        bool down = false;
        bool move = false;
        bool up = false;
        Vector3 pos=new Vector3();
        // Only the first touch is read and mouse input is not handled. down is set for any touch,
        // so the check below returns only when there is no touch.
        if(Input.touchCount > 0)
        {
            down = true;
            if(Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase!= TouchPhase.Canceled)
            {
                up=true;
            }
            else if(Input.touches[0].phase == TouchPhase.Began)
            {
                move=true;
            }
            pos=Input.touches[0].position;
        }
       
        if (!down && !move && !up)
        {
            return;
        }

        // The held icon's collider is off during the raycast, so the hit is whatever lies under
        // it.
        if (m_selectCardIcon != null)
        {
            m_selectCardIcon.SetCollider(false);
        }
        bool flag = UICamera.Raycast(pos);
        if (m_selectCardIcon != null)
        {
            m_selectCardIcon.SetCollider(true);
        }
        if (!flag)
        {
            return;
        }

        GameObject ojb = UICamera.hoveredObject;
        // With nothing held, a touch on a card picks it up and raises it; touches elsewhere do
        // nothing.
        if (null == m_selectCardIcon)
        {
            if (ojb.transform.name.StartsWith("card"))
            {
                m_selectCardIcon = ojb.transform.GetComponent<PVPFormationIcon>();
                m_selectCardIcon.SetFront();
            }
        }
        else
        {
            // Dropped on a card, the two cards trade places and sites; on a frame, the card moves
            // onto that site; anywhere else it goes back to where it was picked up.
            if (up)
            {
                if (ojb.transform.name.StartsWith("card"))
                {
                    PVPFormationIcon pvpcardicon = ojb.transform.GetComponent<PVPFormationIcon>();
                    m_selectCardIcon.Swap(pvpcardicon, Vector3.zero);
                    // Example: a card at site 2 dropped on one at site 5 ends at 5 and the other
                    // at 2, while Swap exchanged their positions using the saved original.
                    int site = pvpcardicon.lineup.site;
                    pvpcardicon.lineup.site = m_selectCardIcon.lineup.site;
                    m_selectCardIcon.lineup.site = site;
                    m_changed = true;
                }
                else if (ojb.transform.name.StartsWith("frame_"))
                {
                    // The site is the text after the underscore, so frame_7 gives 7.
                    int i = ojb.transform.name.IndexOf('_');
                    string id = ojb.transform.name.Substring(i + 1);
                    int pos_site = int.Parse(id);
                    m_selectCardIcon.Swap(null, ojb.transform.localPosition);
                    m_selectCardIcon.lineup.site = pos_site;
                    m_changed = true;
                }
                else
                {
                    // SetBack restores the position saved when the card was picked up.
                    m_selectCardIcon.SetBack();
                }
                
                // A release ends the drag whatever it hit; a release that misses every collider
                // returns earlier and keeps the card held.
                m_selectCardIcon = null;
            }
           
        }
    }
    /// <summary>
    /// Sets each card's TeamDatum to its slot bonus for the current formation level. Servants are
    /// skipped, and a site outside 1 to 9 throws on the lookup.
    /// </summary>
    void AddCardProp()
    {
        int teamLevel = GameRuntimeData.GameUserInfo.userInfo.formation_level;
        Card2pb.Formation formation = GameInfoDatabase.info.formation.Find(s => s.level == teamLevel);
        if (formation == null)
        {
            return;
        }
        // Keys 1 to 9 are the sites, so a line entry's site picks its bonus directly.
        Dictionary<int, TeamProp> propDics = new Dictionary<int, TeamProp>();

        propDics.Add(1, new TeamProp(formation.site_1_type, formation.site_1_value));
        propDics.Add(2, new TeamProp(formation.site_2_type, formation.site_2_value));
        propDics.Add(3, new TeamProp(formation.site_3_type, formation.site_3_value));
        propDics.Add(4, new TeamProp(formation.site_4_type, formation.site_4_value));
        propDics.Add(5, new TeamProp(formation.site_5_type, formation.site_5_value));
        propDics.Add(6, new TeamProp(formation.site_6_type, formation.site_6_value));
        propDics.Add(7, new TeamProp(formation.site_7_type, formation.site_7_value));
        propDics.Add(8, new TeamProp(formation.site_8_type, formation.site_8_value));
        propDics.Add(9, new TeamProp(formation.site_9_type, formation.site_9_value));
       
        if (formation != null)
        {
            for (int i = 0; i < m_line.Count; i++)
            {
                if (GameRuntimeData.IsServant(m_line[i].position))
                {
                    continue;
                }

                // The first user card with a matching id gets the bonus; an entry with no match is
                // skipped.
                foreach (UserCardData ucd in GameRuntimeData.GameUserInfo.userCard.Values)
                {
                    if (ucd.id == m_line[i].user_card_id)
                    {
                        ucd.UpdateTeamData(propDics[m_line[i].site]);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds m_line for the cards in mainLine. A card already in lastSites keeps that entry and
    /// its site; a newcomer takes the site of a card that left, otherwise its battle line site if
    /// that site is free and the position matches, otherwise 0, which the default pass fills.
    /// Example: lastSites A at 1, B at 4 and C at 7 with mainLine A, D, C give D site 4.
    /// </summary>
    public void UpdateEditList(List<UserCardData> mainLine)
    {
        if (mainLine == null)
            return;
        
        //get the newest battle line, because we maybe changed it.
        m_battleLine= StateFormat.GetBattleLineByType(m_groupType);
        // With no mainLine or no battle line, m_line is left as it was.
        if(null == m_battleLine)
            return;
        foreach (Card2pb.CardSiteArray it in m_line)
        {
            m_container.Add(it);
        }

        m_line.Clear();
        replacedSites.Clear();

        // This list is built before m_line is filled, in lastSites order, which is the order in
        // which newcomers receive the freed sites.
        foreach(Card2pb.CardSiteArray it in lastSites)
        {
            if(mainLine.Find(s=>s!=null && s.id==it.user_card_id)==null)
                replacedSites.Add(it);
        }

        foreach(UserCardData ucd in mainLine)
        {
            if (null == ucd)
            {
                continue;
            }
           
            // A kept card reuses the lastSites entry object itself, including its stored position.
            Card2pb.CardSiteArray csa = lastSites.Find(s => s.user_card_id == ucd.id);
            //new coming
            if (csa == null)
            {
                csa= new Card2pb.CardSiteArray();
                csa.user_card_id=ucd.id;
                csa.position=ucd.position;
                if(replacedSites.Count>0)//old replace new
                {
                    csa.site=replacedSites[0].site;
                    replacedSites.RemoveAt(0);
                }
                else//not find a old one 
                {
                    //find it in pre set 
                    Card2pb.Lineup temp=m_battleLine.Find(x=>x.id==csa.user_card_id);
                    if(temp!=null)
                    {
                        // The site is taken if a card already added or one of lastSites holds
                        // it: with no replaced site left, every site of lastSites belongs to a
                        // kept card (before or after this one) or to a newcomer already added.
                        if(m_line.Find(s=>(s!=null &&s.site==temp.site))!=null || lastSites.Find(s=>s.site==temp.site)!=null)
                        {
                            csa.site=0;
                        }
                        else if(temp.position==csa.position)
                        {
                            csa.site=temp.site;
                        }
                        else
                        {
                            csa.site=0;
                        }
                    }
                    else
                    {
                        csa.site=0;
                    }
                }
               
            }
            m_line.Add(csa);
        }

        // The default pass runs when any non-servant is unset or two share a site, but it
        // reassigns only the zero sites.
        if (CheckNeedToDefault())
        {
            CalDefaultSite();
        }
        AddCardProp();
    }
    /// <summary>
    /// Replaces m_line with fresh entries copied from the saved battle line, sites included, with
    /// no default pass and no bonuses; lastSites is left unchanged.
    /// </summary>
    public void SetToDefaultLine()
    {
        m_battleLine= StateFormat.GetBattleLineByType(m_groupType);
        
        if(null == m_battleLine)
            return;
        foreach (Card2pb.CardSiteArray it in m_line)
        {
            m_container.Add(it);
        }
        m_line.Clear();
        foreach(Card2pb.Lineup x in m_battleLine)
        {
                Card2pb.CardSiteArray csa= new Card2pb.CardSiteArray();
                csa.position=x.position;
                csa.site=x.site;
                csa.user_card_id=x.id;
                m_line.Add(csa);
        }
    }

    /// <summary>
    /// Returns true when a non-servant entry has site 0 or two non-servants share a site, and false
    /// for an empty line. A single entry is checked for site 0 only. Example: sites 2, 5, 2 return
    /// true at the pair of the first and third entries.
    /// </summary>
    bool CheckNeedToDefault()
    {
        if(m_line.Count==1)
        {
            if (m_line[0] == null)
            {
                return false;
            }
            return 0 == m_line[0].site;
        }
        // The outer loop stops one short because the inner loop covers the last index.
        for (int i = 0; i < m_line.Count-1; i++)
        {
            if (GameRuntimeData.IsServant(m_line[i].position))
            {
                continue;
            }
            if (m_line[i].site == 0)
            {
                return true;
            }

            for (int j = i + 1; j < m_line.Count; j++)
            {
                if (GameRuntimeData.IsServant(m_line[j].position))
                {
                    continue;
                }
                if (m_line[j].site == 0)
                {
                    return true;
                }
                if (m_line[i].site == m_line[j].site)
                {
                    return true;
                }
            }
            
        }
        return false;
    }
   
    public void Setup1()
    {
			if(m_cardbuttons.Count<2)
				return ;
			PVPFormationIcon icon=m_cardbuttons[1];
			if(null==icon)
				return;
			Transform slot = m_ui.gameObject.transform.Find("pgo_main/frame_7");
			
			if(null==slot)
				return;
    }
    /// <summary>
    /// Reports whether the second icon built, in m_line order with servants and unknown cards
    /// skipped, now sits on site 2; returns false with fewer than two icons.
    /// </summary>
    public bool Setup2()
    {
			if(m_cardbuttons.Count<2)
				return false;
			PVPFormationIcon icon=m_cardbuttons[1];
			if(null==icon)
				return false;
            return icon.lineup.site == 2;
    }
}
