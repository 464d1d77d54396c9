/*
 * Drives a union star-robbing screen and defines helpers for a union mine view: two notice structs
 * that pair a time with text, a card avatar item, and a mine cart that draws its health, moves
 * right each frame and destroys itself after the mine time. On entry the scene state registers a
 * battle-prepare child state, builds the ui_rob_star root, then asks the server for a page of
 * unions. The reply fills the page buttons and six map slots. Clicking a union fetches its sorted
 * members, clicking a member opens its three star buttons, and a star button sends a battle
 * request whose reply switches to the battle manager. mSociatyConfigList, mCurUnionConfig,
 * mCurUnionPlayer and the page counters are shared by all these steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using Card2pb;

/// <summary>
/// 通知
/// </summary>
/// 
public struct UnionMineNotice
{

    public int time;
    public string str;

    public UnionMineNotice( int time, string str )
    {
        this.time = time;
        this.str = str;
    }
}

/// <summary>
/// 守卫通知
/// </summary>
/// 
public struct UnionMineCarEndNotice
{

    public int time;
    public string str;

    public UnionMineCarEndNotice( int time, string str )
    {
        this.time = time;
        this.str = str;
    }
}

/// <summary>
///  卡牌 头像Item 
/// </summary>
public class UnionMineHeroItem : MonoBehaviour
{

    /// <summary>
    /// Keeps the card last given to InitCardItem so later code can tell which card this item shows.
    /// </summary>
    public UserCardData card;

    /// <summary>
    /// Looks up four children by name on every call, so the prefab must contain label_level,
    /// sprite_vocation, pgo_icon and mask; IsChoose only toggles the mask.
    /// </summary>
    public void InitCardItem( UserCardData usd, bool IsChoose = false )
    {
        UILabel level = GenericHelper.FindChildWidgetByName<UILabel>( gameObject, "label_level" );
        UISprite sprite_icon = GenericHelper.FindChildWidgetByName<UISprite>( gameObject, "sprite_vocation" );
        GameObject pgo_icon = GenericHelper.FindChildByName( gameObject, "pgo_icon" );
        GameObject mask = GenericHelper.FindChildByName( gameObject, "mask" );

        this.card = usd;

        level.text = usd.level.ToString();
        // The sprite name is built from the card's race, e.g. race 3 gives element_bg_3, so the
        // atlas needs one sprite per race value.
        sprite_icon.spriteName = "element_bg_" + usd.Card.race;
        mask.SetActive( IsChoose );

        // The icon widget draws the card through a RewardInfo built from the same card data.
        Icons icon = Icons.Get( pgo_icon );
        RewardInfo r = new RewardInfo( usd );
        icon.Init( r );

    }
}



public class UnionMineTruck : MonoBehaviour
{

    /// <summary>
    /// The cart's view component, fetched again from this GameObject in both InitCar and UpdateCar.
    /// </summary>
    public union_mine ui;
    /// <summary>
    /// Latest server record for this cart; its user_id decides whether the highlight is shown.
    /// </summary>
    public Card2pb.GetSociatyMineInfoResponse minecar;
    /// <summary>
    /// Set only in InitCar; Update destroys the cart once elapsed server time exceeds mine_time,
    /// and only while this is above zero.
    /// </summary>
    public int Startime;
    /// <summary>
    /// Supplies the y coordinate that Update applies to the cart every frame.
    /// </summary>
    public GameObject endposition;

    /// <summary>
    /// Seconds from now until start_time plus 120, e.g. start 1000 and server time 1050 give 70; it
    /// turns negative once that point has passed.
    /// </summary>
    public float timedelay;

    /// <summary>
    /// First-time setup: besides drawing the cart it stores Startime, timedelay and endposition,
    /// which Update reads every frame, so it must run before the first Update.
    /// </summary>
    public void InitCar( Card2pb.GetSociatyMineInfoResponse truck, GameObject endpositopn, Vector3 currentposition )
    {
        this.minecar = truck;
        this.Startime = truck.start_time;


        float stime = ( truck.start_time + 120 ) - GameRuntimeData.userinfo.now_server_time;
        timedelay = stime;
        this.endposition = endpositopn;
        ui = this.gameObject.GetComponent<union_mine>();

        //查找Car表
        Card2pb.SociatyMineCar mtruck = GameInfoDatabase.info.sociatyMineCar.Find( delegate ( Card2pb.SociatyMineCar x ) { return x.id == truck.car_id; } );

        // One of five cart models is shown, chosen by the table row's quality from 1 to 5; any
        // other quality hides all five.
        ui.pgo_cart01.SetActive( mtruck.quality == 1 );
        ui.pgo_cart02.SetActive( mtruck.quality == 2 );
        ui.pgo_cart03.SetActive( mtruck.quality == 3 );
        ui.pgo_cart04.SetActive( mtruck.quality == 4 );
        ui.pgo_cart05.SetActive( mtruck.quality == 5 );

        // The name gets the first color tag only when the cart belongs to the player's own union
        // and to the current area; otherwise it gets the second.
        if( truck.sociaty_id == GameRuntimeData.userinfo.sociaty_id && truck.area == GameRuntimeData.AreaId )
        {
            ui.label_truck_name.text = "[0096ff][ " + truck.sociaty_name + " ] " + truck.name + "[-]";
        }
        else
        {
            ui.label_truck_name.text = "[ff0000][ " + truck.sociaty_name + " ] " + truck.name + "[-]";
        }

        // Remaining hp is the table hp minus damage taken, plus skill_hp when that is positive.
        // E.g. hp 1000, attack_hp 300 and skill_hp 200 give 900 of 1200, so the slider is 0.75.
        int hp = mtruck.hp - truck.attack_hp;

        if( truck.skill_hp > 0 )
        {
            hp = mtruck.hp - truck.attack_hp + truck.skill_hp;
        }

        // The denominator always adds skill_hp, so the bar is measured against the boosted
        // maximum.
        ui.pgo_progress_life.GetComponent<UISlider>().value = (float)hp / ( (float)mtruck.hp + (float)truck.skill_hp );//这里要把buff加成算进去


        ui.texture_head.mainTexture = ResManager.LoadTexture( GameRuntimeData.userinfo.head );
        // The player's head texture is assigned, but its object is kept hidden.
        ui.texture_head.gameObject.SetActive( false );


        int totalHp = mtruck.hp + truck.skill_hp;

        ui.label_blood.text = string.Format( "{0}/{1}", hp, totalHp );

        ui.texture_unionicon.mainTexture = ResManager.LoadTexture( truck.head );


        //高亮自己
        GameObject pgo_hightlight = GenericHelper.FindChildByName( this.gameObject, "highlight" );
        // Only the cart whose user_id matches the logged-in player is highlighted.
        pgo_hightlight.SetActive( minecar.user_id == GameRuntimeData.userinfo.id );

        //最后做特效
        GameObject smokefx = GenericHelper.FindChildByName( ui.gameObject, "fx_smoke" );
        // Smoke appears once remaining hp reaches zero or less.
        smokefx.SetActive( hp <= 0 );

    }

    /// <summary>
    /// 更新马车的血量
    /// </summary>
    /// <param name="truck"></param>
    public void UpdateCar( Card2pb.GetSociatyMineInfoResponse truck )
    {
        minecar = truck;

        ui = this.gameObject.GetComponent<union_mine>();

        SociatyMineCar response = GameInfoDatabase.info.sociatyMineCar.Find(delegate (Card2pb.SociatyMineCar x) { return x.id == truck.car_id; } );

        ui.pgo_cart01.SetActive( response.quality == 1 );
        ui.pgo_cart02.SetActive( response.quality == 2 );
        ui.pgo_cart03.SetActive( response.quality == 3 );
        ui.pgo_cart04.SetActive( response.quality == 4 );
        ui.pgo_cart05.SetActive( response.quality == 5 );

        // The same hp rule as InitCar: table hp minus attack_hp, with skill_hp added only when
        // positive.
        int hp = response.hp - truck.attack_hp;

        if(truck.skill_hp>0){
            hp = response.hp - truck.attack_hp + truck.skill_hp;
        }

        ui.pgo_progress_life.GetComponent<UISlider>().value = ((float)hp / ((float)response.hp+(float)truck.skill_hp));
        
        ui.texture_head.mainTexture=ResManager.LoadTexture(GameRuntimeData.userinfo.head);
        ui.texture_head.gameObject.SetActive( false );

        int totalHp = response.hp + truck.skill_hp;

        ui.label_blood.text = string.Format( "{0}/{1}", hp, totalHp);

        ui.texture_unionicon.mainTexture = ResManager.LoadTexture(truck.head);


        //高亮自己
        GameObject pgo_hightlight = GenericHelper.FindChildByName(this.gameObject,"highlight",true);
        pgo_hightlight.SetActive(minecar.user_id==GameRuntimeData.userinfo.id);

        GameObject smokefx = GenericHelper.FindChildByName(ui.gameObject,"fx_smoke",true);
        smokefx.SetActive( hp <= 0 );
    }

    /// <summary>
    /// Moves the cart along x by TruckSpeed units per second scaled by frame time, e.g. speed 50
    /// with a 0.02 s frame adds 1. y is snapped to endposition and z is set to zero.
    /// </summary>
    public void Update(){

        float x=this.gameObject.transform.localPosition.x;

        x += UnionMine.share.TruckSpeed * Time.deltaTime;


        this.gameObject.transform.localPosition = new Vector3(x, endposition.transform.localPosition.y,0);//汽车到的位置设为最后的敌人

        // Expiry is measured in server time. With Startime 0 the second condition fails, so the
        // cart is never destroyed here.
        if( (GameRuntimeData.userinfo.now_server_time - Startime ) >GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time && Startime > 0 )
        {
            Destroy( this.gameObject );
        }
    }
}


/// <summary>
/// 公会收藏
/// </summary>
public class UnionRobStar : SceneState
{
    protected LoadingUI mLoadingUI;

    /// <summary>
    /// Set in OnEnter, so the static share points at the most recently entered instance.
    /// </summary>
    protected static UnionRobStar mShare;
    public static UnionRobStar share { get { return mShare; } }

    /// <summary>
    /// Child state created in AddStates; ToBattlePrepare switches to it.
    /// </summary>
    protected StateBattlePrepare mStateBattlePrepare;

    protected ui_rob_star ui;

    /// <summary>
    /// Sprite names for the star buttons: ann2 is used when the member has too few stars for that
    /// button, ann1 otherwise.
    /// </summary>
    private string new_all_zr_ann1 = "new_all_zr_ann1";
    private string new_all_zr_ann2 = "new_all_zr_ann2";
    /// <summary>
    /// Six map slots in a fixed order; slot i shows mSociatyConfigList[i] of the current page.
    /// </summary>
    private MapRobStarInfo[] mapRobStarUnion;
    private RobMemberInfo[] robMemberInfo;
    /// <summary>
    /// Unions on the current page, replaced by the server list in each GetAllUnionInfos reply.
    /// </summary>
    private List<SociatyConfig> mSociatyConfigList = new List<SociatyConfig>();
    /// <summary>
    /// Members of the last fetched union, sorted in the GetUnionMemberInfos reply.
    /// </summary>
    private List<SociatyPlayer> mSociatyPlayerList = new List<SociatyPlayer>();
    /// <summary>
    /// Page buttons in page order; a button's list index equals its zero-based page index, which
    /// PageCondition relies on.
    /// </summary>
    private List<GameObject> mUnionItemList = new List<GameObject>();
    private List<GameObject> mMemberItemList = new List<GameObject>();
    private UIScrollView unionscrollview;
    private UIScrollView memberscrollview;
    private SociatyRobStarConfig mSociatyRobStarConfig;
    /// <summary>
    /// Set from the server's count in each reply and reset to 0 before each request.
    /// </summary>
    private int mPage;//同盟总页数
    private int mMemberPage;//成员信息总页数
    /// <summary>
    /// Zero-based; wraps around in OnBtnMemberChange.
    /// </summary>
    public int mCurPage;//同盟当前页数
    private int mCurMemberPage;//成员信息当前页数
    public SociatyConfig mCurUnionConfig;
    /// <summary>
    /// The player's own union id, read in Init; members of this union cannot be selected for a
    /// fight.
    /// </summary>
    private int OwnUnionId;
    private SociatyPlayer mCurUnionPlayer;

    #region SceneState

    public override void OnEnter()
    {
        mShare = this;

        //最后调用创建UI的部分，把UI的部分跟initButton放到一起,把这几个分开
        AddStates();
        // CreateUI must run before Init, which reads the ui labels and buttons; AddStates runs
        // first so the child state exists.
        CreateUI();
        Init();
    }

    public override void OnUpdate()
    {
        // Forwards updates only while a child state is active.
        if( current )
        {
            current.OnUpdate();
        }
    }

    //初始化
    private void Init()
    {
        OwnUnionId = GameRuntimeData.GameUserInfo.userSociaty.id;
        mSociatyRobStarConfig = GameInfoDatabase.gameinfoConfig.sociatyRobStarConfig;
        ui.label_rob_times.text = string.Empty;
        // The config's start and end times fill the localized format string.
        ui.label_rob_start_time.text = string.Format( MLString.Rob_StartTime, mSociatyRobStarConfig.startTime, mSociatyRobStarConfig.endTime );
        ui.label_rob_reward_time.text = string.Format( MLString.Rob_RewardTime, mSociatyRobStarConfig.rewardTime );
        List<RobType> typeList = mSociatyRobStarConfig.battle_type;
        // The three bonus labels are filled only when at least three battle types exist; they show
        // each rate divided by 100, and otherwise all three are blanked.
        if( typeList.Count >= 3 )
        {
            ui.label_attr1.text = string.Format( MLString.RobAttrAdd, typeList[0].fight_point_rate / 100 );
            ui.label_attr2.text = string.Format( MLString.RobAttrAdd, typeList[1].fight_point_rate / 100 );
            ui.label_attr3.text = string.Format( MLString.RobAttrAdd, typeList[2].fight_point_rate / 100 );
        }
        else
        {
            ui.label_attr1.text = string.Empty;
            ui.label_attr2.text = string.Empty;
            ui.label_attr3.text = string.Empty;
        }

        //ScrollView
        unionscrollview = GenericHelper.FindChildByName( ui.gameObject, "UnionScrollView" ).GetComponent<UIScrollView>();
        memberscrollview = GenericHelper.FindChildByName( ui.gameObject, "ScrollView_UnionMember" ).GetComponent<UIScrollView>();

        //初始化战痕地图
        InitRobMap();

        //初始化战痕数据
        UpdateRobStar();

        //返回
        GenericHelper.NGUIOnClickSound( ui.btn_back.gameObject, OnBtnBack, string.Empty );
        GenericHelper.NGUIOnClickSound( ui.btn_member_back.gameObject, OnBtnMemberBack, string.Empty );
        GenericHelper.NGUIOnClickSound( ui.btn_info_back.gameObject, OnBtnMemberInfoBack, string.Empty );
        //帮助
        GenericHelper.NGUIOnClickSound( ui.btn_help.gameObject, OnBtnHelp, string.Empty );
        //查看
        GenericHelper.NGUIOnClickSound( ui.btn_research.gameObject, GoToMyUnion, string.Empty );
        //排行
        GenericHelper.NGUIOnClickSound( ui.btn_star_rank.gameObject, OnBtnRobRank, string.Empty );
        //推荐路线
        GenericHelper.NGUIOnClickSound( ui.btn_rob_line.gameObject, OnBtnRobLine, string.Empty );
        //战痕
        GenericHelper.NGUIOnClickSound( ui.btn_robstar1.gameObject, OnBtnRobStar1, string.Empty );
        GenericHelper.NGUIOnClickSound( ui.btn_robstar2.gameObject, OnBtnRobStar2, string.Empty );
        GenericHelper.NGUIOnClickSound( ui.btn_robstar3.gameObject, OnBtnRobStar3, string.Empty );
        //同盟战痕成员的翻页
        GenericHelper.NGUIOnClickSound( ui.btn_member_left.gameObject, go => OnBtnMemberChange( 1 ) );
        GenericHelper.NGUIOnClickSound( ui.btn_member_right.gameObject, go => OnBtnMemberChange( 2 ) );


    }

    //初始化战痕地图
    private void InitRobMap()
    {
        // Attaches a map component to each of six widgets in a fixed order; the order decides
        // which list entry each slot shows.
        mapRobStarUnion = new MapRobStarInfo[]
        {
            MapRobStarInfo.Attach( ui.widget_unionicon_q1a ),
            MapRobStarInfo.Attach( ui.widget_unionicon_q2a ),
            MapRobStarInfo.Attach( ui.widget_unionicon_q3a ),
            MapRobStarInfo.Attach( ui.widget_unionicon_q4b ),
            MapRobStarInfo.Attach( ui.widget_unionicon_q5b ),
            MapRobStarInfo.Attach( ui.widget_unionicon_q6b )
        };

        for( int i = 0; i < mapRobStarUnion.Length; i++ )
        {
            MapRobStarInfo map = mapRobStarUnion[i];
            // Slot clicks go to OnClickUnion, where a null config clears the selection.
            map.SetOnClick( OnClickUnion );
        }
        // Requests page mCurPage, which is 0 on the first entry, with the default type, which
        // selects no union.
        GetAllUnionInfos( mCurPage );
    }

    //更新战痕信息
    private void UpdateRobStar()
    {
        // Attempts left are shown as current over maximum; without config the label stays blank.
        if( mSociatyRobStarConfig != null )
        {
            ui.label_rob_times.text = string.Format( MLString.Rob_PerTimes, GameRuntimeData.userinfo.rob_star, mSociatyRobStarConfig.robStarNum );
        }
        else
        {
            ui.label_rob_times.text = string.Empty;
        }

        if( mCurUnionConfig != null )
        {
            ui.label_robstar_name.text = mCurUnionConfig.name;
            ui.label_can_rob.text = MLString.RobStarLeft;
            // Stars left are shown over userCount times starNum, e.g. 20 members and starNum 3
            // show x/60.
            ui.label_star_left.text = string.Format( "{0}/{1}", mCurUnionConfig.sociatyStarNum, mCurUnionConfig.userCount * mSociatyRobStarConfig.starNum );
            ui.label_time_title.text = MLString.RobStarTimes;
            ui.label_memeber_time.text = string.Format( "{0}/{1}", GameRuntimeData.userinfo.rob_star, mSociatyRobStarConfig.robStarNum );
        }
        if( mCurUnionPlayer != null )
        {
            ui.label_info_name.text = mCurUnionPlayer.nickname;
            ui.label_info_power.text = string.Format( MLString.RobMemberPower, mCurUnionPlayer.fight_point );
            ui.label_robstar1.text = string.Format( MLString.RobStarType, 1 );
            ui.label_robstar2.text = string.Format( MLString.RobStarType, 2 );
            ui.label_robstar3.text = string.Format( MLString.RobStarType, 3 );
            // Button n lights up only when perStarNum is at least 4 minus n: perStarNum 2 leaves
            // button 1 dark and lights buttons 2 and 3. OnBtnRobStar1 to 3 enforce the same
            // thresholds.
            ui.btn_robstar1.gameObject.GetComponent<UISprite>().spriteName = mCurUnionPlayer.perStarNum < 3 ? new_all_zr_ann2 : new_all_zr_ann1;
            ui.btn_robstar2.gameObject.GetComponent<UISprite>().spriteName = mCurUnionPlayer.perStarNum < 2 ? new_all_zr_ann2 : new_all_zr_ann1;
            ui.btn_robstar3.gameObject.GetComponent<UISprite>().spriteName = mCurUnionPlayer.perStarNum < 1 ? new_all_zr_ann2 : new_all_zr_ann1;
            ui.sprite_info_star1.spriteName = mCurUnionPlayer.perStarNum < 3 ? "dark_star" : "star";
            ui.sprite_info_star2.spriteName = mCurUnionPlayer.perStarNum < 2 ? "dark_star" : "star";
            ui.sprite_info_star3.spriteName = mCurUnionPlayer.perStarNum < 1 ? "dark_star" : "star";
        }
    }

    /// <summary>
    /// Rebuilds the page buttons from scratch, one per page reported in mPage; with no pages the
    /// whole pager is hidden.
    /// </summary>
    private void UpdateUnionPage()
    {
        if( mUnionItemList.Count > 0 )
        {
            ClearUnionItemList();
        }

        if( mPage > 0 )
        {
            for( int i = 0; i < mPage; i++ )
            {
                // The loop index is copied to a local so each click lambda keeps its own page
                // instead of the final loop value.
                int index = i;
                GameObject pgo = NGUITools.AddChild( ui.grid_union.gameObject, ui.pgo_union_item );
                pgo.SetActive( true );
                pgo.name = "union_" + ( index + 1 );
                // The label is one-based while mCurPage stays zero-based, e.g. index 0 shows 1.
                pgo.transform.Find( "Label_page_num" ).GetComponent<UILabel>().text = ( index + 1 ).ToString();
                mUnionItemList.Add( pgo );
                GenericHelper.NGUIOnClickSound( pgo, go =>
                {
                    mCurPage = index;
                    // A page click requests that page with the default type, so no union is
                    // selected automatically.
                    GetAllUnionInfos( index );
                    PageCondition( index );
                } );
            }
            ui.grid_union.repositionNow = true;
            // Marks the stored current page after the rebuild; if mCurPage is past the new count,
            // no button is marked.
            PageCondition( mCurPage );
            ui.pgo_page.gameObject.SetActive( true );

        }
        else
        {
            ui.pgo_page.gameObject.SetActive( false );
        }
    }

    //同盟的页码记录
    private void PageCondition( int index )
    {
        if( mUnionItemList.Count > 0 )
        {
            for( int i = 0; i < mUnionItemList.Count; i++ )
            {
                if( i == index )
                {
                    mUnionItemList[i].transform.Find( "sprite_select" ).gameObject.SetActive( true );
                }
                else
                {
                    mUnionItemList[i].transform.Find( "sprite_select" ).gameObject.SetActive( false );

                }
            }
        }
    }

    //同盟成员页码记录
    private void MemberPageCondition( int index )
    {
        if( mMemberItemList.Count > 0 )
        {
            for( int i = 0; i < mMemberItemList.Count; i++ )
            {
                if( i == index )
                {
                    mMemberItemList[i].transform.Find( "sprite_member_select" ).gameObject.SetActive( true );
                }
                else
                {
                    mMemberItemList[i].transform.Find( "sprite_member_select" ).gameObject.SetActive( false );

                }
            }
        }
    }

    //更新地图的同盟信息
    private void UpdateMapConfig()
    {
        // Slot i gets list entry i when it exists and null otherwise, e.g. four unions leave slots
        // 4 and 5 empty.
        if( mapRobStarUnion != null )
        {
            for( int i = 0; i < mapRobStarUnion.Length; i++ )
            {
                MapRobStarInfo map = mapRobStarUnion[i];
                if( mSociatyConfigList.Count > 0 )
                {
                    if( i <= mSociatyConfigList.Count - 1 )
                    {
                        SociatyConfig sociatyConfig = mSociatyConfigList[i];
                        map.UpdateConfig( sociatyConfig );
                    }
                    else
                    {
                        map.UpdateConfig( null );
                    }
                }
                else
                {
                    map.UpdateConfig( null );
                }
            }
        }
    }

    //战盟成员信息
    private void UpdateUnionMemberConfig( int page )
    {
        if( mMemberItemList.Count > 0 )
        {
            ClearMemberItemList();
        }
        memberscrollview.ResetPosition();
        if( mSociatyPlayerList != null && mSociatyPlayerList.Count > 0 )
        {
            for( int i = 0; i < mSociatyPlayerList.Count; i++ )
            {
                int index = i;
                GameObject ob = NGUITools.AddChild( ui.grid_unionmember.gameObject, ui.widget_membericon_q6a );
                ob.SetActive( true );
                ob.name = "member_" + ( index + 1 );
                // Each item shows one player and sends clicks to OnClickMember.
                RobMemberInfo.Attach( ob ).UpdateConfig( mSociatyPlayerList[index] );
                RobMemberInfo.Attach( ob ).SetOnClick( OnClickMember );
                mMemberItemList.Add( ob );
            }
            ui.grid_unionmember.repositionNow = true;
        }
    }

    //取所有同盟信息
    public void GetAllUnionInfos( int index, int type = 100 )
    {
        if( mSociatyConfigList.Count > 0 )
        {
            mSociatyConfigList.Clear();
        }
        if( mPage > 0 )
        {
            mPage = 0;
        }
        GetAllSociatyInfoRequest request = new GetAllSociatyInfoRequest();
        request.page = index;
        WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<GetAllSociatyInfoRequest, GetAllSociatyInfoResponse>( WWWURL.game_url + "SociatyRobStar/getAllSociatyInfo", request, r =>
       {
           mPage = r.count;
           UpdateUnionPage();
           if( r.sociatys != null )
           {
               mSociatyConfigList = r.sociatys;
               UpdateMapConfig();
               // Type 1 comes from stepping left past the first union, so the previous page opens
               // on its last union.
               if( type == 1 )
               {
                   mCurUnionConfig = mSociatyConfigList[mSociatyConfigList.Count - 1];
                   OnClickUnion( mCurUnionConfig );
               }
               if( type == 2 )
               {
                   mCurUnionConfig = mSociatyConfigList[0];
                   OnClickUnion( mCurUnionConfig );
               }
               if( type == 3 )
               {
                   // Type 3 refreshes the selection from the new data; if the id is not on the
                   // page, the old object stays selected.
                   foreach( var sociaty in mSociatyConfigList )
                   {
                       if( sociaty.id == mCurUnionConfig.id )
                       {
                           mCurUnionConfig = sociaty;
                           break;
                       }
                   }
                   OnClickUnion( mCurUnionConfig );
               }
           }
           else
           {
               Debug.LogError( "r.sociatys is null" );
           }
       } );
    }

    //取同盟成员信息
    private void GetUnionMemberInfos( int sid, bool showmember = false )
    {
        if( mSociatyPlayerList.Count > 0 )
        {
            mSociatyPlayerList.Clear();
        }
        if( sid == GameRuntimeData.GameUserInfo.userSociaty.id )
        {
            ui.btn_research.gameObject.SetActive( false );
        }
        else
        {
            ui.btn_research.gameObject.SetActive( true );
        }

        GetSociatyInfoRequest request = new GetSociatyInfoRequest();
        request.sid = sid;
        WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<GetSociatyInfoRequest, GetSociatyInfoResponse>( WWWURL.game_url + "SociatyRobStar/getSociatyInfo", request, r =>
        {
            if( r.all != null )
            {
                mSociatyPlayerList = r.all;
                if( mSociatyPlayerList.Count > 0 )
                {
                    // Orders by fight_point descending, then perStarNum descending, then id
                    // descending, e.g. two players with 5000 power and 3 and 1 stars put the
                    // 3-star player first.
                    mSociatyPlayerList.Sort( ( x, y ) =>
                    {
                        if( x.fight_point == y.fight_point )
                        {
                            if( x.perStarNum == y.perStarNum )
                            {
                                return y.id.CompareTo( x.id );
                            }
                            return y.perStarNum.CompareTo( x.perStarNum );
                        }
                        return y.fight_point.CompareTo( x.fight_point );
                    } );
                }
                // Page count is the ceiling of count over 10: 25 members give 2.5 against 2, so 3
                // pages; 20 give exactly 2.
                float i = mSociatyPlayerList.Count / 10.0f;
                int j = mSociatyPlayerList.Count / 10;
                mMemberPage = i > j ? j + 1 : j;
                UpdateUnionMemberConfig( mCurMemberPage );
                if( showmember )
                {
                    ui.pgo_robstar_member.gameObject.SetActive( true );
                }
            }
            // If the reply's sociatys contains the player's own union, that entry becomes
            // mCurUnionConfig, so after this reply the current union can be the player's own even
            // when another was requested.
            if( r.sociatys != null && r.sociatys.Count > 0 )
            {
                foreach( var sociaty in r.sociatys )
                {
                    if( sociaty.id == GameRuntimeData.GameUserInfo.userSociaty.id )
                    {
                        mCurUnionConfig = sociaty;
                        UpdateRobStar();
                        break;
                    }
                }
            }
            ui.label_union_rob.text = MLString.RobStarNum;
            ui.label_union_robnum.text = r.starNum.ToString();
        } );
    }

    //清理同盟列表
    void ClearUnionItemList()
    {
        foreach( GameObject go in mUnionItemList )
        {
            if( go != null )
            {
                GameObject.Destroy( go.gameObject );
            }
        }
        mUnionItemList.Clear();
    }

    //清理同盟成员列表
    void ClearMemberItemList()
    {
        foreach( GameObject go in mMemberItemList )
        {
            if( go != null )
            {
                GameObject.Destroy( go.gameObject );
            }
        }
        mMemberItemList.Clear();
    }

    //选择同盟
    public void OnClickUnion( SociatyConfig unionConfig )
    {
        if( unionConfig == null )
        {
            mCurUnionConfig = null;
            return;
        }
        mCurUnionConfig = unionConfig;
        GetUnionMemberInfos( unionConfig.id, true );
        UpdateRobStar();
    }

    //选择同盟成员
    private void OnClickMember( SociatyPlayer player )
    {
        if( player == null )
        {
            mCurUnionPlayer = null;
            return;
        }
        mCurUnionPlayer = player;

        if( mCurUnionConfig.id == OwnUnionId )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobOwnSideStarTip );
            return;
        }
        UpdateRobStar();
        ui.pgo_member_info.gameObject.SetActive( true );
    }

    private void OnBtnRobLine( GameObject go )
    {
        // Tags the prepare state with the rob-star battle type before switching to it.
        mStateBattlePrepare.mBattleType = BattleType.UnionRobStar;
        ToBattlePrepare();
    }

    private void OnBtnRobRank( GameObject go )
    {
        StateRobStarRank.Create( uiroot ).Init();
    }



    //切换战痕队员
    private void OnBtnMemberChange( int type )
    {
        for( int i = 0; i < mSociatyConfigList.Count; i++ )
        {
            if( mSociatyConfigList[i].id == mCurUnionConfig.id )
            {
                mCurMemberPage = 0;
                if( type == 1 )
                {
                    if( i - 1 >= 0 )
                    {
                        mCurUnionConfig = mSociatyConfigList[i - 1];
                        OnClickUnion( mCurUnionConfig );
                    }
                    if( i - 1 < 0 && mPage > 0 )
                    {
                        if( mCurPage - 1 < 0 )
                        {
                            mCurPage = mPage - 1;
                        }
                        else
                        {
                            mCurPage--;
                        }
                        GetAllUnionInfos( mCurPage, type );
                        PageCondition( mCurPage );
                    }

                }
                if( type == 2 )
                {
                    if( i + 1 < mSociatyConfigList.Count )
                    {

                        mCurUnionConfig = mSociatyConfigList[i + 1];
                        OnClickUnion( mCurUnionConfig );
                    }
                    if( i + 1 >= mSociatyConfigList.Count && mPage > 0 )
                    {
                        if( mCurPage + 1 > mPage - 1 )
                        {
                            mCurPage = 0;
                        }
                        else
                        {
                            mCurPage++;
                        }
                        GetAllUnionInfos( mCurPage, type );
                        PageCondition( mCurPage );
                    }
                }
                break;
            }

        }

    }

    /// <summary>
    /// Checks run in order: attempts left, then at least 3 stars on the member, then ttl, where a
    /// positive ttl blocks the fight; only after all pass is a type 1 fight started.
    /// </summary>
    private void OnBtnRobStar1( GameObject go )
    {
        if( GameRuntimeData.userinfo.rob_star <= 0 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobTimeUseOutTip );
            return;
        }
        if( mCurUnionPlayer.perStarNum < 3 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobStarNotSelectTip );
            return;
        }
        if( mCurUnionPlayer.ttl > 0 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.MemberBeRobedTip );
            return;
        }

        OnRobFight( 1 );
    }
    /// <summary>
    /// Same checks as OnBtnRobStar1, with a threshold of 2 stars.
    /// </summary>
    private void OnBtnRobStar2( GameObject go )
    {
        if( GameRuntimeData.userinfo.rob_star <= 0 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobTimeUseOutTip );
            return;
        }
        if( mCurUnionPlayer.perStarNum < 2 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobStarNotSelectTip );
            return;
        }
        if( mCurUnionPlayer.ttl > 0 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.MemberBeRobedTip );
            return;
        }
        OnRobFight( 2 );
    }
    /// <summary>
    /// Same checks as OnBtnRobStar1, with a threshold of 1 star.
    /// </summary>
    private void OnBtnRobStar3( GameObject go )
    {
        if( GameRuntimeData.userinfo.rob_star <= 0 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobTimeUseOutTip );
            return;
        }
        if( mCurUnionPlayer.perStarNum < 1 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.RobStarNotSelectTip );
            return;
        }
        if( mCurUnionPlayer.ttl > 0 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.MemberBeRobedTip );
            return;
        }
        OnRobFight( 3 );
    }

    //挑战
    private void OnRobFight( int type )
    {
        BattleStatus.RobStarAttackType = type;

        BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
        request.enemy_id = mCurUnionPlayer.id;
        request.type = "sociaty_rob_star";
        request.battle_type = type;
        GameRuntimeData.RobStarEnemyId = mCurUnionPlayer.id;
        WWWRequest wwwrequest = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>( WWWURL.getBattleCardsProperty, request, delegate ( BattleCardsPropertyResponse response )
           {
              // The reply passes through BattleManager.share.JsonResponse before ToBattle sees it.
              response = BattleManager.share.JsonResponse( response );
              ToBattle( response );
           } );
    }

    /// <summary>
    /// A null reply is only logged, and status 3 shows the already-robbed tip; any other reply
    /// fills the battle statics and switches to the battle manager.
    /// </summary>
    private void ToBattle( BattleCardsPropertyResponse response )
    {
        if( response == null )
        {
            Debug.LogError( "can not parse BattleCardsPropertyRangeResponse" );
            return;
        }

        if( response.status == 3 )
        {
            MessageBoxMgr.instance.PopTip( string.Empty, MLString.MemberBeRobedTip );
            return;
        }

        BattleStatus.isRealtime = false;
        BattleStatus.battleInfo = response;
        GameRuntimeData.currentStage = 9999;
        BattleStatus.battleType = BattleType.UnionRobStar;
        StateManager.share.ToBattleManager();
    }

    //GoToMyUnion
    private void GoToMyUnion( GameObject go )
    {
        int curId = GameRuntimeData.GameUserInfo.userSociaty.id;
        foreach( var sociaty in mSociatyConfigList )
        {
            if( sociaty.id == curId )
            {
                mCurUnionConfig = sociaty;
                UpdateRobStar();
            }
        }
        GetUnionMemberInfos( GameRuntimeData.GameUserInfo.userSociaty.id, false );
    }

    private void OnBtnMemberBack( GameObject go )
    {
        // Resets the scroll position before hiding, so the panel reopens at the top.
        memberscrollview.ResetPosition();
        ui.pgo_robstar_member.gameObject.SetActive( false );
    }
    private void OnBtnMemberInfoBack( GameObject go )
    {
        ui.pgo_member_info.gameObject.SetActive( false );
    }

    private void OnBtnBack( GameObject go )
    {
        // Clears the lobby's child state and shows the lobby again.
        StateUnionLobby.share.ToNull();
        StateUnionLobby.share.Show();
    }

    private void OnBtnHelp( GameObject go )
    {
        WidgetStateHelp.Create( this, MLString.RobStarHelp );
    }

    public override void OnLeave()
    {
        // Base cleanup runs first, then the ui reference is dropped.
        base.OnLeave();

        ui = null;
    }

    void ToState(){
        // Switches to no active child state, so OnUpdate forwards nothing.
        ChangeState( null, true );
    }
    #endregion

    //状态管理 
    public void ToBattlePrepare()
    {
        ChangeState( mStateBattlePrepare, true );
    }

    public void ToNull()
    {
        ChangeState( null, true );
    }
    //adds child states
    protected void AddStates()
    {
        // Registers the battle-prepare child, then ToState leaves no child active until
        // ToBattlePrepare is called.
        mStateBattlePrepare = AddChild<StateBattlePrepare>();
        ToState();
    }
    protected void CreateUI()
    {
        // Creates the UI root from the named prefab; ui is then read from that root and is used by
        // every handler.
        CreateUIRoot( "ui_rob_star" );

        ui = uiroot.GetComponent<ui_rob_star>();
    }
}
