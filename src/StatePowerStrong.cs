/*
 * Builds a screen that splits the player's fight power into four blocks (hero base, equipment, a
 * remainder figure, and general growth routes) and turns each block's rows into shortcuts to the
 * screens where that power can be raised. OnEnter creates the UI, then Init fills two card lists,
 * lays out the blocks through InitPowerScrollView and InitView, and shows the storyline total from
 * TotalFightPoint. Each row click reaches OnBtnFun, which picks a handler that may preselect a
 * hero in GameRuntimeData.currentUserCardData, and sometimes an equip slot, before switching
 * screens. The static check methods read the shared static teamlist, so AcquireTeamHeroList must
 * run before them; HintCondition runs it itself so other code can ask whether any improvement is
 * available.
 */
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

/// <summary>
/// Scene state for this screen; share exposes the last instance that entered.
/// </summary>
public class StatePowerStrong : SceneState {
    /// <summary>
    /// Identifies the four blocks; the values 1 to 4 are the loop counter in InitPowerScrollView
    /// and choose each block's header texture, labels and row count in InitView.
    /// </summary>
    public enum PowerType{
        Title_1 = 1,
        Title_2,
        Title_3,
        Title_4,
    }

    /// <summary>
    /// Row indexes inside the hero block. Slot 0 is the header, so HeroPower_1 is the first
    /// clickable row; ArrowCondition and OnBtnFun compare the slot index against these values.
    /// </summary>
    public enum HeroPowerType
    {
        HeroPower_1 = 1,
        HeroPower_2,
        HeroPower_3,
    }
    
    /// <summary>
    /// Row indexes inside the equipment block, starting at 1 like the slot index, so EquipPower_2
    /// has value 1; SelectFitEquip also takes these values to choose which equip check to run.
    /// </summary>
    public enum EquipPowerType
    {
        EquipPower_2= 1,
        EquipPower_3,
        EquipPower_4,
        EquipPower_5,
        
    }
    /// <summary>
    /// Row indexes inside the third block; slots 1 to 4 all route through OnBtnFun, but only
    /// SkillPower_1 drives an arrow.
    /// </summary>
    public enum  SkillPowerType
    {
        SkillPower_1= 1,
        SkillPower_2,
        SkillPower_3,
        SkillPower_4,
        
    }
    /// <summary>
    /// Row indexes inside the fourth block, which has five clickable rows and no arrows.
    /// </summary>
    public enum TeamPowerType
    {
        TeamPower_1= 1,
        TeamPower_2,
        TeamPower_3,
        TeamPower_4,
        TeamPower_5
    }
    
    /// <summary>
    /// Found under uiroot by name in Init; its position is reset after the blocks are laid out.
    /// </summary>
    private UIScrollView scrollview;
    /// <summary>
    /// Collects each block GameObject added by InitPowerScrollView; it is cleared at the start of
    /// every layout pass.
    /// </summary>
    private  List<GameObject> mscrolllist=new List<GameObject>();
    /// <summary>
    /// Overwritten by every InitView call, so after layout it refers to the last block built.
    /// </summary>
    public poweritemlist  ui_power=null; 
    /// <summary>
    /// Static flag that OnBtnUnionResearch sets to false before opening the union lobby; nothing
    /// here sets it back to true.
    /// </summary>
    public static bool showDeclare = true;
    /// <summary>
    /// Static flag set to true by SelectFitEquip once a matching equip slot is chosen; nothing here
    /// resets it.
    /// </summary>
    public static bool gotoEquip = false;

    /// <summary>
    /// Every owned card in display order: storyline heroes by position first, then the rest as
    /// sorted in AcquireOwnHeroList. Button handlers walk it to pick the first eligible hero.
    /// </summary>
    private List<UserCardData> cardList=new List<UserCardData>();
    /// <summary>
    /// Static, de-duplicated list of cards placed in any lineup; every Can check reads it, and
    /// handlers require a picked hero to be in it.
    /// </summary>
    private static List<UserCardData> teamlist = new List<UserCardData>();

    /// <summary>
    /// View component fetched in CreateUI; it is null after OnLeave.
    /// </summary>
    protected ui_widget_power_strong ui;
    protected static StatePowerStrong mShare = null;

    public StatePowerStrong()
    {

    }

    public override void  OnEnter()
    {
        // share must be set and the UI created before Init, which reads ui and uiroot.
        mShare = this;
        CreateUI();
        Init();
    }

    private void Init()
    {
        // The team list is rebuilt first because the arrow checks that run during
        // InitPowerScrollView read it.
        AcquireTeamHeroList();
        // cardList is filled before any row can be clicked, since the button handlers search it.
        AcquireOwnHeroList();
        scrollview=GenericHelper.FindChildByName(uiroot,"ScrollViewHero").GetComponent<UIScrollView>();
        // The back button is wired once per entry; OnBtnBack decides between rollback and the main
        // menu.
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
        InitPowerScrollView();
        // The header shows TotalFightPoint(0), the storyline sum including servant points.
        ui.label_totalpower.text=MLString.Text_ZhanLi+ TotalFightPoint(0).ToString();
    }

    private void InitPowerScrollView()
    {
       // Only references are dropped here; the loop below adds the new blocks.
       mscrolllist.Clear();
       // One block per PowerType value, 1 to 4, added to the table in enum order.
       for (var i=1;i<=(int)PowerType.Title_4;i++)
       {
           var strdesc = string.Empty;
           var type=i;
           // Each block is a new child of the table object, instantiated from the block prefab
           // held in the view.
           GameObject tempGo= NGUITools.AddChild(ui.pgo_table_poweritem, ui.widget_poweritemlist);
           mscrolllist.Add(tempGo);
           // The total is recomputed for every block and is the denominator for the percentages
           // below.
           int totalpower = TotalFightPoint(0);
           switch (type) 
           {
               case (int)PowerType.Title_1:
                   int heropower = TotalFightPoint(1);
                   if (heropower > 0)
                   {
                       // Example: a total of 10000 and base power of 6000 give 6000 / 10000 * 100
                       // = 60, rounded to two decimals. When heropower is 0 or less, strdesc stays
                       // empty and InitView leaves this block untouched.
                       var heroprecent=System.Math.Round((float) heropower * 1.0f / (float) totalpower*100f,2);
                   strdesc=string.Format(MLString.Text_PowerDesc,MLString.Text_PowerType1,heropower.ToString(),heroprecent); 
                   }
                   InitView(tempGo, StatePowerStrong.PowerType.Title_1, strdesc);
                   break;
               case (int)PowerType.Title_2:
                   int equipmorepower = TotalFightPoint(2);
                   if (equipmorepower > 0)
                   {
                       var equiprecent=System.Math.Round((float) equipmorepower*1.0f / (float) totalpower*100f,2);
                       strdesc=string.Format(MLString.Text_PowerDesc,MLString.Text_PowerType2,equipmorepower.ToString(),equiprecent) ;
                   }
                   else
                   {
                       // Unlike the hero block, the equipment block always gets text: with no
                       // equipment power it shows 0 and 0 percent, so its rows are always set up.
                       strdesc=string.Format(MLString.Text_PowerDesc,MLString.Text_PowerType2,0,0) ;
                   }
                   InitView(tempGo, StatePowerStrong.PowerType.Title_2, strdesc);
                   break;
               case (int)PowerType.Title_3:
                   // The third figure is whatever base and equipment power do not explain. Types 1
                   // and 2 skip servant positions while type 0 includes them, so servant power
                   // lands here too. Negative results are clamped to zero.
                   int skillpower = totalpower - TotalFightPoint(1) - TotalFightPoint(2);
                   if (skillpower< 0)
                   {
                       skillpower=0;
                   }
                   if (skillpower > 0)
                   {
                       // The percentage is 100 minus the two rounded shares rather than its own
                       // division, so with positive base and equipment figures the three shown
                       // percentages add up to 100. Example: total 10000, base 6000, equipment
                       // 2500 give skillpower 1500 and 100 - 60 - 25 = 15.
                       var skillper =
                           100
                           - System.Math.Round((float) TotalFightPoint(1)*1.0f/ (float) totalpower*100f, 2)
                           - System.Math.Round((float) TotalFightPoint(2)*1.0f/(float) totalpower*100f, 2);
                       var sklliper = System.Math.Round(skillper, 2); 
                       strdesc=string.Format(MLString.Text_PowerDesc,MLString.Text_PowerType3,skillpower.ToString(),sklliper) ;
                   }
                   InitView(tempGo, StatePowerStrong.PowerType.Title_3, strdesc);
                   break;
               case (int)PowerType.Title_4:
                   // The fourth block's text is a fixed string, so this block is always filled.
                   strdesc = MLString.Text_PowerType4;
                   InitView(tempGo, PowerType.Title_4, strdesc);
                   break;
           }
       }
       // Asks the table to lay out the new children and moves the scroll view back to its start.
       ui.pgo_table_poweritem.GetComponent<UITable>().repositionNow = true;
       scrollview.ResetPosition();

    }

    //初始化每一模块的ui
    public void InitView(GameObject obj, PowerType type,string str=null)
    {
        // Fills one block. obj must carry a poweritemlist with six row widgets; slot 0 is the
        // header that shows str, and slots 1 onward are clickable rows. When str is null or empty
        // the method returns without changing the block.
        ui_power = obj.GetComponent<poweritemlist>();
        string title = string.Empty;
        List<string> strlist = new List<string>();
        List<string> strimage = new List<string>();
        List<GameObject> objlist = new List<GameObject>();
        // The six row widgets in slot order; the slot index is what ArrowCondition and OnBtnFun
        // later switch on.
        objlist.Add(ui_power.widget_poweritem_0);
        objlist.Add(ui_power.widget_poweritem_1);
        objlist.Add(ui_power.widget_poweritem_2);
        objlist.Add(ui_power.widget_poweritem_3);
        objlist.Add(ui_power.widget_poweritem_4);
        objlist.Add(ui_power.widget_poweritem_5);
        if (!string.IsNullOrEmpty(str))
        {
            ui_power.pgo_poweritem.SetActive(true);
            // objcount counts the header plus the rows; slots at or above it are hidden in the
            // loop below.
            int objcount = 0;
            
            switch (type)
            {
                case StatePowerStrong.PowerType.Title_1:
                    // Hero block: header plus three rows, one label and one texture name per row.
                    objcount = 4;
                    title = MLString.Text_ConditionType1;
                    strlist.Add(MLString.Text_PowerHeroLv);
                    strlist.Add(MLString.Text_PowerHeroAdvance);
                    strlist.Add(MLString.Text_PowerHeroWake);

                    strimage.Add("hero2330_4");
                    strimage.Add("card3010_3");
                    strimage.Add("hero1101_3");
                    break;
                case StatePowerStrong.PowerType.Title_2:
                    // Equipment block: header plus three rows. Four texture names are listed, but
                    // with objcount 4 only entries 0 to 2 of strlist and strimage are read, and
                    // slots 4 and 5 are hidden.
                    objcount = 4;
                    title = MLString.Text_ConditionType2;
                    strlist.Add(MLString.Text_PowerEquipStrenthen);
                    strlist.Add(MLString.Text_PowerEquipEnhance);
                    strlist.Add(MLString.Text_PowerEquipStarUp);
                    strimage.Add("qianghua2");
                    strimage.Add("xiangqian");
                    strimage.Add("shengxing");
                    strimage.Add("xilianshi");
                    break;
                case StatePowerStrong.PowerType.Title_3:
                    // Third block: header plus four rows.
                    objcount = 5;
                    title = MLString.Text_ConditionType3;
                    strlist.Add(MLString.Text_PowerSkillHero);
                    strlist.Add(MLString.Text_PowerSkillFate);
                    strlist.Add(MLString.Text_PowerSkillFollow);
                    strlist.Add(MLString.Text_PowerSkillUnion);
                    strimage.Add("hero4170_4");
                    strimage.Add("hero2440_3");
                    strimage.Add("suicong_41");
                    strimage.Add("hero2350_1");
                    break;
                case StatePowerStrong.PowerType.Title_4:
                    // Fourth block: header plus five rows, filling all six slots.
                    objcount = 6;
                    title = MLString.Text_ConditionType4;
                    strlist.Add(MLString.Text_PowerUpgradeVip);
                    strlist.Add(MLString.Text_PowerUpgradeLv);
                    strlist.Add(MLString.Text_PowerUpgradeCall);
                    strlist.Add(MLString.Text_PowerUpgradeGold);
                    strlist.Add(MLString.Text_PowerUpgradeDiamond);
                    strimage.Add("zhizunka");
                    strimage.Add("normal");
                    strimage.Add("ico_zhaomu");
                    strimage.Add("dianjinshou");
                    strimage.Add("meir_06");
                    break;
            }
            for (int i = 0; i < objlist.Count; i++)
            {
                var type2 = i;
                // Slots below objcount are shown and the rest hidden, so each block shows only its
                // own rows.
                if(type2<objcount){
                        objlist[type2].SetActive(true);
                        if (type2 == 0)
                        {
                                // The header slot shows the block summary text and a flag texture
                                // chosen by block type; it gets no arrow and no click handler.
                                objlist[type2].GetComponent<poweritem>().label_strongtype.text = str;
                                if (type==StatePowerStrong.PowerType.Title_1)
                                {
                                        objlist[type2].GetComponent<poweritem>().texture_powertype.mainTexture = ResManager.LoadTexture("flag_01");
                                }
                                if (type==StatePowerStrong.PowerType.Title_2)
                                {
                                        objlist[type2].GetComponent<poweritem>().texture_powertype.mainTexture = ResManager.LoadTexture("flag_02");
                                }
                                if (type==StatePowerStrong.PowerType.Title_3)
                                {
                                        objlist[type2].GetComponent<poweritem>().texture_powertype.mainTexture = ResManager.LoadTexture("flag_03");
                                }
                                if (type==StatePowerStrong.PowerType.Title_4)
                                {
                                        objlist[type2].GetComponent<poweritem>().texture_powertype.mainTexture = ResManager.LoadTexture("flag_04");
                                }
                        }
                        else
                        {
                            // Row slot i reads list entry i-1 because slot 0 is the header; for
                            // example slot 2 in the hero block reads strlist[1].
                            objlist[type2].GetComponent<poweritem>().label_strongtype.text = strlist[type2-1];
                            objlist[type2].GetComponent<poweritem>().texture_powertype.mainTexture = ResManager.LoadTexture(strimage[type2-1]);
                            ArrowCondition(type,objlist[type2],type2);
                            // type2 is declared inside the loop, so each delegate captures its own
                            // slot index together with the block type.
                            GenericHelper.NGUIOnClickSound(objlist[type2],delegate(GameObject go) { OnBtnFun(type,type2); });
                        
                        }
                    
                }
                else
                {
                        objlist[type2].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the arrow on one row according to whether the team can use that upgrade now.
    /// Only hero rows 1 to 3, equipment rows 1 to 3 and the third block's row 1 are handled; other
    /// rows are not changed here.
    /// </summary>
    private  void ArrowCondition(PowerType type ,GameObject temp,int index)
    {
        if (type==StatePowerStrong.PowerType.Title_1)
        {
            switch (index)
            {
                case (int)HeroPowerType.HeroPower_1:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(TeamHeroCanLv());
                    break;
                case (int)HeroPowerType.HeroPower_2:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(TeamHeroCanAdvance());
                    break;
                case (int)HeroPowerType.HeroPower_3:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(TeamHeroCanAwake());
                    break;
               
            }
        }
        
        
        if (type==StatePowerStrong.PowerType.Title_2)
        {
            switch (index)
            {
                case (int)EquipPowerType.EquipPower_2:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(EquipCanUpgrade());
                    break;
                case (int)EquipPowerType.EquipPower_3:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(EquipCanEnhance());
                    break;
                case (int)EquipPowerType.EquipPower_4:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(EquipCanStarUp());
                    break;
                      
            }
        }
        
        if (type==StatePowerStrong.PowerType.Title_3)
        {
            switch (index)
            {
                case (int)SkillPowerType.SkillPower_1:
                    temp.GetComponent<poweritem>().sprite_arrow.gameObject.SetActive(SkillCanUpgrade());
                    break;
                      
            }
        }
    }

    /// <summary>
    /// True when any team hero has a skill that can be upgraded; an empty team list gives false.
    /// </summary>
    private static  bool SkillCanUpgrade()
    {
        foreach (UserCardData data in teamlist)
        {
            if (data.CanAnySkillUpgrade())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any team hero has an equip that can be upgraded.
    /// </summary>
    private static bool EquipCanUpgrade()
    {
        foreach (UserCardData data in teamlist)
        {
            if (data.HasAnyEquipCanUpgrade())
            {
                return true;
            }
        }

        return false;
    }

    private static bool EquipCanStarUp()
    {
        // A locked star-up feature gives false before the team is checked.
        if (!StateEquipStarup.IsUnlock())
        {
            return false;
        }
        foreach (UserCardData data in teamlist)
        {
            if (data.HasAnyEquipCanStarUp()) 
            {
                return true;
            }
        }
        return false;
    }

    private static bool EquipCanEnhance()
    {
        // A locked enchase feature gives false; otherwise any team hero with an inlay or gem
        // upgrade available gives true.
        if (UnlockHelper.EquipEnchaseUnlock() == false)
        {
            return false;
        }
        foreach (UserCardData data in teamlist)
        {
            if (data.HasAnyEquipCanInlay() || data.HasAnyGemCanUpgrade())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any team hero has better equipment available; this check is not part of
    /// HintCondition or any arrow.
    /// </summary>
    private static bool EquipCanChange()
    {
        foreach (UserCardData data in teamlist)
        {
            if (data.HasAnyBetterEquip())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any team hero can upgrade its star.
    /// </summary>
    private static bool TeamHeroCanAwake()
    {
        foreach (UserCardData data in teamlist)
        {
            if (data.CanUpgradeStar())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any team hero can activate or upgrade a rune.
    /// </summary>
    private static bool TeamHeroCanAdvance()
    {
        foreach (UserCardData data in teamlist)
        {
            if (data.CanAnyRuneActive() || data.CanRuneUpgrade())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Two conditions must both hold: the player holds at least one item whose item data type is 3,
    /// and some team hero is below the player's level. Example: a type 3 item and a level 30 hero
    /// under a level 35 player give true; with no such item the result is false whatever the
    /// levels.
    /// </summary>
    private static bool TeamHeroCanLv()
    {
        int itemcount = 0;
        foreach (KeyValuePair<int, UserItem> kv in GameRuntimeData.UserItemInfo)
        {
            UserItem tempitem = kv.Value;
            // Entries that are null, have zero count, or whose item id has no item data are
            // skipped.
            if (tempitem == null || tempitem.number == 0)
            {
                continue;
            }
            Item tempiteminfo = GameInfoDatabase.FindItem(tempitem.item_id);
            if (tempiteminfo == null)
            {
                continue;
            }
            if (tempiteminfo.type == 3 && tempitem.number > 0)
            {
                itemcount++;
            }    
        }
        if (itemcount == 0)
        {
            return false;
        }
        foreach (UserCardData data in teamlist)
        {
            if (data.level < GameRuntimeData.userinfo.level)
            {
                return true;
            }
        }
        return false;
    }

    public static bool HintCondition()
    {
        bool hintpower = false;
        // Refreshes the static team list itself, so this can be called without the state being
        // entered.
        StatePowerStrong.AcquireTeamHeroList();
        // The chain of seven checks stops at the first one that passes; EquipCanChange is not
        // among them.
        if (TeamHeroCanLv() || TeamHeroCanAdvance() || TeamHeroCanAwake() || EquipCanUpgrade() || EquipCanEnhance() || 
            EquipCanStarUp() || SkillCanUpgrade())
        {
            hintpower = true;
        }
        return hintpower;
    }

    /// <summary>
    /// Rebuilds cardList: storyline heroes in ascending position first, skipping lineup ids with no
    /// card, then every other owned card.
    /// </summary>
    private void AcquireOwnHeroList()
    {
        if (cardList.Count > 0)
        {
            cardList.Clear();
        }
        List<Lineup> tempLineups = GameRuntimeData.userinfo.storyline;
        // Sorts the storyline lineups by position so cardList starts with the lineup in position
        // order.
        tempLineups.Sort(delegate(Lineup x, Lineup y) { return x.position.CompareTo(y.position); });
        foreach (Lineup lineup in tempLineups)
        {
            UserCardData data = GameRuntimeData.FindUserCard(lineup.id);
            
            if (data == null)
            {
                continue;
            }
            cardList.Add(data);
        }
        List<UserCardData> tempDatas = new List<UserCardData>();

        foreach (UserCardData data in GameRuntimeData.cardlist)
        {
            // Cards already added from the storyline are skipped so each card appears once.
            if (cardList.Contains(data))
            {
                continue;
            }
            tempDatas.Add(data);
            
        }
        // Descending by color, then upgrade, then level, then card_id; y is compared with x, so
        // higher values come first. Example: two cards with equal color and upgrade at levels 40
        // and 25 are ordered 40 before 25.
        tempDatas.Sort(delegate (UserCardData x, UserCardData y) 
        {
            if (y.color == x.color)
            {
                if (y.upgrade == x.upgrade)
                {
                    if (y.level == x.level)
                    {
                        return y.card_id.CompareTo(x.card_id);
                    }
                    else
                    {
                        return y.level.CompareTo(x.level);
                    }
                }
                else
                {
                    return y.upgrade.CompareTo(x.upgrade);
                }
            }
            else
            {
                return y.color.CompareTo(x.color);
            }
        });
        
        cardList.AddRange(tempDatas);
    }

    /// <summary>
    /// Gathers every hero placed in any of the fifteen lineups into teamlist. The lineups are
    /// copied into a new list, cards are looked up with FindUserCardByUserCardId, and missing cards
    /// are skipped.
    /// </summary>
    private static void AcquireTeamHeroList()
    {
        if (teamlist.Count > 0)
        {
            teamlist.Clear();
        }
        List<Lineup> tempLineups = new List<Lineup>();
        tempLineups.AddRange(GameRuntimeData.userinfo.storyline);
        tempLineups.AddRange(GameRuntimeData.userinfo.challengeline);
        tempLineups.AddRange(GameRuntimeData.userinfo.fsslline);
        tempLineups.AddRange(GameRuntimeData.userinfo.goldrushline);
        tempLineups.AddRange(GameRuntimeData.userinfo.mineline1);
        tempLineups.AddRange(GameRuntimeData.userinfo.mineline2);
        tempLineups.AddRange(GameRuntimeData.userinfo.mineline3);
        tempLineups.AddRange(GameRuntimeData.userinfo.nwslline);
        tempLineups.AddRange(GameRuntimeData.userinfo.oldpvponlineline);
        tempLineups.AddRange(GameRuntimeData.userinfo.pvpdefendline);
        tempLineups.AddRange(GameRuntimeData.userinfo.pvponlineline);
        tempLineups.AddRange(GameRuntimeData.userinfo.pvpscoreline);
        tempLineups.AddRange(GameRuntimeData.userinfo.sociatybattleline);
        tempLineups.AddRange(GameRuntimeData.userinfo.sociatybossline);
        tempLineups.AddRange(GameRuntimeData.userinfo.yzslline);
        foreach (Lineup lineup in tempLineups)
        {
            UserCardData data = GameRuntimeData.FindUserCardByUserCardId(lineup.id);

            if (data == null)
            {
                continue;
            }

            // A hero used in several lineups is added only once.
            if (teamlist.Contains(data))
            {
                continue;
            }
            teamlist.Add(data);
        }
    }

    /// <summary>
    /// Routes a row click by block and slot index to its handler; slot values without a case do
    /// nothing. EquipPower_5 reaches OnBtnEquipWash, and SkillPower_1 to 3 open the skill screen
    /// with different tab indexes.
    /// </summary>
    private void OnBtnFun(PowerType type,int index)
    {
        if (type==StatePowerStrong.PowerType.Title_1)
        {
            switch (index)
            {
                case (int) HeroPowerType.HeroPower_1:
                    OnBtnHeroLv();
                    break;
                case (int) HeroPowerType.HeroPower_2:
                    OnBtnHeroAdvance();
                    break;
                case (int) HeroPowerType.HeroPower_3:
                    OnBtnHeroWake();
                    break;
                  
            }
        }
        
        if (type==StatePowerStrong.PowerType.Title_2)
        {
            switch (index)
            { 
                case (int)EquipPowerType.EquipPower_2:
                    OnBtnEquipUpgrade();
                    break;
                case (int)EquipPowerType.EquipPower_3:
                    OnBtnEquipEnhance();
                    break;
                case (int)EquipPowerType.EquipPower_4:
                    OnBtnEquipStarUp();
                    break;
                case (int)EquipPowerType.EquipPower_5:
                    OnBtnEquipWash();
                    break;
            }
        }
        
        if (type==StatePowerStrong.PowerType.Title_3)
        {
            switch (index)
            {
                case (int)SkillPowerType.SkillPower_1:
                    OnBtnSkillMinion(1);
                    break;
                case (int)SkillPowerType.SkillPower_2:
                    OnBtnSkillMinion(2);
                    break;
                case (int)SkillPowerType.SkillPower_3:
                    OnBtnSkillMinion(3);
                    break;
                case (int)SkillPowerType.SkillPower_4:
                    OnBtnUnionResearch();
                    break;
            }
        }
        
        if (type==StatePowerStrong.PowerType.Title_4)
        {
            switch (index)
            { 
                    case(int)TeamPowerType.TeamPower_1:
                        OnBtnRecharge();
                    break;
                    case(int)TeamPowerType.TeamPower_2:
                        OnBtnAdventure();
                    break;
                    case(int)TeamPowerType.TeamPower_3:
                        OnBtnDrawCard();
                    break;
                    case(int)TeamPowerType.TeamPower_4:
                        OnBtnAddMoney();
                    break;
                    case(int)TeamPowerType.TeamPower_5:
                        OnBtnDailyQuest();
                    break;
            }
        }                            
    }

    /// <summary>
    /// Scans equip slots 1 to 6 of GameRuntimeData.currentUserCardData and picks the first slot
    /// that passes the check for type: strength upgrade, hole inlay or update, or star-up. On a
    /// match it sets gotoEquip and currentUserEquipDataId; with no match, or for any other type,
    /// neither changes. Callers set currentUserCardData just before calling.
    /// </summary>
    public void SelectFitEquip(EquipPowerType type)
    {
        for (int i = 1; i < 7; i++)
        {
            int index = i;
            var equip = GameRuntimeData.currentUserCardData.GetEquip(index);
            if (equip == null)
            {
                // Empty slots are skipped, so the chosen index can be any of 1 to 6.
                continue;
            }
            if (type == EquipPowerType.EquipPower_2)
            {
                if (EquipData.CanStrengthUpgrade(equip.userequip)==true)
                {
                    gotoEquip = true;
                    GameRuntimeData.currentUserEquipDataId = index;
                    break;
                }
            }

            if (type == EquipPowerType.EquipPower_3)
            {
                if (StateEquipEnchase.IsHoleEnchace(equip.userequip) == true || StateEquipEnchase.IsHoleUpdate(equip.userequip, 0) == true)
                {
                    gotoEquip = true;
                    GameRuntimeData.currentUserEquipDataId = index;
                    break;
                }
            }
            if (type == EquipPowerType.EquipPower_4)
            {
                if (equip.userequip.CanStarUp() == true)
                {
                    gotoEquip = true;
                    GameRuntimeData.currentUserEquipDataId = index;
                    break;
                }
            }
        }
        return;
    } 
    
    /// <summary>
    /// 英雄培养-升级英雄
    /// </summary>
    public void OnBtnHeroLv()
    {
        // A hero is preselected only when the level check passes: the first card in cardList order
        // that is below the player's level and on a team. Either way the hero training screen
        // opens.
        if (TeamHeroCanLv() == true)
        {
            foreach (UserCardData data in cardList)
            {
                if (data.level < GameRuntimeData.userinfo.level && teamlist.Contains(data))
                {
                    GameRuntimeData.currentUserCardData = data;
                    break;
                }
            } 
        }
        // Navigation goes through the main menu when it is the current state, otherwise through
        // the level select scene.
        if(StateManager.share.current is StateMainMenu){
            StateMainMenu.share.ToTrainHero();   
        }
        else{
            StateLevelSelectScene.share.ToTrainHero();
        }
      
    }
    /// <summary>
    /// 英雄培养-进行觉醒
    /// </summary>
    public void OnBtnHeroAdvance()
    {
        // Preselects the first team hero in cardList order that can activate or upgrade a rune,
        // then opens the hero screen.
        if (TeamHeroCanAdvance() == true)
        {
            
            foreach (UserCardData data in cardList)
            {
                if ((data.CanAnyRuneActive() || data.CanRuneUpgrade()))
                {
                    if (teamlist.Contains(data))
                    {
                        GameRuntimeData.currentUserCardData = data;
                        break;
                    }
                }
            } 
        }
        StateMainMenu.share.ToHero();
        if (StateHero.share != null)
        {
            // A new GameObject named Advance is handed to OnTab as the clicked tab; its name is
            // the only thing set on it.
            var tempgo = new GameObject();
            tempgo.name = "Advance";
            StateHero.share.OnTab(tempgo);    
        }
    
    }
    
    public void OnBtnHeroWake()
    {
        // Preselects the first team hero in cardList order that can upgrade its star, then opens
        // the hero screen on the tab passed by the name Awake.
        if (TeamHeroCanAwake() == true)
        {
            
            foreach (UserCardData data in cardList)
            {
                if (data.CanUpgradeStar())
                {
                    if (teamlist.Contains(data))
                    {
                        GameRuntimeData.currentUserCardData = data;
                        break;
                    }
                }
            } 
        }
        StateMainMenu.share.ToHero();

        if (StateHero.share != null)
        {
            var tempgo = new GameObject();
            tempgo.name = "Awake";
            StateHero.share.OnTab(tempgo);    
        }
    }
    
    /// <summary>
    ///  装备-更换装备
    /// </summary>
    public void OnBtnEquipChange()
    {
        // Preselects the first team hero with better equipment available, then opens the equipment
        // screen on its equip tab.
        if (EquipCanChange() == true)
        {
            
            foreach (UserCardData data in cardList)
            {
                if (data.HasAnyBetterEquip() && teamlist.Contains(data))
                {
                    GameRuntimeData.currentUserCardData = data;
                    break;
                }
                
            } 
        }
        StateMainMenu.share.ToEquipNew();

        if (StateEquipNew.share != null)
        {
            StateEquipNew.share.OnTabEquip(null);    
        }
        
    }

    /// <summary>
    /// 装备-升级装备
    /// </summary>
    public  void OnBtnEquipUpgrade()
    {
        if (EquipCanUpgrade() == true)
        {
            
            foreach (UserCardData data in cardList)
            {
                if (data.HasAnyEquipCanUpgrade() && teamlist.Contains(data))
                {
                    GameRuntimeData.currentUserCardData = data;
                    break;
                }
            } 
            // After picking the hero, SelectFitEquip chooses that hero's first upgradable equip
            // slot before the upgrade tab opens.
            SelectFitEquip(EquipPowerType.EquipPower_2);
        }
        StateMainMenu.share.ToEquipNew();

        if (StateEquipNew.share != null)
        {
            StateEquipNew.share.OnTabUpgrade(null);    
        }
    }
    /// <summary>
    /// 装备-装备强化
    /// </summary>
    public  void OnBtnEquipEnhance()
    {
        // When enchasing is locked, a tip names the stage that unlocks it, found from the
        // configured unlock story id, and nothing else happens.
        if (UnlockHelper.EquipEnchaseUnlock() == false)
        {
            StageInfo stageInfo=GameRuntimeData.StoryInfo.GetStageInfo(GameInfoDatabase.gameinfoConfig.equipJewelConfig.unlock_story_id);	
            string tips = string.Format(MLString.stage_complete_open, stageInfo.StageNumber);
            MessageBoxMgr.instance.PopTip(string.Empty, tips);
            return;
        }
        if (EquipCanEnhance() == true)
        {
            foreach (UserCardData data in cardList)
            {
                if (data.HasAnyEquipCanInlay() || data.HasAnyGemCanUpgrade())
                {
                    if (teamlist.Contains(data))
                    {
                        GameRuntimeData.currentUserCardData = data;
                        break;
                    }
                }
            }
            // The slot search runs only when a team hero qualifies, for the hero just picked.
            SelectFitEquip(EquipPowerType.EquipPower_3);
        }

        StateMainMenu.share.ToEquipNew();

        if (StateEquipNew.share != null)
        {
            StateEquipNew.share.OnTabInlay(null);    
        }
    }
    
    public void OnBtnEquipStarUp()
    {
        // A locked star-up shows the lock tip and returns before any selection or navigation.
        if (!StateEquipStarup.IsUnlock())
        {
            string tips = StateEquipStarup.GetLockTips();
            MessageBoxMgr.instance.PopTip(string.Empty, tips);
            return;
        }
        if (EquipCanStarUp() == true)
        {
            foreach (UserCardData data in cardList)
            {
                if (data.HasAnyEquipCanStarUp() && teamlist.Contains(data))
                {
                    GameRuntimeData.currentUserCardData = data;
                    break;
                }
            }
            SelectFitEquip(EquipPowerType.EquipPower_4);
        }
        
        StateMainMenu.share.ToEquipNew();

        if (StateEquipNew.share != null)
        {
            StateEquipNew.share.OnTabStarUp(null);    
        }
    }
    
    public void OnBtnEquipWash()
    {
        // No hero or slot is preselected for washing; only the unlock check runs before the tab
        // opens.
        if (!StateEquipWash.IsUnlock())
        {
            string tips = StateEquipWash.GetUnlockTips();
            MessageBoxMgr.instance.PopTip(string.Empty,tips);
            return;
        }
        StateMainMenu.share.ToEquipNew();
        if (StateEquipNew.share != null)
        {
            StateEquipNew.share.OnTabWash(null);    
        }
    }

    /// <summary>
    ///  技能-随从
    /// </summary>
    /// <param name="index">Index.</param>
    public void OnBtnSkillMinion(int index)
    {
        // A hero is preselected only for index 1, the first skill row; indexes 2 and 3 only change
        // which sub-tab opens.
        if (SkillCanUpgrade() == true && index==1)
        {
            
            foreach (UserCardData data in cardList)
            {
                if (data.CanAnySkillUpgrade())
                {
                    if (teamlist.Contains(data))
                    {
                        GameRuntimeData.currentUserCardData = data;
                        break;
                    }
                }
            } 
        }
        StateMainMenu.share.ToHero();
        
        if (StateHero.share != null)
        {
            // The hero screen switches to the tab named Toggle_2 and its skill view before a
            // sub-tab is chosen.
            StateHero.share.ToTab("Toggle_2");
            StateHero.share.OnToggleSkill();
            if (StateHeroSkill.share!=null)
            {
                if (index == 1)
                {
                    StateHeroSkill.share.ToHeroTab(null);
                }
                if (index == 2)
                {
                    StateHeroSkill.share.ToRelationTab(null);
                }
                if (index == 3)
                {
                    StateHeroSkill.share.ToMinionTab(null);
                }                
            }

        }
      
    }
    /// <summary>
    /// 公会-公会研发
    /// </summary>
    public  void OnBtnUnionResearch()
    {
        // A locked union shows its unlock message and stops.
        if (!UnlockHelper.UnionUnlock())
        {
            string tips = UnlockHelper.GetUnionUnlockMessage();
            MessageBoxMgr.instance.PopTip(string.Empty, tips);
            return;
        }

        // A positive sociaty_id means the player is in a union: showDeclare is cleared and the
        // lobby opens on its academy; otherwise the general union screen opens.
        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
        {
            showDeclare = false;
            StateMainMenu.share.ToUnionLobby();
           
            if (StateUnionLobby.share != null)
            {
                StateUnionLobby.share.ToUnionAcademy();    
            }          
        }
        else
        {
            StateMainMenu.share.ToUnion();
        }
    }
   
    public void OnBtnRecharge()
    {
        // Opens the recharge widget on the shared 2D root.
        WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root);
    }
   
    public void OnBtnAdventure()
    {
        // Does nothing while the main stage exists but has not finished initialising.
        if (StateMainStage.share != null && !StateMainStage.share.IsInit())
        {
            return;
        }
        // If GetChapterInfo(2) finds nothing or a locked entry, colliders under this screen are
        // disabled and ToStageSelectDirect(1) opens directly; otherwise the level select widget is
        // created and refreshed.
        ChapterInfo chapterinfo= GameRuntimeData.StoryInfo.GetChapterInfo(2);
        if (chapterinfo==null||chapterinfo.IsUnlock()==false)
        {
            GenericHelper.SetEnableBoxCollider(uiroot,false);
            WidgetStateLevelSelect.ToStageSelectDirect(1);
        }
        else
        {
            WidgetStateLevelSelect widgetStateLevelSelect  = WidgetStateLevelSelect.Create(this, StateManager.share.ngui_2d_root);
            if (widgetStateLevelSelect  != null)
            {
                widgetStateLevelSelect.UpdateInfo();
            }
        }

    }

    private void OnBtnDrawCard()
    {
        // Below the enlist lock level, this screen's NGUI objects are disabled while a warning box
        // shows the required level, and re-enabled in the box callback whatever result it returns;
        // otherwise the draw card screen opens.
        if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel)
        {
            var data = new WarningBoxData();	
            data.head = MLString.Text00003;
            data.body = string.Format(MLString.reach_level_enter, GameInfoDatabase.gameinfoConfig.baseConfig.enlistLockLevel);
            GenericHelper.SetEnableNGUIObjs(gameObject, false);
            TStateWarningBox.Create(data, delegate(int result)
            {
                GenericHelper.SetEnableNGUIObjs(gameObject, true);
            });
        }
        else
        {
            StateMainMenu.share.ToDrawCard();
        }
    }

    public void OnBtnAddMoney()
    {
        // Opens the alchemy widget on the shared 2D root.
        WidgetStateAlchemy.Create(StateManager.share, StateManager.share.ngui_2d_root);
    }

    private void OnBtnDailyQuest()
    {
        // Opens the mission widget on the AchieveMission type through the main stage.
        StateMainStage.share.ToDailyQuest(WidgetStateMission.MissionType.AchieveMission);
    }

    /// <summary>
    /// Sums fight points over the storyline lineup only. Type 0 gives the whole total:
    /// ServantFightPoint for servant positions and FightPoint for the others. Types 1 to 5 add
    /// BaseFightPoint, EquipFightPoint, SkillFightPoint, RelationFightPoint or GongHuiFightPoint
    /// from non-servant positions, type 6 adds servant points only, and any other type returns 0.
    /// Example: heroes with FightPoint 3000 and 2000 plus a servant with ServantFightPoint 500 give
    /// 5500 for type 0 and 500 for type 6.
    /// </summary>
    private int TotalFightPoint(int type)
    {
        int result = 0;
        
        foreach (Lineup lineup in GameRuntimeData.userinfo.storyline)
        {
            // Cards are found with FindUserCard here, the same lookup AcquireOwnHeroList uses for
            // the storyline.
            UserCardData data = GameRuntimeData.FindUserCard(lineup.id);
            if (type== 0)
            {
                if (GameRuntimeData.IsServant(lineup.position))
                {
                    result += data.ServantFightPoint;
                }
                else
                {
                    result += data.FightPoint;
                }
               
            }
            else
            {
                if (GameRuntimeData.IsServant(lineup.position))
                {
                    if (type==6)
                    {
                        result += data.ServantFightPoint;
                    }
                }
                else
                {
                    if (type == 1)
                    {
                        result += data.BaseFightPoint;
                    }
                    else if (type == 2)
                    {
                        result += data.EquipFightPoint;
                    }
                    else if (type == 3)
                    {
                        result += data.SkillFightPoint;
                    }
                    else if (type == 4)
                    {
                        result += data.RelationFightPoint;
                    }
                    else if (type == 5)
                    {
                        result += data.GongHuiFightPoint;
                    }
                }
              
            }
            
        }
        return result;
    }
    
    void OnBtnBack(GameObject go)
    {
        // Returns to the previous state when the parent can roll back; otherwise goes to the main
        // menu on its MainStage page.
        if (stateParent.CanRollback() == false)
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            return;
        }
        stateParent.RollbackState();
    }
    
    public override void OnLeave()
    {
        // Only ui is released; mShare still refers to this instance after leaving, so share can
        // still return it.
        base.OnLeave();

        //进行ui上的释放
        ui = null;
    }
    
    public override void OnUpdate()
    {
        // Forwards the per-frame update to current when it is set.
        if (current)
        {
            current.OnUpdate();
        }
    }

    public static StatePowerStrong share
    {
        get
        {
            // Returns the instance stored by the last OnEnter.
            return mShare;
        }
    }

    protected void CreateUI()
    {
        // Creates the UI root from this prefab path, then reads the view component from uiroot;
        // Init depends on both.
        CreateUIRoot("ui_new/ui_widget_power_strong");
        ui = uiroot.GetComponent<ui_widget_power_strong>();
    }
    
}
