/*
 * Drives a collection screen built on NGUI with three tabs for heroes, equipment and goods. InitUI
 * reads the card, equipment and goods tables from GameInfoDatabase and the player's owned records
 * from GameRuntimeData, wires the buttons and builds the first hero grid. The hero grid is rebuilt
 * by destroying its items and cloning a template item once per card, filtered by the static Race
 * code. Equipment and goods are filtered into mequiplist or mGoodsEquipList, split into rows of
 * three and fed to one shared wrap list whose callback is swapped per tab. Under an arena parent
 * the owned list comes from the PVP cards and the view switches to free heroes shortly after
 * entering.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

using DG.Tweening;

public class StateConstellationField : SceneState
{
    protected BattleType mbattletype;
    /// <summary>
    /// One entry per cloned hero item, so ClearHeroItems can destroy them before the grid is
    /// rebuilt.
    /// </summary>
    protected List<ConstellationHeroItem> heroItems = new List<ConstellationHeroItem>();
    List<Card> cardList;
    /// <summary>
    /// Assigned only inside IsCollectCard and IsCollectCardFree, which point it at
    /// source_userCardList; the free-hero branch of ChangeHeroRace reads it, so it needs one of
    /// those calls to have run first.
    /// </summary>
    List<UserCardData> userCardList;
    private int AllHeroNumber = 18;
    public static int Race = 0;                 //0：全部 1：魔王 2：森林 3：蛮荒 4：地狱 5：自由
    List<global::Card2pb.Equip> mallequiplist;
    List<global::Card2pb.EquipGoods> mAllGoodsEquipList;
    List<global::Card2pb.EquipGoods> GoodsNumberList = new List<EquipGoods>();
    /// <summary>
    /// Owned cards that every count and collected check reads: GameRuntimeData.cardlist normally,
    /// or copies of the PVP cards when the parent is StateArena.
    /// </summary>
    List<UserCardData> source_userCardList = null;
    List<GameObject> equipobjlist = new List<GameObject>();
    List<ConstellationEquipItem> eitemlist = new List<ConstellationEquipItem>();
    /// <summary>
    /// Equipment split into rows of up to three; each inner list feeds one row of the wrap list.
    /// </summary>
    List<List<Card2pb.Equip>> mconstellationequipTribleItem = new List<List<Card2pb.Equip>>();
    /// <summary>
    /// Goods split the same way into rows of up to three for the goods tab.
    /// </summary>
    List<List<global::Card2pb.EquipGoods>> mConstellationGoodsTribleTtem = new List<List<global::Card2pb.EquipGoods>>();

    /// <summary>
    /// Countdown in seconds; while above zero OnUpdate lowers it, and OnFreeHero runs once when it
    /// crosses zero.
    /// </summary>
    float showfreeherofirst = 0;

    /// <summary>
    /// Cards shown in the current hero grid, rebuilt by CreateScrollList or ChangeHeroRace and
    /// exposed through curherolist.
    /// </summary>
    List<global::Card2pb.Card> mCurHeroList;
    Card2pb.Equip mequip;
    List<Card2pb.Equip> mequiplist;
    List<Card2pb.EquipGoods> mGoodsEquipList;

    public List<global::Card2pb.Card> curherolist
    {
        get{return mCurHeroList;}
    }

    /// <summary>
    /// With showfreeherofirst set to 0.1 by InitUI, the switch to the free-hero list runs on the
    /// first update after at least 0.1 seconds of frame time have passed, then never again until
    /// the timer is set once more.
    /// </summary>
    public override void OnUpdate()
    {
        if (showfreeherofirst > 0)
        {
            showfreeherofirst -= Time.deltaTime;
            if (showfreeherofirst <= 0)
            {
                OnFreeHero(null);
            }
        }
    }

    /// <summary>
    /// Needs CreateUI to have assigned ui first. The data lists are prepared before the click
    /// handlers are wired, and the hero grid is built last from source_userCardList.
    /// </summary>
    void InitUI()
    {
        source_userCardList = GameRuntimeData.cardlist;
        // Quality 1 equipment is left out. The sort puts higher quality first, then higher suit
        // within a quality; for example, quality 3 suit 2 comes before quality 3 suit 1, which
        // comes before any quality 2.
        mallequiplist = GameInfoDatabase.equip.equip.FindAll(x => x.quality != 1);
        mallequiplist.Sort((x, y) =>
        {
            if (y.quality == x.quality)
                return y.suit.CompareTo(x.suit);
            return y.quality.CompareTo(x.quality);
        });

        // In the arena, owned cards are rebuilt from the PVP card records with
        // UserCardData.CopyFrom, replacing GameRuntimeData.cardlist as the source for the whole
        // screen.
        if (stateParent is StateArena)
        {
            source_userCardList = new List<UserCardData>();
            foreach (Card2pb.UserCard ucd in GameRuntimeData.userinfo.pvp_user_card)
            {
                UserCardData temp = new UserCardData();
                temp.CopyFrom(ucd);
                source_userCardList.Add(temp);
            }
            StateManager.share.ngui_3d_camera.transform.localPosition = new Vector3(0, 2.03f, 0);
            ui.button_free.gameObject.SetActive(true);
        }
		
        mAllGoodsEquipList = GameInfoDatabase.info.equipGoods;
        // Orders goods by id, highest first, which is the order the goods tab shows for the
        // all-colors filter.
        mAllGoodsEquipList.Sort((x, y) => y.id - x.id);
        
        // Builds the equipment rows up front so the wrap list has data before the equipment tab is
        // first opened.
        InitConstellationEquipThreeItem(mallequiplist, mconstellationequipTribleItem);
        ui.pgo_ontab_equip.SetActive(false);
        ui.pgo_ontab_hero.SetActive(true);
		ui.pgo_scrollviewhero.SetActive(true);
		ui.pgo_scrollviewequip.SetActive(false);
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnCallbackClose);
        GenericHelper.NGUIOnClickSound(ui.button_free.gameObject,OnFreeHero);
        InitEuipPage();
		SetEquipItemList();
        GenericHelper.NGUIOnClickSound(ui.button_all.gameObject, OnAllHero);
        GenericHelper.NGUIOnClickSound(ui.button_kindom.gameObject, OnKindomHero);
        GenericHelper.NGUIOnClickSound(ui.button_forest.gameObject, OnForestHero);
        GenericHelper.NGUIOnClickSound(ui.button_hell.gameObject, OnHellHero);
        GenericHelper.NGUIOnClickSound(ui.button_wild.gameObject, OnWildHero);
		GenericHelper.NGUIOnClickSound(ui.btn_change_to_equip.gameObject, OnBtnChageToEquip);
		GenericHelper.NGUIOnClickSound(ui.btn_change_to_hero.gameObject, OnBtnChangeToHero);
        GenericHelper.NGUIOnClickSound(ui.btn_change_to_goods.gameObject, OnBtnChangeToGoods);

        // 装备图鉴
        GenericHelper.NGUIOnClickSound(ui.button_equip1.gameObject, go => GotoEquipBySite(1));
        GenericHelper.NGUIOnClickSound(ui.button_equip2.gameObject, go => GotoEquipBySite(2));
        GenericHelper.NGUIOnClickSound(ui.button_equip3.gameObject, go => GotoEquipBySite(3));
        GenericHelper.NGUIOnClickSound(ui.button_equip4.gameObject, go => GotoEquipBySite(4));
        GenericHelper.NGUIOnClickSound(ui.button_equip5.gameObject, go => GotoEquipBySite(5));
        GenericHelper.NGUIOnClickSound(ui.button_equip6.gameObject, go => GotoEquipBySite(6));
        GenericHelper.NGUIOnClickSound(ui.button_equip_all.gameObject, go => GotoEquipBySite());
		ui.pgo_scrollviewsinglesiteequip.gameObject.SetActive (false);
		ui.pgo_scrollviewequip.gameObject.SetActive (false);

        // 道具图鉴
        GenericHelper.NGUIOnClickSound(ui.button_goods1.gameObject, go => GotoGoodsByColor(6));
        GenericHelper.NGUIOnClickSound(ui.button_goods2.gameObject, go => GotoGoodsByColor(5));
        GenericHelper.NGUIOnClickSound(ui.button_goods3.gameObject, go => GotoGoodsByColor(4));
        GenericHelper.NGUIOnClickSound(ui.button_goods4.gameObject, go => GotoGoodsByColor(3));
        GenericHelper.NGUIOnClickSound(ui.button_goods5.gameObject, go => GotoGoodsByColor(2));
        GenericHelper.NGUIOnClickSound(ui.button_goods_all.gameObject, go => GotoGoodsByColor());

        // The collected count shown here is the number of owned card records; for example, 12
        // owned records give Text00566 followed by 12.
        var ingetherhero = source_userCardList.Count;
        var allherocount = GameInfoDatabase.info.card.Count;
        var oiginal = (100f * ingetherhero) / allherocount;
        ui.label_complement.text = MLString.Text00566 + ingetherhero;

        ui.label_title.text = MLString.TextZonglan;//"综合";
        ui.label_constellation_title.text = MLString.TextYingXiongTujian;          //"英雄图鉴";
		CreateScrollList();
		// Race is static, so a nonzero value left from an earlier visit makes CreateScrollList
		// build that filtered list instead of the full one.
		MoveTab (TAB_TYPE.all);

        if (stateParent is StateArena)
        {
            // Sets a 0.1 second delay so that OnUpdate switches to the free-hero view instead of
            // switching during entry.
            showfreeherofirst = 0.1f;
        }
    }

    void Init()
    {
        
    }

    /// <summary>
    /// The exit target depends on the parent state, checked in this order; the StateEquipNew flag
    /// is cleared before moving to the equipment screen so a later close falls through to the hero
    /// screen.
    /// </summary>
    void OnCallbackClose(GameObject go)
    {
        if (stateParent is StateMainMenu)
        {
            StateMainMenu.share.ToMainStage();
        }
        else if (stateParent is StateLevelSelectScene)
        {
            StateLevelSelectScene.share.ToHero();
        }
        else if (stateParent is StateArena)         //竞技场中的自由英雄
        {
            StateArena.share.ToArenaMatching();
        }
        else if (StateEquipNew.isStateEquip)
        {
            StateEquipNew.isStateEquip = false;
            StateMainMenu.share.ToEquipNew();
        }
        else
        {
            StateMainMenu.share.ToHero();
        }
    }

    /// <summary>
    /// Free heroes use race code 5. Race is set before ChangeHeroRace because that method reads the
    /// static value to set the toggles.
    /// </summary>
    void OnFreeHero(GameObject go)
    {
        Race = 5;
        ChangeHeroRace(5);
        MoveTab(TAB_TYPE.free);
    }
    
    /// <summary>
    /// Rebuilds the unfiltered grid. Race is set to 0 before CreateScrollList because that method
    /// takes the full-list branch only when Race is 0.
    /// </summary>
    void OnAllHero(GameObject go)
    {
        ui.label_title.text = MLString.TextZonglan;
        ui.label_complement.text = MLString.Text00566 + source_userCardList.Count;
        Race = 0; 
        if(heroItems.Count>0)
            ClearHeroItems();
        CreateScrollList();
        MoveTab(TAB_TYPE.all);
        ui.label_constellation_title.text = MLString.TextYingXiongTujian;          //"英雄图鉴";
    }
    
    void OnKindomHero(GameObject go)
    {
        Race = 1;
        ChangeHeroRace(1);
        MoveTab(TAB_TYPE.king);
        ui.label_constellation_title.text = MLString.TextYingXiongTujian;          //"英雄图鉴";
    }
    
    void OnForestHero(GameObject go)
    {
        Race = 2;
        ChangeHeroRace(2);
        MoveTab(TAB_TYPE.forest);
        ui.label_constellation_title.text = MLString.TextYingXiongTujian;          //"英雄图鉴";
    }

    void OnHellHero(GameObject go)
    {
        Race = 4;
        ChangeHeroRace(4);
        MoveTab(TAB_TYPE.hell);
        ui.label_constellation_title.text = MLString.TextYingXiongTujian;          //"英雄图鉴";
    }
    
    void OnWildHero(GameObject go)
    {
        Race = 3;
        ChangeHeroRace(3);
        MoveTab(TAB_TYPE.wild);
        ui.label_constellation_title.text = MLString.TextYingXiongTujian;          //"英雄图鉴";
    }
    
    /// <summary>
    /// The race argument filters the grid, while the toggles below read the static Race; callers
    /// set both to the same code first.
    /// </summary>
    public void ChangeHeroRace(int race )//1:魔王 2：森林 3：蛮荒 4：地狱 5:自由
    {
        // The toggles are set before ClearHeroItems runs, because ClearHeroItems resets Race to 0
        // and any later read would see 0.
        ui.button_kindom.GetComponent<UIToggle>().value = Race == 1;
        ui.button_wild.GetComponent<UIToggle>().value = Race == 3;
        ui.button_forest.GetComponent<UIToggle>().value = Race == 2;
        ui.button_hell.GetComponent<UIToggle>().value = Race == 4;
        ui.button_free.GetComponent<UIToggle>().value = Race == 5;
        ui.button_all.GetComponent<UIToggle>().value = false;
        
        if(heroItems!=null)
            ClearHeroItems();

		var positonlable = GenericHelper.FindChildWidgetByName<UILabel> (mUIRoot, "mltext_XingZuoBaoDian", true);
        var Table_Hero = GenericHelper.FindChildByName(mUIRoot, "Table_Hero", true);
        var hero_Item = GenericHelper.FindChildByName(Table_Hero, "hero_item", true);

        GameObject scroll = GenericHelper.FindChildByName(mUIRoot, "ScrollViewHero", true);
        if (scroll != null)
        {
            UIScrollView sv = scroll.GetComponent<UIScrollView>();
            // Scrolls the hero view back to its start so the new list is not shown at the old
            // offset.
            sv.SetDragAmount(0, 0, false);
        }

        string racestring = MLString.Text00568;// "全部英雄";

        racestring = UserCardData.GetRaceString(race);
        ui.label_title.text = racestring;

        // Race 5 swaps the collected-count label for a fixed free-hero text label.
        if (race == 5)
        {
            ui.label_title.text = MLString.freehero;
            ui.label_complement.gameObject.SetActive(false);
            ui.label_freecomplement.gameObject.SetActive(true);
            ui.label_freecomplement.text = MLString.conste_label_freecomplement;
        }
        else
        {
            ui.label_complement.gameObject.SetActive(true);
            ui.label_freecomplement.gameObject.SetActive(false);
        }

        if (mCurHeroList == null)
            mCurHeroList = new List<global::Card2pb.Card>();
        else
            mCurHeroList.Clear();
        
        var index = 0;
        foreach(var card in GameInfoDatabase.info.card)
        {
            
            // For free heroes, a database card is added once for each owned record with that
            // card_id and an id below 100; for other races it is added once if its race matches.
            if (race == 5) {
                foreach (UserCardData ucd in userCardList) {
                    if (ucd.card_id == card.id && ucd.id < 100) {
                        mCurHeroList.Add(card);
                        index += 1;
                    }
                }
            }
            else if (card.race == race)
            {
                mCurHeroList.Add(card);
                index += 1;
            }
        }
        SortCardList(mCurHeroList);
        for(var i =0;i<mCurHeroList.Count;i++)
        {
            
            // Free heroes use SetFreeHeroItemList, which can also mark arena free collection on
            // the item.
            if (race == 5)
                SetFreeHeroItemList(Table_Hero, hero_Item, i, mCurHeroList, OnHeroSelect, race);
            else
                SetHeroItemList(Table_Hero, hero_Item, i, mCurHeroList, OnHeroSelect, race);
        }
        // The template item stays in the table as a clone source and is hidden after cloning; the
        // table is asked to lay out its children again.
        hero_Item.SetActive(false);
        if(Table_Hero!=null)
            Table_Hero.GetComponent<UITable>().repositionNow=true;
        int gettotal = 0;
        // Free heroes count owned records with id below 100; other races count owned records of
        // that race with id 100 or above. For example, with race 2 a record with id 150 counts and
        // one with id 40 does not.
        foreach(var card in source_userCardList)
        {
            if (race == 5)
            {
                if (card.id < 100)
                    gettotal += 1;
                continue;
            }
            
            if(card.Card.race == race && card.id >= 100)
                gettotal += 1;
        }
        ui.label_complement.text = MLString.Text00566 + gettotal;
    }
    /// <summary>
    /// Sort order: growth rank highest first, then grade highest first, then race by CompareRace
    /// rank, then id ascending. For example, an SSR card sorts before an SR card whatever its
    /// grade.
    /// </summary>
    void SortCardList(List<global::Card2pb.Card> herolist)
    {
        herolist.Sort((x, y) =>
        {
            if(x.growth == y.growth)
            {
                if(x.grade == y.grade)
                {
                    if (x.race == y.race)
                        return x.id.CompareTo(y.id);
                    return CompareRace(x, y);
                }
                else
                    return y.grade.CompareTo(x.grade);
            }
            else
                return CompareGrouth(y, x);//先品质排序
        });
    }

    /// <summary>
    /// Race 0 builds the full card list into the grid. Any other value delegates to ChangeHeroRace
    /// and then resets Race to 0.
    /// </summary>
    void CreateScrollList()
    {
        if (Race == 0)
        {
            var Table_Hero = GenericHelper.FindChildByName(mUIRoot, "Table_Hero", false);
            var hero_Item = GenericHelper.FindChildByName(Table_Hero, "hero_item", true);
			var ScrollViewHero = GenericHelper.FindChildByName(mUIRoot, "pgo_ScrollViewHero", false);
			UIScrollView sv = ScrollViewHero.GetComponent<UIScrollView>();
			sv.SetDragAmount(0, 0, false);
            if (mCurHeroList == null)
                mCurHeroList = new List<global::Card2pb.Card>();
            else
                mCurHeroList.Clear();
            
            // Copies every database card into mCurHeroList so that sorting does not reorder the
            // database list.
            for(var i = 0;i< GameInfoDatabase.info.card.Count;i++)
            {
                mCurHeroList.Add(GameInfoDatabase.info.card[i]);
            }
            SortCardList(mCurHeroList);
            for(var i = 0;i<mCurHeroList.Count;i++)
            {
                // No race argument is passed, so IsCollectCard uses 0 and marks a card collected
                // whenever any owned record shares its card id.
                SetHeroItemList(Table_Hero,hero_Item, i,mCurHeroList, OnHeroSelect);
            }
            hero_Item.SetActive(false);
            Table_Hero.GetComponent<UITable>().repositionNow = true;
            
            ui.button_kindom.GetComponent<UIToggle>().value = Race == 1;
            ui.button_wild.GetComponent<UIToggle>().value = Race == 3;
            ui.button_forest.GetComponent<UIToggle>().value = Race == 2;
            ui.button_hell.GetComponent<UIToggle>().value = Race == 4;
            ui.button_all.GetComponent<UIToggle>().value = true;
            
        }
        else
        {
            ChangeHeroRace(Race);
            Race = 0;
        }
    }
	
	/// <summary>
	/// Maps growth strings to rising values, UR highest at 102 down to C at 97. Any other string,
	/// including null, gets 0 and sorts after all listed values.
	/// </summary>
	int GetGrouthVal(string growth)
	{
		int val = 0;
		switch (growth) 
		{
		case("UR"):
			val=102;
			break;
		case("SSR"):
			val = 101;
			break;
		case("SR"):
			val = 100;
			break;
		case("R"):
			val = 99;
			break;
		case("N"):
			val = 98;
			break;
		case("C"):
			val =97 ;
			break;
		}
		return val;
	}

    /// <summary>
    /// Compares by GetGrouthVal. SortCardList passes the cards in reverse order, which makes the
    /// order descending.
    /// </summary>
    private int CompareGrouth(global::Card2pb.Card x, global::Card2pb.Card y)
    {
        var xval = GetGrouthVal(x.growth);
        var yval = GetGrouthVal(y.growth);
        return xval.CompareTo(yval);
    }

    /// <summary>
    /// Ranks races through the table, so race 4 gets 3 and race 3 gets 4: the order is 1, 2, 4, 3.
    /// A race value outside 0 to 4 throws IndexOutOfRangeException.
    /// </summary>
    private int CompareRace(global::Card2pb.Card x, global::Card2pb.Card y)
    {
        int[] values = {0, 1, 2, 4, 3 };
        return values[x.race].CompareTo(values[y.race]);
    }

    /// <summary>
    /// Clones the template under the table, sets a 128 by 128 collider for clicks, initialises the
    /// item with its collected flag and a free flag of false, and registers the click handler.
    /// </summary>
    void SetHeroItemList(GameObject herotable,GameObject heroitem,int i,List<global::Card2pb.Card> list,UIEventListener.VoidDelegate OnSelect ,int race = 0)
    {
        GameObject hero_Item = NGUITools.AddChild(herotable, heroitem);
        hero_Item.SetActive(true);     
        hero_Item.GetComponent<BoxCollider>().size = new Vector3(128, 128, 0);
        
        ConstellationHeroItem item = ConstellationHeroItem.Get(hero_Item);
        var iscollect = IsCollectCard(list[i].id, race);
		bool isFreeCollect = false;
		item.Init(list[i], iscollect, isFreeCollect);
        heroItems.Add(item);
        GenericHelper.NGUIOnClickSound(hero_Item, OnSelect);
    }

    /// <summary>
    /// Site 0 means all equipment. The count label is set first from the pokedex; then mequiplist
    /// is refiltered and the rows and wrap list are rebuilt, through the all or single-site path.
    /// </summary>
    void GotoEquipBySite(int site = 0)
    {
        ui.label_constellation_title.text = MLString.TextZhuangBeiTujian;  // "装备图鉴";
        ui.label_complement.text = MLString.Text00566 + CaculateComplete(site);

        if (site == 0)
        {
            ui.label_title.text = MLString.TextZonglan;
            InitEuipPage(site);
            SetEquipItemList();
        }
        else
        {
            InitEuipPage(site);
            SetSingleSiteEquipList();
            ui.label_title.text = GameConfig.GetGearType(site);
        }
    }

    /// <summary>
    /// Color 0 means all goods. The count label is filled from CaculateGoodsNum before the list is
    /// refiltered by color and the rows rebuilt.
    /// </summary>
    void GotoGoodsByColor(int color = 0)
    {
        ui.label_constellation_title.text = MLString.TextZhuangBeiTujian;  // "装备图鉴";
        ui.label_complement.text = MLString.Text00566 + CaculateGoodsNum(color);
        
        if (color == 0)
        {
            ui.label_title.text = MLString.TextZonglan;
            InitGoodsPage(color);
            SetGoodsItemList();
        }
        else
        {
            InitGoodsPage(color);
            SetSingleGoodList();
        }
    }

    /// <summary>
    /// Counts pokedex entries whose equipment still exists in the database. Site 0 counts all of
    /// them; any other site counts only matches, so three entries with site 2 give 3 for site 2 and
    /// 0 for site 1.
    /// </summary>
    int CaculateComplete(int site)
    {
        int count = 0;
        foreach(Card2pb.UserEquipPokedex item in GameRuntimeData.GameUserInfo.userEquipPokedex.Values)
        {
            var equip = GameInfoDatabase.FindEquip(item.equip_id);
            if (equip == null)
                continue;
            if (equip.site == site && site != 0)
                count += 1;
            else if (site == 0)
                count += 1;
        }
        return count;
    }
    /// <summary>
    /// First removes duplicate owned goods by id into GoodsNumberList, then counts by color. Color
    /// 0 counts every distinct good; two owned records of the same good count once.
    /// </summary>
    int CaculateGoodsNum(int color)
    {
        GoodsNumberList.Clear();
        int count = 0;
        foreach (Card2pb.UserEquipGoods item in GameRuntimeData.GameUserInfo.userEquipGoods.Values)
        {
            var goods = GameInfoDatabase.FindEquipGoods(item.equip_goods_id);
            if (null == goods)
            {
                continue;
            }
            if (!GoodsNumberList.Exists(s => s.id == item.equip_goods_id))
            {
                GoodsNumberList.Add(goods);
            }
        }

        foreach (Card2pb.EquipGoods goods in GoodsNumberList)
        {
            if (goods.color == color && color != 0)
                count += 1;
            else if (color == 0)
                count += 1;
        }
        return count;
    }

    /// <summary>
    /// Splits the filtered mequiplist into rows and points the wrap list at the equipment callback.
    /// </summary>
    void SetSingleSiteEquipList()
    {
        InitConstellationEquipSingleSiteThreeItem(mequiplist, mconstellationequipTribleItem);
        InitEquipListItem();
    }
    /// <summary>
    /// Splits the filtered mGoodsEquipList into rows and points the wrap list at the goods
    /// callback.
    /// </summary>
    void SetSingleGoodList()
    {
        InitConstellationEquipSingleSiteThreeItem(mGoodsEquipList, mConstellationGoodsTribleTtem);
        InitGoodsListItem();
    }
    /// <summary>
    /// Uses the full mallequiplist, not mequiplist, so the all-sites view ignores any earlier site
    /// filter.
    /// </summary>
    void SetEquipItemList()
    {
        InitConstellationEquipThreeItem(mallequiplist, mconstellationequipTribleItem);
        InitEquipListItem();
    }

    void SetGoodsItemList()
    {
        InitConstellationEquipThreeItem(mAllGoodsEquipList, mConstellationGoodsTribleTtem);
        InitGoodsListItem();
    }

    /// <summary>
    /// Hides each item whose equipment is not in the current filtered mequiplist.
    /// </summary>
    void EliteItem(List<ConstellationEquipItem> listeitem)
    {
        foreach(ConstellationEquipItem tei in listeitem)
        {
            if(!mequiplist.Contains(tei.Equip))
                tei.gameObject.SetActive(false); 
        }
    }

    void ClearEquipList()
    {
        if(mequiplist != null)
            mequiplist.Clear();
    }

    void ClearGoodsList()
    {
        if(mGoodsEquipList != null)
            mGoodsEquipList.Clear();
    }

    /// <summary>
    /// Opens the tip panel on the equipment sub-tip, then fills it with the given equipment.
    /// </summary>
    public void OnBtnClickEquip(global::Card2pb.Equip equip)
    {
        CreateEquipTipPrefab(true);
        UpdateEquipprefab(equip);
    }
    public void OnBtnClickGoods(global::Card2pb.EquipGoods goods)
    {
        CreateGoodsTipPrefab(true);
        UpdateGoodsPrefab(goods);
    }

    /// <summary>
    /// ui_tip is bound on first use. Later calls hide the panel before rebinding; isshow then sets
    /// its final visibility.
    /// </summary>
    public void CreateEquipTipPrefab(bool isshow )
    {
        if (ui_tip != null)
        {
            ui.pgo_ui_panel_tip.SetActive(false);
        }
        GameObject tipPrefab = ui.pgo_ui_panel_tip;
        ui_tip = tipPrefab.GetComponent<ui_panel_tip>();

        ui_tip.pgo_character_tip.SetActive(false);
        ui_tip.pgo_enemy_tip.SetActive(false);
        ui_tip.pgo_equipment_tip.SetActive(true);
        ui_tip.pgo_item_tip.SetActive(false);
        ui_tip.pgo_soul_tip.SetActive(false);
        ui_tip.pgo_goods_tip.SetActive(false);

        tipPrefab.SetActive(isshow);


    }

    /// <summary>
    /// A null equip leaves the tip unchanged. Otherwise a new EquipmentTip is built over the panel
    /// on every call.
    /// </summary>
    void UpdateEquipprefab(global::Card2pb.Equip equip)
    {
        if (equip != null)
        {
            ui_tip.pgo_equipment_tip.SetActive(true);
            //装备tip界面
            mEquipmentTip = new EquipmentTip(ui_tip);
            mEquipmentTip.UpdateUI(equip, null, true);
        }
    }

    /// <summary>
    /// Same flow as CreateEquipTipPrefab, with only the goods sub-tip shown.
    /// </summary>
    public void CreateGoodsTipPrefab(bool isShow)
    {
        if (ui_tip != null)
        {
            ui.pgo_ui_panel_tip.SetActive(false);
        }
        GameObject tipPrefab = ui.pgo_ui_panel_tip;
        ui_tip = tipPrefab.GetComponent<ui_panel_tip>();

        ui_tip.pgo_character_tip.SetActive(false);
        ui_tip.pgo_enemy_tip.SetActive(false);
        ui_tip.pgo_equipment_tip.SetActive(false);
        ui_tip.pgo_goods_tip.SetActive(true);
        ui_tip.pgo_item_tip.SetActive(false);
        ui_tip.pgo_soul_tip.SetActive(false);
        
        tipPrefab.SetActive(isShow);
    }
    void UpdateGoodsPrefab(global::Card2pb.EquipGoods equipGoods)
    {
        if(equipGoods != null)
        {
            ui_tip.pgo_goods_tip.SetActive(true);
            mGoodsTip = new GoodsTip(ui_tip);
            mGoodsTip.UpdateUI(equipGoods, null, true);
        }
    }

    CommonTip mTip;
    ui_panel_tip ui_tip;
    EquipmentTip mEquipmentTip;
    GoodsTip mGoodsTip;

    /// <summary>
    /// Unlike SetHeroItemList, this passes the race to IsCollectCard and, only under an arena
    /// parent, computes the free-collected flag from records with id below 100.
    /// </summary>
    void SetFreeHeroItemList(GameObject herotable, GameObject heroitem, int i, List<global::Card2pb.Card> list, UIEventListener.VoidDelegate OnSelect, int race = 0)
    {
        GameObject hero_Item = NGUITools.AddChild(herotable, heroitem);
        hero_Item.SetActive(true);
        hero_Item.GetComponent<BoxCollider>().size = new Vector3(128, 128, 0);

        ConstellationHeroItem item = ConstellationHeroItem.Get(hero_Item);
        var iscollect = IsCollectCard(list[i].id, race);
        bool isFreeCollect = false;
		if(stateParent is StateArena)
			isFreeCollect = IsCollectCardFree(list[i].id, race);
        item.Init(list[i], iscollect, isFreeCollect);
        heroItems.Add(item);
        GenericHelper.NGUIOnClickSound(hero_Item, OnSelect);
    }

    /// <summary>
    /// Stores the clicked card in GameRuntimeData before the transition, picks the page transition
    /// by parent state, then writes the static Race into the page.
    /// </summary>
    void OnHeroSelect(GameObject go)
    {
        ConstellationHeroItem c = ConstellationHeroItem.Get(go);
        UserCardData item = new UserCardData();
        GameRuntimeData.currentConstellationCard = c.Card;
        foreach (UserCardData card in source_userCardList)
        {
            if (card.card_id == c.Card.id)
            {
                item = card;
            }
        }
		if(stateParent is StateLevelSelectScene)
			StateLevelSelectScene.share.ToConstellationPage();
        else if (stateParent is StateArena)
            StateArena.share.ToConstellationPage();
        else
            StateMainMenu.share.ToConstellationPage();
        StateConstellationPage.share.race = Race;
    }

    /// <summary>
    /// Also points userCardList at source_userCardList. Race 0 accepts any owned record with the
    /// card id; other races also need the record's card race to match.
    /// </summary>
    bool IsCollectCard(int cardid, int race = 0)
    {
        var iscollet = false;
        
		userCardList = source_userCardList;
        foreach(UserCardData x in userCardList)
        {
            if(x.card_id == cardid)
            {
                
                if(race == 0)
                {
                    iscollet = true;
                }
                else
                {
                    if(x.Card.race == race)
                        iscollet = true;
                }
            }
            
        }
        return iscollet;
    }

    /// <summary>
    /// Only owned records with id below 100 count. Races 0 and 5 accept any race; for others,
    /// continue skips to the next record when the race differs.
    /// </summary>
    bool IsCollectCardFree(int cardid, int race = 0)
    {
        var iscollet = false;
        
        userCardList = source_userCardList;
        foreach(UserCardData x in userCardList)
        {
            if (x.card_id == cardid && x.id < 100)
            {
                
                switch (race)
                {
                    case 5:
                    case 0:     //free或者全部, 都直接成功
                        iscollet = true;
                        break;
                    default:
                        if(x.Card.race != race)
                            continue;
                        iscollet = true;
                        break;
                }
            }
        }
        return iscollet;
    }

    /// <summary>
    /// The implicit bool check on a Unity object skips items already destroyed. Slots are nulled,
    /// the list is cleared and Race is reset to 0.
    /// </summary>
    void ClearHeroItems()
    {
        for (int i = 0; i < heroItems.Count; i++ )
        {
            ConstellationHeroItem item = heroItems[i];
            if (item) 
                item.DestroyMe();
            heroItems[i] = null;
        }
        heroItems.Clear();
        Race = 0;
    }
    
    void MoveTab(TAB_TYPE tt )
    {
    }
    
    /// <summary>
    /// Moves the tab horizontally to the x of pos while keeping its own y and z, through a
    /// zero-duration TweenPosition.
    /// </summary>
    void MoveSingleTab(GameObject tab, GameObject pos)
    {
        
        var originePos = tab.transform.localPosition;
        var dest = new Vector3(pos.transform.localPosition.x, originePos.y, originePos.z);
        TweenPosition.Begin(tab, 0F, dest);
        
    }
	
	/// <summary>
	/// Resets the hero-tab toggles, then rebuilds the grid: free heroes under an arena parent,
	/// otherwise all heroes. The free-count label is turned on again after OnFreeHero.
	/// </summary>
	public void OnBtnChangeToHero(GameObject go)
	{
		ui.btn_change_to_equip.GetComponent<UIToggle> ().value = false;
		ui.btn_change_to_hero.GetComponent<UIToggle> ().value = true;
        ui.btn_change_to_goods.GetComponent<UIToggle>().value = false;
		ui.pgo_ontab_equip.SetActive (false);
		ui.pgo_ontab_hero.SetActive (true);
        ui.pgo_ontab_goods.SetActive(false);
		ui.pgo_scrollviewhero.SetActive (true);
		ui.pgo_scrollviewequip.SetActive (false);
		ui.pgo_scrollviewsinglesiteequip.SetActive (false);
		ui.button_kindom.GetComponent<UIToggle> ().value = false;
		ui.button_wild.GetComponent<UIToggle> ().value = false;
		ui.button_hell.GetComponent<UIToggle> ().value = false;
		ui.button_forest.GetComponent<UIToggle> ().value = false;
        ui.button_free.GetComponent<UIToggle>().value = (stateParent is StateArena);
        ui.button_all.GetComponent<UIToggle>().value = !(stateParent is StateArena);
		ui.label_constellation_title.text = MLString.TextYingXiongTujian;   //"英雄图鉴";
        ui.label_complement.text = MLString.Text00566 + source_userCardList.Count;
		ui.label_title.text = MLString.TextZonglan;
		if (ui_tip != null)
			ui.pgo_ui_panel_tip.SetActive (false);
        if (stateParent is StateArena)
        {
            OnFreeHero(null);
            ui.label_freecomplement.gameObject.SetActive(true);
            return;
        }
		OnAllHero (null);
	}
	
	/// <summary>
	/// GotoEquipBySite with no site refills mequiplist with all equipment, so the first entry shown
	/// in the tip is the first after the quality and suit sort. The labels are then reset to the
	/// all-sites totals.
	/// </summary>
	public void OnBtnChageToEquip(GameObject go)
	{
		ui.btn_change_to_equip.GetComponent<UIToggle> ().value = true;
		ui.btn_change_to_hero.GetComponent<UIToggle> ().value = false;
        ui.btn_change_to_goods.GetComponent<UIToggle>().value = false;
		ui.pgo_ontab_equip.SetActive (true);
		ui.pgo_ontab_hero.SetActive (false);
        ui.pgo_ontab_goods.SetActive(false);
		ui.pgo_scrollviewhero.SetActive (false);
		ui.pgo_scrollviewequip.SetActive (true);
		ui.pgo_scrollviewsinglesiteequip.SetActive (false);
		ui.button_equip1.GetComponent<UIToggle> ().value = false;
		ui.button_equip2.GetComponent<UIToggle> ().value = false;
		ui.button_equip3.GetComponent<UIToggle> ().value = false;
		ui.button_equip4.GetComponent<UIToggle> ().value = false;
		ui.button_equip5.GetComponent<UIToggle> ().value = false;
		ui.button_equip6.GetComponent<UIToggle> ().value = false;
		ui.button_equip_all.GetComponent<UIToggle> ().value = true;
		GotoEquipBySite ();
        if (mequiplist.Count > 0)
        {
            OnBtnClickEquip(mequiplist[0]);
        }
		ui.label_constellation_title.text = MLString.TextZhuangBeiTujian;
		ui.label_complement.text = MLString.Text00566 + CaculateComplete(0);
		ui.label_title.text = MLString.TextZonglan;
        ui.label_freecomplement.gameObject.SetActive(false);
	}

    /// <summary>
    /// Goods reuse the equipment scroll view and wrap list; GotoGoodsByColor swaps in the goods
    /// callback and rows before the first good is shown in the tip.
    /// </summary>
    public void OnBtnChangeToGoods(GameObject go)
    {
        ui.btn_change_to_equip.GetComponent<UIToggle>().value = false;
        ui.btn_change_to_hero.GetComponent<UIToggle>().value = false;
        ui.btn_change_to_goods.GetComponent<UIToggle>().value = true;
        ui.pgo_ontab_equip.SetActive(false);
        ui.pgo_ontab_hero.SetActive(false);
        ui.pgo_ontab_goods.SetActive(true);
        ui.pgo_scrollviewhero.SetActive(false);
        ui.pgo_scrollviewequip.SetActive(true);
        ui.pgo_scrollviewsinglesiteequip.SetActive(false);
        ui.button_goods1.GetComponent<UIToggle>().value = false;
        ui.button_goods2.GetComponent<UIToggle>().value = false;
        ui.button_goods3.GetComponent<UIToggle>().value = false;
        ui.button_goods4.GetComponent<UIToggle>().value = false;
        ui.button_goods5.GetComponent<UIToggle>().value = false;
        ui.button_goods_all.GetComponent<UIToggle>().value = true;
        GotoGoodsByColor();
        if (mGoodsEquipList.Count > 0)
        {
            OnBtnClickGoods(mGoodsEquipList[0]);
        }
        ui.label_constellation_title.text = MLString.GoodsEncyclopedia;
        ui.label_complement.text = MLString.Text00566 + CaculateGoodsNum(0);
        ui.label_title.text = MLString.TextZonglan;
        ui.label_freecomplement.gameObject.SetActive(false);
    }

    /// <summary>
    /// Site 0 keeps every entry of mallequiplist in order; other sites keep only matching entries,
    /// so the quality and suit sort carries over.
    /// </summary>
    void InitEuipPage(int site = 0)
    {
        ClearEquipList();
        mequiplist = new List<Card2pb.Equip>();
        foreach (Card2pb.Equip equip in mallequiplist)
        {
            if (site == 0)
                mequiplist.Add(equip);
            else if (site == equip.site)
                mequiplist.Add(equip);
        }
    }

    /// <summary>
    /// Color 0 keeps every good in id-descending order; other colors keep only matching goods.
    /// </summary>
    void InitGoodsPage(int color = 0)
    {
        ClearGoodsList();
        mGoodsEquipList = new List<Card2pb.EquipGoods>();
        foreach (Card2pb.EquipGoods equip in mAllGoodsEquipList)
        {
            if (color == 0)
                mGoodsEquipList.Add(equip);
            else if (color == equip.color)
                mGoodsEquipList.Add(equip);
        }
    }

    /// <summary>
    /// 是否已经收集到了装备
    /// </summary>
    /// <returns></returns>
    public static bool IsCollectEquip(Card2pb.Equip equip)
    {
        bool b = false;
        foreach (Card2pb.UserEquipPokedex item in GameRuntimeData.GameUserInfo.userEquipPokedex.Values)
        {
            if (item.equip_id == equip.id)
            {
                b = true;
            }
        }
        return b;
    }

    /// <summary>
    /// Returns true if any owned goods record has this good's id; otherwise returns false.
    /// </summary>
    public static bool IsCollectGoods(Card2pb.EquipGoods goods)
    {
        bool b = false;
        foreach (Card2pb.UserEquipGoods item in GameRuntimeData.GameUserInfo.userEquipGoods.Values)
        {
            if (item.equip_goods_id == goods.id)
            {
                b = true;
            }
        }
        return b;
    }
    
    /// <summary>
    /// The wrap list counts rows with negative indices. With 5 rows, minIndex is -4 and maxIndex 0,
    /// so realIndex runs from 0 to -4 and the callback negates it to rows 0 to 4.
    /// </summary>
    void InitEquipListItem()
    {
        ui.wrap_list_item.onInitializeItem = OnInitializeItemVictory;
        ui.wrap_list_item.minIndex = -mconstellationequipTribleItem.Count + 1;
        ui.wrap_list_item.maxIndex = 0;
        ui.wrap_list_item.gameObject.SetActive(true);
        ui.wrap_list_item.ResetScrollView();
    }
    void InitGoodsListItem()
    {
        ui.wrap_list_item.onInitializeItem = OnInitializeGoodsVictory;
        ui.wrap_list_item.minIndex = -mConstellationGoodsTribleTtem.Count + 1;
        ui.wrap_list_item.maxIndex = 0;
        ui.wrap_list_item.gameObject.SetActive(true);
        ui.wrap_list_item.ResetScrollView();
    }
    
    /// <summary>
    /// Adds the row component on first use, since pooled rows are reused. Indices outside the rows
    /// hide the row object instead of throwing.
    /// </summary>
    void OnInitializeItemVictory(GameObject go, int wrapIndex, int realIndex)
    {
        StateConstellationFieldEquipItem converter = go.GetComponent<StateConstellationFieldEquipItem>();
        if (converter == null)
        {
            converter = go.AddComponent<StateConstellationFieldEquipItem>();
        }
        realIndex = -realIndex;
        int active = mconstellationequipTribleItem.Count;
        
        if (realIndex < 0 || realIndex >= active)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }
        converter.InitEquipData(mconstellationequipTribleItem[realIndex]);
    }
    /// <summary>
    /// Same index mapping as OnInitializeItemVictory, reading the goods rows and filling them with
    /// goods data.
    /// </summary>
    void OnInitializeGoodsVictory(GameObject go, int wrapIndex, int realIndex)
    {
        StateConstellationFieldEquipItem converter = go.GetComponent<StateConstellationFieldEquipItem>();
        if (converter == null)
        {
            converter = go.AddComponent<StateConstellationFieldEquipItem>();
        }
        realIndex = -realIndex;
        int active = mConstellationGoodsTribleTtem.Count;

        if (realIndex < 0 || realIndex >= active)
        {
            go.SetActive(false);
            return;
        }
        else
        {
            go.SetActive(true);
        }
        converter.InitEquipGoodsData(mConstellationGoodsTribleTtem[realIndex]);
    }

    /// <summary>
    /// Splits the source into consecutive rows of up to three in order, replacing desList's
    /// contents. For example, 7 entries give rows of 3, 3 and 1; an empty source leaves desList
    /// empty.
    /// </summary>
    void InitConstellationEquipThreeItem<T>(List<T> sourceList , List<List<T>> desList)
    {
        List<T> templist = new List<T>();
        desList.Clear();
        int temp = 0;
        foreach (T equip in sourceList)
        {
            if (temp < 3)
            {
                templist.Add(equip);
                temp++;
            }
            else
            {
                desList.Add(templist);
                templist = new List<T>();
                templist.Clear();
                temp = 0;
                templist.Add(equip);
                temp++;
            }
        }
        if (templist != null && templist.Count > 0)
        {
            desList.Add(templist);
        }
    }
    /// <summary>
    /// Same row split as InitConstellationEquipThreeItem, used for the single-site and single-color
    /// lists.
    /// </summary>
    void InitConstellationEquipSingleSiteThreeItem<T>(List<T> sourceList, List<List<T>> desList)
    {
        List<T> templist = new List<T>();
        desList.Clear();
        int temp = 0;
        foreach (T equip in sourceList)
        {
            if (temp < 3)
            {
                templist.Add(equip);
                temp++;
            }
            else
            {
                desList.Add(templist);
                templist = new List<T>();
                templist.Clear();
                temp = 0;
                templist.Add(equip);
                temp++;
            }
        }
        if (templist != null && templist.Count > 0)
        {
            desList.Add(templist);
        }
    }

	/// <summary>
	/// The back key acts like the close button.
	/// </summary>
	public override void OnBackKey (Action leftAction = null, Action rightAction = null) {
		OnCallbackClose (null);
	}

    /// <summary>
    /// Order matters: mShare is set first, and CreateUI must assign ui before InitUI touches any
    /// widget.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitUI();
        Init();
    }

    /// <summary>
    /// Destroys the hero items, which also resets Race to 0, and drops the ui reference before
    /// resources are cleared.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        ClearHeroItems();
        ui = null;
        ResManager.ClearUp();
        
    }
    protected static StateConstellationField mShare;
    public static StateConstellationField share
    { get { return StateConstellationField.mShare; } }
    protected ui_scene_constellation_collection ui;
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_constellation_collection");
        ui = uiroot.GetComponent<ui_scene_constellation_collection>();
    }
    /// <summary>
    /// Values match the Race codes, so hell is 4 and wild is 3.
    /// </summary>
    private enum TAB_TYPE
    {
        all = 0,
        king = 1,
        forest = 2,
        hell = 4,
        wild = 3,
		free = 5,
        MAX = 6
    }
}
