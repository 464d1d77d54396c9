/*
 * Runs a team formation screen. It builds a 3D grid of nine slots plus one preview slot, fills the
 * grid from the saved battle line for groupType, and lets the player drag heroes between slots,
 * drag them onto the grid from a hero list, or drag them off the grid to remove them. Every
 * handler edits the shared lists mainCardData and slaveCardData. CalculateFightPoint recomputes
 * slot limits and power after each change, and SaveTeam turns both lists into one formation
 * request before every exit. Each frame, OnUpdate runs UpdateTouchPlayer and then DragPlayer,
 * while active tutorial guide steps override many placement branches.
 */
using System;
using Card2pb;
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections.Generic;

public class StateTeam : SceneState
{
    /// <summary>
    /// Indices 0 to 8 are the nine grid slots, each with a Plane and Plane_light. Index 9 is the
    /// preview slot that CreateModel fills when a hero is dragged in from the list. Init skips the
    /// plane lookup for index 9, so it has no planes.
    /// </summary>
    private TeamPoint[] points = new TeamPoint[10];
    /// <summary>
    /// Decides which battle line is loaded and saved, and is sent as the request type.
    /// group_challenge also hides the change button and leaves servant power out of fightPoint.
    /// </summary>
    public  GroupType groupType;
    /// <summary>
    /// Picked by OnBack to choose which screen to return to once the save succeeds.
    /// </summary>
    public FromWhere mFrom;
    /// <summary>
    /// 3D slot rig loaded in Init and shifted 1000 units along x. OnLeave destroys it.
    /// </summary>
    private GameObject mHero3d;
    private GameObject mScene3d;
    /// <summary>
    /// Saved battle line entries for groupType. GetUserCardData searches this list by position, so
    /// it must be filled before that call.
    /// </summary>
    private List<Lineup> lineList;
    private List<CardSiteArray> currentLine;
    private const int NineGridCount = 9;
    private GameObject mHero3dCam;
    private Camera Camera3d;
    // current player dragging
    private Transform selectedPlayer;
    // lastly created(dragging) model's parent, for check is where last point
    private Transform lastParent;
    /// <summary>
    /// Slot the dragged model was picked from. RaySelectedPlayer sets it by matching the hit
    /// model's parent among all ten points, so it can also be the preview slot 9.
    /// </summary>
    private TeamPoint lastPoint;

    /// <summary>
    /// Gap between the ray hit point and the model's origin. DragPlayer subtracts it so the model
    /// does not jump when picked up.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// World point where the pick ray hit. Its y value is the height of the horizontal plane that
    /// DragPlayer drags along.
    /// </summary>
    private Vector3 hitPoint;
    /// <summary>
    /// Direction of the pick ray, kept for the whole drag so the plane intersection in DragPlayer
    /// uses one fixed direction.
    /// </summary>
    private Vector3 camDir;

    private GameObject handGO;
    private bool isShowAnnounce;
    // property data
    private int fightPoint;
    // main party
    protected List<UserCardData> mainCardData = new List<UserCardData>(5);
    // attacker party
    protected List<UserCardData> slaveCardData = new List<UserCardData>(5);

    // is choose a player
    // contain click plane **not model**
    private bool isMouseDown;
    /// <summary>
    /// Minimum seconds between highlight refreshes in ChoosePoint, so raycasts during a drag run at
    /// most about ten times a second.
    /// </summary>
    private float chooseSpan = 0.1f;
    private PVPFormationUpgrade forUpgrade;
    // how many players can put in befor try to add new player
    private int mainNum;
    /// <summary>
    /// Number of servant slots unlocked, from CheckSlaveNum. It is capped at mainNum.
    /// </summary>
    private int slaveNum;
    protected StateTeamSlave mStateTeamSlave;
    /// <summary>
    /// True while a model is held. It makes a press update highlights instead of picking again, and
    /// it lets DragPlayer move the model.
    /// </summary>
    private bool isHitModel;
    /// <summary>
    /// Set when a release has already been handled as a drop or removal. A later release then
    /// returns early instead of processing the same drag again.
    /// </summary>
    private bool isReplace;
    /// <summary>
    /// False while the preview model is still loading in CreateModel. DragPlayer does nothing until
    /// the load callback sets it true.
    /// </summary>
    private bool isFinishCreateModel;
    /// <summary>
    /// True while the slave editing child state is active (set by HideHeros, cleared by ShowHeros).
    /// In that mode OnUpdate skips grid input and list taps add servants.
    /// </summary>
    private bool isNotShowHero;
    private HeroList4Team mHeroList;
    /// <summary>
    /// With lastTime and guideTarget, delays showing the guide hand by one second after
    /// ShowGuideHand.
    /// </summary>
    private bool isStartGuide;
    private float lastTime;
    private float startchooseTime;

    private Transform guideTarget;
    /// <summary>
    /// stateteam's ui
    /// </summary>
    protected ui_scene_team ui;

    /// <summary>
    /// Backing field for share, assigned on each OnEnter so the most recently entered instance is
    /// the one exposed.
    /// </summary>
    protected static StateTeam mShare;

    public override void OnEnter()
    {
        // Child states must exist and the UI must be loaded before Init, because Init reads ui
        // fields and the lists are cleared before the saved line is read.
        mShare = this;
        AddStates();
        CreateUI();


        ClearMainCard();
        ClearSlaveCard();
        // Fresh TeamPoint objects are made on every enter. Init then binds them to pivots in the
        // newly loaded rig.
        for (var i = 0; i < points.Length; i++)
        {
            points[i] = new TeamPoint();
        }
        Init();
        // UpdateTeamProperty needs the slots' world positions from Init to place the bonus labels.
        // ShowProperty(false) then hides those labels until a drag starts.
        UpdateTeamProperty();
        ShowProperty(false);
    }

    private void Init()
    {
        isNotShowHero = false;

        ui.mltext_left.gameObject.SetActive(false);
        ui.mltext_right.gameObject.SetActive(false);
        handGO = GenericHelper.FindChildByName(ui.gameObject, "fx_hand1", true);
        handGO.SetActive(false);
        // Back and help work in every mode. The hero, change and upgrade handlers below are bound
        // only outside the tutorial guides.
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBack, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnHelp, string.Empty);
        // The list widget calls OnHeroSelect when a hero entry is tapped.
        mHeroList = new HeroList4Team(ui.scrollview_hero.gameObject, OnHeroSelect, groupType);
        mHeroList.Init();

        ui.pgo_helpwindow.SetActive(false);

        ui.btn_hero.gameObject.SetActive(false);

        // create 3d ui
        GameObject tgo = ResManager.LoadNGUIRes("ui_new/ui_scene_team_3d");
        mHero3d = NGUITools.AddChild(StateManager.share.ngui_3d_root, tgo);
        // Moving the rig 1000 units along x keeps it apart from other content under the shared 3D
        // root. Its own Camera_3d renders it.
        mHero3d.transform.position += new Vector3(1000f, 0, 0);
        tgo = null;
        mHero3dCam = GenericHelper.FindChildByName(mHero3d, "Camera_3d", false);

        Camera3d = mHero3dCam.GetComponent<Camera>();

        HeroModel heroModel;
        // Binds each of the ten points to its pivot named pivot0 to pivot9. If a pivot has no
        // HeroModel component, one is added, so every point ends up with a HeroModel.
        for (var i = 0; i < 10; i++)
        {
            points[i].parent = GenericHelper.FindChildByName(mHero3d, string.Format("pivot{0}", i), false);
            if (i != 9)
            {
                points[i].plane = GenericHelper.FindChildByName(points[i].parent, "Plane", true);
                points[i].planeLight = GenericHelper.FindChildByName(points[i].parent, "Plane_light", true);
            }

            heroModel = points[i].heroModel;
            if (heroModel == null)
            {
                heroModel = points[i].parent.GetComponent<HeroModel>();
                if (heroModel == null)
                {
                    heroModel = points[i].parent.AddComponent<HeroModel>();
                }
                points[i].heroModel = heroModel;
            }
        }

        slaveCardData.Clear();
        mainCardData.Clear();

        // Saved entries with position above 9 are servants. Servants are only listed and have no
        // 3D model. Main entries get a model at grid index site - 1.
        lineList = GameRuntimeData.GetBattleLineByType(groupType);
        for (var i = 0; i < lineList.Count; i++)
        {
            var position = lineList[i].position;
            // Entries whose card is missing from the player's card list are skipped.
            var aData = GetUserCardData(position);
            if (aData == null) continue;

            if (position > 9)   // attacker
            {
                aData.teamState = TeamState.Slave;
                aData.position = position;
                slaveCardData.Add(aData);
            }
            else
            {
                aData.position = position;
                mainCardData.Add(aData);

                var site = lineList[i].site;
                site = Mathf.Max(1, site);//防止site为0，导致数组溢出

                // Example: site 4 puts the hero on points[3]. site 0 is raised to 1 and lands on
                // points[0].
                heroModel = points[site - 1].heroModel;
                heroModel.InitTeam(aData, 1);
                points[site - 1].SetLight();
            }
        }
        // Runs once after loading so the limits, the power label and the count label match the
        // saved line.
        CalculateFightPoint();

        // Background quad parented to the shared 3D camera at a fixed local offset. Its material
        // texture is swapped to the selection background at runtime.
        GameObject tempGO = ResManager.LoadRes<GameObject>("ui_new/ui_scene_teamBg_3d");
        mScene3d = GameObject.Instantiate(tempGO);
        mScene3d.transform.parent = StateManager.share.ngui_3d_camera.transform;
        mScene3d.transform.localPosition = new Vector3(0, -5f, 36f);
        mScene3d.transform.localRotation = Quaternion.identity;
        Material tempMaterial = Resources.Load("bg_team", typeof(Material)) as Material;
        tempMaterial.mainTexture = ResManager.LoadTexture("image/bg_selecthero");
        GameObject tempMesh = GenericHelper.FindChildByName(mScene3d, "san", false);
        tempMesh.GetComponent<MeshRenderer>().material = tempMaterial;

        if (groupType == GroupType.group_challenge)
        {
            ui.btn_change.gameObject.SetActive(false);
        }

        // While one of these tutorial guides is active, the hero, change and upgrade buttons get
        // no click handlers, so the guide cannot be left through them.
        if (GuideManager.Share.CheckGuide(GuideType.Guide_changline) || //主线引导
            GuideManager.Share.CheckGuide(GuideType.Guide_2thChuangguan_changline)
            || GuideManager.Share.CheckGuide(GuideType.Guide_7Day_Team))
        {
            return;
        }

        GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, OnHero, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_change.gameObject, ChangeSlave, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.button_teamupgrade.gameObject, ToTeamUpgrade, string.Empty);

        // If the upgrade-button guide starts here, isShowAnnounce is set to true.
        if (GuideManager.Share.InitData(ui.button_teamupgrade.transform, GuideType.Guide_Team_ClickUpgrade))
        {
            isShowAnnounce = true;
        }

    }

    /// <summary>
    /// Refreshes mainNum and then slaveNum, in that order because the slave cap reads mainNum. It
    /// then sums FightPoint over main cards and ServantFightPoint over servants, and skips servant
    /// power in group_challenge. Null entries are skipped. Example: mains worth 100 and 200 plus
    /// one servant worth 50 give 350, or 300 in challenge.
    /// </summary>
    public void CalculateFightPoint()
    {
        CheckMainNum();
        CheckSlaveNum();
        fightPoint = 0;
        foreach (var item in mainCardData)
        {
            if (item == null)
            {
                continue;
            }
            fightPoint += item.FightPoint;
        }
        foreach (var item in slaveCardData)
        {
            if (item == null)
            {
                continue;
            }
            if (groupType != GroupType.group_challenge)
            {
                fightPoint += item.ServantFightPoint;
            }
        }

        ui.label_fightpoint.text = string.Format(MLString.formpower, fightPoint);
        ui.label_teamlevel.text = string.Format(MLString.formlevel, GameRuntimeData.userinfo.formation_level);
        // Shows the current main count against the unlocked limit, for example 3 of 4.
        ui.label_teamnum.text = string.Format(MLString.formcount, mainCardData.Count, mainNum);
    }

    // select
    private void OnHeroSelect(GameObject go)                        // 下阵或替换
    {
        // The selection highlight is refreshed on every tap. The tap acts only in slave editing
        // mode, where it tries to add a servant.
        mHeroList.UpdateSelect();

        if (!isNotShowHero)
        {
            return;
        }

        Select(go);
    }

    /// <summary>
    /// Adds the tapped hero as a servant after these checks in order: it must not already be a main
    /// card or a servant, and there must be fewer servants than mains. It is then added if a
    /// servant slot is free. Example: 3 mains, 1 servant and slaveNum 2 means the hero is added.
    /// With 2 servants the count equals slaveNum, so the unlock message is shown.
    /// </summary>
    private void Select(GameObject go)
    {
        HeroItem4Team item = HeroItem4Team.Get(go);
        var heroUCD = item.userCardData;

        var heroData = mainCardData.Find(s => (s.id == heroUCD.id));
        if (heroData != null)
        {
            FloatTextBox.Create(MLString.formChara);
            return;
        }

        heroData = slaveCardData.Find(s => (s.id == heroUCD.id));
        if (heroData != null)
        {
            FloatTextBox.Create(MLString.formSlave);
            return;
        }

        // Servants can never outnumber main heroes. This check comes before the unlock check, so a
        // full pairing gives the "full" message even when more slots are unlocked.
        if (slaveCardData.Count == mainCardData.Count)
        {
            FloatTextBox.Create(MLString.formSlaveFull);
            return;
        }
        if (slaveCardData.Count < slaveNum)
        {
            heroUCD.teamState = TeamState.Slave;
            slaveCardData.Add(heroUCD);
            StateTeamSlave.share.CreateSlaveCard(heroUCD);

            mHeroList.ResetHeroList(heroUCD);
            CalculateFightPoint();
        }
        else if (slaveCardData.Count == slaveNum)
        {
            FloatTextBox.Create(MLString.formUnlock);
        }
    }

    /// <summary>
    /// Counts the grid slots 0 to 8 that currently hold a model, ignoring the preview slot. Returns
    /// true and shows the limit message when that count has reached the unlocked main limit.
    /// Example: 4 models with mainNum 4 returns true.
    /// </summary>
    public bool isMax()
    {
        int total = 0;
        for (int i = 0; i < NineGridCount; i++)
        {
            if (points[i].heroModel != null && points[i].heroModel.model != null)
            {
                total++;
            }
        }

        // The limit is recomputed here so a level change since the last CalculateFightPoint is
        // included.
        CheckMainNum();

        if (total >= mainNum)
        {
            FloatTextBox.Create(string.Format(MLString.formTeamMax, mainNum));
            return true;
        }

        return false;
    }



    /// <summary>
    /// 是否是上阵武将
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public bool isMainChar(GameObject go)
    {
        HeroItem4Team item = HeroItem4Team.Get(go);
        var heroUCD = item.userCardData;

        var heroData = mainCardData.Find(s => (s.id == heroUCD.id));
        if (heroData != null)
        {
            FloatTextBox.Create(MLString.formHeroUp);
        }

        return heroData != null;
    }

    /// <summary>
    /// Loads the tapped hero into the preview slot 9 and starts a drag at once. Its card is stored
    /// as GameRuntimeData.currentUserCardData, which Placed and ReplaceWithNewModel later add to
    /// the team.
    /// </summary>
    public void CreateModel(GameObject go)// 预览模型
    {
        HeroItem4Team item = HeroItem4Team.Get(go);
        var heroUCD = item.userCardData;

        GameRuntimeData.currentUserCardData = heroUCD;

        if (points[9].heroModel != null)
        {
            isHitModel = true;
            // Marks a press in progress so UpdateTouchPlayer does not pick another model while
            // this one loads.
            isMouseDown = true;
            isFinishCreateModel = false;

            // isTemporary tells ReplacePlayer that this model comes from the list and is not
            // moving between slots.
            points[9].isTemporary = true;
            // Runs after the model is ready. It puts the model where the cursor ray meets the
            // "ground" layer, then picks it with RaySelectedPlayer so offset, hitPoint and
            // lastPoint are set for dragging.
            points[9].heroModel.InitTeam(heroUCD, 1, () =>
            {
                var mousePosition = Input.mousePosition;
                var ray = Camera3d.ScreenPointToRay(mousePosition);
                lastParent = null;

                Debug.DrawRay(ray.origin, ray.direction * 1000, Color.magenta, 1000);
                RaycastHit hitinfo;
                if (Physics.Raycast(ray, out hitinfo, 1000f, GenericHelper.GetLayerMask("ground")))
                {
                    points[9].SetPlayerPosition(hitinfo.point);
                }

                isFinishCreateModel = true;
                RaySelectedPlayer(mousePosition);

                // In the first add-hero guide, the hand is hidden and a tip is shown 150 pixels
                // above slot index 1, converted from the 3D camera's screen space into the 2D UI
                // camera's world space.
                if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero))
                {
                    handGO.SetActive(false);
                    var pos = Camera3d.WorldToScreenPoint(points[1].parent.transform.position);
                    ui.pgo_guidetip.transform.position = StateManager.share.ngui_2d_camera.ScreenToWorldPoint(pos + Vector3.up * 150);
                    ui.pgo_guidetip.gameObject.SetActive(true);
                }
            }
                                      );
        }

    }

    /// <summary>
    /// Looks up the card id saved for a line position, then the player's card with that id. Only
    /// the first matching line entry is used. When nothing matches, id stays 0 and the lookup is
    /// for id 0, which returns null unless a card has that id.
    /// </summary>
    protected UserCardData GetUserCardData(int position)
    {
        UserCardData aData = null;
        int id = 0;
        foreach (var item in lineList)
        {
            if (item.position == position)
            {
                id = item.id;
                break;
            }
        }

        foreach (var item in GameRuntimeData.cardlist)
        {
            if (item.id == id)
            {
                aData = item;
                break;
            }
        }

        return aData;
    }

    private void OnHero(GameObject go)// 查看武将
    {
        // The team is saved first. Navigation runs only in the success callback, and it depends on
        // whether this state sits under the main menu or under level select.
        SaveTeam(() =>
                 {
                     StateMainMenu tn = stateParent as StateMainMenu;
                     if (tn != null)
                     {
                         StateMainMenu.share.ToHero();
                         return;
                     }

                     StateLevelSelectScene ts = stateParent as StateLevelSelectScene;
                     if (ts != null)
                     {
                         ts.ToHeroInChuangGuan();
                         return;
                     }

                 }
                );

    }

    /// <summary>
    /// Sends the whole formation to the server and calls callback only when a response arrives.
    /// With no main heroes it shows a message and returns, so the caller's navigation never runs
    /// and the player stays on this screen.
    /// </summary>
    private void SaveTeam(Action callback)
    {
        if (mainCardData.Count <= 0)
        {
            FloatTextBox.Create(MLString.formTeamNoNull);
            return;
        }

        CardFormationSiteRequest request = new CardFormationSiteRequest();
        request.type = (int)this.groupType;

        // 召唤师上阵武将排序，避免出现5号位召唤师时取不到阵型中后置武将
        mainCardData.Sort((left, right) => left.position.CompareTo(right.position));

        int index = 1;
        foreach (var item in mainCardData)
        {
            if (item == null) continue;
            item.position = index++;
        }
        // Only grid slots that hold a model are sent. site is the 1-based grid index, and position
        // is the card's renumbered order, which is checked against the range 0 to 5.
        for (var i = 0; i < 9; i++)
        {
            if (points[i].haveModel())
            {
                CardSiteArray siteArray = new CardSiteArray();
                siteArray.user_card_id = points[i].GetUCD().id;
                siteArray.position = points[i].GetUCD().position;
                if (siteArray.position < 0 || siteArray.position > 5)
                {
                    Debug.LogError(siteArray.position);
                }
                siteArray.site = i + 1;

                request.card_site_array.Add(siteArray);
            }
        }

        slaveCardData.Sort((left, right) => left.position.CompareTo(right.position));

        // Tracks which of the five servant positions 11 to 15 the fallback below has given out.
        bool[] slavePos = new bool[5];
        foreach (var item in slaveCardData)
        {
            if (item == null) continue;

            CardSiteArray siteArray = new CardSiteArray();
            siteArray.user_card_id = item.id;
            // Servant positions below 10 are treated as 0-based indices and shifted into 11 to 15,
            // and positions 10 to 15 are passed through. Example: 2 becomes 13, 0 becomes 11, and
            // 12 stays 12. Position 9 becomes 20, fails the range check, and gets the first
            // fallback position not yet given out, such as 11.
            if (item.position < 10)
                siteArray.position = item.position + 10 + 1;
            else if (item.position <= 15)
                siteArray.position = item.position;

            if (siteArray.position > 15 || siteArray.position < 11)
            {
                Debug.LogError(siteArray.position);
                for (int i = 0; i < 5; i++)
                {
                    if (!slavePos[i])
                    {
                        slavePos[i] = true;
                        siteArray.position = i + 11;
                        break;
                    }
                }
            }
            // Servants have no grid cell, so site is 0.
            siteArray.site = 0;
            request.card_site_array.Add(siteArray);
        }

        // callback runs only from the response handler, so every exit path waits for the save to
        // reach the server.
        WWWRequestHelper.SendRequest2<CardFormationSiteRequest, PublicResponse>(WWWURL.formationSite, request, response =>
        {
            callback();
        }, true, true);

    }

    private void OnBack(GameObject go)
    {
        // Each case returns to the screen named by mFrom. Unlisted sources go to the main stage
        // and also report the player's power through the platform helper.
        SaveTeam(() =>
            {
                switch (mFrom)
                {
                    case FromWhere.from_selectscene:
                        StateLevelSelectScene.share.ToSelectStage(true);
                        break;

                    case FromWhere.from_arena:
                        StateArena.share.ToArena();
                        break;
                    case FromWhere.from_unionboss:
                        StateManager.share.ToUnionBoss();
                        break;
                    case FromWhere.from_fssl:
                        StateManager.share.ToTrial();
                        break;
                    case FromWhere.from_nwsl:
                        StateManager.share.ToTrial();
                        break;
                    case FromWhere.from_yzsl:
                        StateManager.share.ToTrial();
                        break;
                    case FromWhere.from_bronze:
                        StateManager.share.ToCrusade(StateCrusade.DifficultyType.BRONZE);
                        break;
                    case FromWhere.from_tower:
                        StateMainMenu.share.ToTower();
                        break;
                    case FromWhere.from_scorerace:
                        StateManager.share.ToPointRace();
                        break;
                    case FromWhere.from_treasure:
                        StateManager.share.ToArena();
                        StateArena.share.ToTreasure();
                        break;
                    case FromWhere.from_worldboss:
                        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.WorldBoss);
                        break;
                    case FromWhere.from_mine:
                        StateMineBattle.share.TeamToMine();
                        break;
                    case FromWhere.from_unionWar:
                        // This source leaves the state here before handing control back.
                        OnLeave();
                        StateUnionWarBattleMarch.share.ReturnUnionWar();
                        break;
                    case FromWhere.from_lawchaosbattle:
                        StateManager.share.ToLawchaosBattle();
                        break;
                    default:
                        StateMainMenu.share.ToMainStage(StateMainStage.MenuType.MainStage);
                        PlatformFactory.getPlatformHelper().ReportUserData(ReportUserInfo.reporttype.power);
                        break;
                }
            }
                );
    }

    /// <summary>
    /// Destroys both 3D objects made in Init, then lets the base class leave. ui is cleared last,
    /// so no UI field should be used after leaving.
    /// </summary>
    public override void OnLeave()
    {
        if (mHero3d != null)
        {
            Destroy(mHero3d);
        }
        if (mScene3d != null)
        {
            Destroy(mScene3d);
        }
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        // The active child state, such as slave editing, is updated first, even when this state's
        // own grid input is skipped below.
        if (current)
        {
            current.OnUpdate();
        }

        if (isNotShowHero)
        {
            return;
        }

        // During these "confirm" guide steps the grid is locked so the player can only press back.
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_ok) ||
            GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_ok) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_7Day_Back2Main))
        {
            return;
        }

        UpdateTouchPlayer();
        DragPlayer();
        // The hand appears one real-time second after ShowGuideHand, at the target's position, and
        // only once per call.
        if (isStartGuide && Time.realtimeSinceStartup - lastTime > 1)
        {
            if (guideTarget && handGO)
            {
                handGO.SetActive(true);
                handGO.transform.position = guideTarget.position;
            }
            isStartGuide = false;
        }
    }

    /// <summary>
    /// True during any guide step that places heroes. In these steps, dragging a hero to the wall
    /// snaps it back, and the side texts stay hidden.
    /// </summary>
    private bool CantRemoveInGuide()
    {
        return GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero) ||
               GuideManager.Share.IsCurrentGuide(GuideType.Guide_changline) ||
               GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_ok) ||
               GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changline) ||
               GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_ok) ||
               GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero)
            ;
    }

    /// <summary>
    /// Reads only the first touch. Began or Moved counts as a press and Ended as a release. A press
    /// while holding a model updates highlights, and a press otherwise tries to pick a model. A
    /// release ends the drag by dropping on a slot, handling the preview model, removing the hero
    /// at the wall, or snapping it back.
    /// </summary>
    private void UpdateTouchPlayer()
    {
        bool pressed = false;
        bool released = false;


        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                pressed = true;
            }
            if (Input.touches[0].phase == TouchPhase.Ended && (Input.touches[0].phase != TouchPhase.Canceled))
            {
                released = true;
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                pressed = true;
            }
        }

        if (pressed)
        {
            if (isHitModel)
            {
                ChoosePoint();
                return;
            }

            // isMouseDown blocks picking again during one press after a miss, until the next
            // release clears it.
            if (isMouseDown) return;

            var mousePosition = Input.mousePosition;
            RaySelectedPlayer(mousePosition);
        }
        else if (released)
        {
            isMouseDown = false;
            // A release without a held model only clears the press flag.
            if (!isHitModel)
            {
                return;
            }
            isHitModel = false;
            if (selectedPlayer == null)
            {
                return;
            }
            if (isReplace)
            {
                return;
            }
            released = false;

            // The drop target is found by casting from the camera through the model's current
            // screen position, not the finger position, so the model's body decides which slot box
            // it sits over.
            var modelScreenPos = Camera3d.WorldToScreenPoint(selectedPlayer.transform.position);
            var screenRay = Camera3d.ScreenPointToRay(modelScreenPos);
            RaycastHit hitinfo;
            if (Physics.Raycast(screenRay, out hitinfo, 1000f, GenericHelper.GetLayerMask("Box")))
            {
                ReplacePlayer(hitinfo);
            }
            else
            {
                // The preview model was released outside every slot box. Outside a guide it is
                // destroyed, and in the add-hero guides it is placed into the guide's required
                // slot instead.
                if (points[9].heroModel != null && points[9].heroModel.model == (selectedPlayer.gameObject))
                {
                    if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero))
                    {
                        PlacedWhenGuide(1);

                        // The guide step finishes only once the specific card id for that step is
                        // among the main heroes.
                        if (CheckHeroAtTeam(3008L))
                        {
                            HideGuideHand();
                            GuideManager.Share.FinishCurrentGuide();
                        }

                        if (GuideManager.Share.IsGuideEnd(GuideType.Guide_changeline_addhero))
                        {
                            GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_changeline_ok);
                            ui.pgo_guidetip.SetActive(false);
                        }
                    }
                    else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero))
                    {
                        if (points[9].heroModel != null && points[9].heroModel.model == (selectedPlayer.gameObject))
                        {
                            PlacedWhenGuide(2);
                        }

                        if (CheckHeroAtTeam(5005L))
                        {
                            HideGuideHand(); //完成引导步骤
                            GuideManager.Share.FinishCurrentGuide();
                        }

                        if (GuideManager.Share.IsGuideEnd(GuideType.Guide_2thChuangguan_changeline_addhero))
                        {
                            GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_2thChuangguan_changeline_ok);
                            handGO.SetActive(false);
                        }
                    }
                    else
                    {
                        // destroy model
                        points[9].DestroyModel();
                    }
                }
                else
                {
                    var pos = Camera3d.WorldToScreenPoint(selectedPlayer.transform.position);
                    Ray wallRay = Camera3d.ScreenPointToRay(pos);
                    RaycastHit wallHit;

                    // A main hero released over the "wall" layer is removed from the team. A
                    // release anywhere else that is not a box snaps the model back to its previous
                    // parent.
                    if (Physics.Raycast(screenRay, out wallHit, 1000f, GenericHelper.GetLayerMask("wall")))
                    {
                        if (CantRemoveInGuide())
                        {
                            selectedPlayer.SetParent(lastParent);
                            selectedPlayer.localPosition = Vector3.zero;
                        }
                        else
                        {
                            // The removed card is reset to Other with position 0, whatever its old
                            // slot.
                            var aData = lastPoint.GetUCD();
                            aData.teamState = TeamState.Other;
                            aData.position = 0;

                            UserCardData slaveData = null;

                            // A servant is paired with the main hero at the same list index.
                            // Removing main index 1 also removes servant index 1, and every later
                            // servant's position drops by one. Example: servants at positions 12
                            // and 13 after index 1 become 11 and 12.
                            var index = mainCardData.FindIndex(s => (s.id == aData.id));
                            if (index > -1)
                            {
                                mainCardData.Remove(aData);
                                if (index < slaveCardData.Count && slaveCardData[index] != null)
                                {
                                    slaveData = slaveCardData[index];
                                    slaveData.teamState = TeamState.Other;
                                    slaveData.position = 0;
                                    slaveCardData.Remove(slaveData);
                                }
                                if (index < slaveCardData.Count)
                                {
                                    for (int i = index; i < slaveCardData.Count; ++i)
                                    {
                                        if (slaveCardData[i] != null)
                                        {
                                            slaveCardData[i].position -= 1;
                                        }
                                    }
                                }
                            }

                            // Main positions are renumbered from 0 in list order. SaveTeam later
                            // re-sorts and renumbers them from 1.
                            ResetMainCardPosition();

                            CalculateFightPoint();

                            // The list widget is updated for both the removed hero and its paired
                            // servant, which may be null.
                            mHeroList.ResetHeroList(aData, slaveData);

                            lastPoint.DestroyModel();
                        }
                    }
                    else
                    {
                        selectedPlayer.SetParent(lastParent);
                        selectedPlayer.localPosition = Vector3.zero;
                    }
                }

                // Set on every path of this branch so a repeated release cannot process the drag
                // again.
                isReplace = true;
                HidePlane();
                ShowProperty(false);
            }

            selectedPlayer = null;
        }
    }

    /// <summary>
    /// Finishes the active add-hero guide step once its required card is a main hero. Each of the
    /// three guides checks a different card id.
    /// </summary>
    private void Guide()
    {
        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero))
        {
            if (CheckHeroAtTeam(3008L))
            {
                HideGuideHand();
                GuideManager.Share.FinishCurrentGuide();
            }
        }
        else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero))  //完成引导步骤,召唤巡守。endguide
        {
            if (CheckHeroAtTeam(5005L))
            {
                HideGuideHand();
                GuideManager.Share.FinishCurrentGuide();
            }
        }
        else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_7Day_AddHero))
        {
            if (CheckHeroAtTeam(8003L))
            {
                HideGuideHand();
                GuideManager.Share.FinishCurrentGuide();
            }
        }
    }

    private bool CheckHeroAtTeam(long heroCardId)
    {
        foreach (var heroCard in mainCardData)
        {
            if (heroCard.card_id == heroCardId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs on each press while a model is held. At most once per chooseSpan, it casts from the
    /// model's screen position into the "Box" layer and relights the grid: the hovered slot is lit,
    /// occupied slots are lit except the one the model came from, and empty slots are unlit. In the
    /// first guide, only a hover over slot 1 lights a slot.
    /// </summary>
    private void ChoosePoint()
    {
        if ((Time.time - startchooseTime) > chooseSpan)
        {
            startchooseTime = Time.time;
            if (selectedPlayer != null)
            {
                var pos = Camera3d.WorldToScreenPoint(selectedPlayer.transform.position);
                Ray ray = Camera3d.ScreenPointToRay(pos);

                Debug.DrawRay(ray.origin, ray.direction * 1000, Color.magenta, 1000);
                RaycastHit hitinfo;
                if (Physics.Raycast(ray, out hitinfo, 1000f, GenericHelper.GetLayerMask("Box")))
                {
                    for (var i = 0; i < 9; i++)
                    {
                        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero) && hitinfo.transform.parent == points[i].parent.transform)
                        {
                            //第一步引导 武将拖拽至中间
                            if (i == 1)
                            {
                                points[i].SetLight();
                            }

                        }
                        else if (hitinfo.transform.parent == points[i].parent.transform)
                        {
                            points[i].SetLight();
                        }
                        else if (points[i].haveModel())
                        {
                            if (points[i].haveOneModel(lastPoint))
                            {
                                points[i].HideLight();
                            }
                            else
                            {
                                points[i].SetLight();
                            }
                        }
                        else
                        {
                            points[i].HideLight();
                        }
                    }
                }
                else
                {
                    // Not over any box: the same rule as the highlight loop, but with no slot
                    // treated as hovered.
                    HidePlaneExceptModel();
                }
            }
        }

        // The property labels stay visible for the whole drag, including frames skipped by the
        // throttle.
        ShowProperty(true);
    }

    /// <summary>
    /// Lights occupied slots and darkens empty ones, while also darkening the slot that holds
    /// lastPoint's model, because that model is the one being dragged.
    /// </summary>
    private void HidePlaneExceptModel()
    {
        for (var i = 0; i < 9; i++)
        {
            if (points[i].haveModel())
            {
                if (points[i].haveOneModel(lastPoint))
                {
                    points[i].HideLight();
                }
                else
                {
                    points[i].SetLight();
                }
            }
            else
            {
                points[i].HideLight();
            }
        }
    }

    /// <summary>
    /// Resting highlight after a drop: a slot is lit exactly when it holds a model.
    /// </summary>
    private void HidePlane()
    {
        for (var i = 0; i < 9; i++)
        {
            if (points[i].haveModel())
            {
                points[i].SetLight();
            }
            else
            {
                points[i].HideLight();
            }
        }
    }

    /// <summary>
    /// Marks a press, then casts from the screen position into the "targetplayer" layer. On a hit
    /// it records the drag data and finds which of the ten points owns the hit model. isReplace is
    /// reset here, so the next release is processed again.
    /// </summary>
    private void RaySelectedPlayer(Vector3 mousePosition)
    {
        isMouseDown = true;
        Ray ray = Camera3d.ScreenPointToRay(mousePosition);

        isReplace = false;
        lastParent = null;
        RaycastHit hitinfo;

        if (Physics.Raycast(ray, out hitinfo, 1000f, GenericHelper.GetLayerMask("targetplayer")))
        {
            // In the first add-hero guide, the hero in slot 0 cannot be picked up.
            if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero) &&
                hitinfo.transform.parent == points[0].parent.transform)
            {
                return;
            }

            isHitModel = true;
            isFinishCreateModel = true;
            startchooseTime = Time.time;
            camDir = ray.direction;
            offset = hitinfo.point - hitinfo.transform.position;
            hitPoint = hitinfo.point;
            if (selectedPlayer != null)
            {
                Debug.LogError(points[9].CheckModel());
            }
            selectedPlayer = hitinfo.transform;
            // lastParent is where the model snaps back to when a drop is rejected.
            lastParent = selectedPlayer.parent;
            for (var i = 0; i < 10; i++)
            {
                if (hitinfo.transform.parent == points[i].parent.transform)
                {
                    lastPoint = points[i];
                    Debug.Log(lastPoint.parent.name);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 交换时生成新的model
    /// </summary>
    private void ReplaceWithNewModel(int i)
    {
        var otherHM = points[i].heroModel;
        var lastHM = lastPoint.heroModel;
        var lastHMI = lastHM.GetModel();

        var aData = mainCardData.Find(s => (s.id == otherHM.userCardId));
        int pos = 0;
        if (aData != null)
        {
            // The position is copied before it is reset, so the newcomer takes over the same
            // order. Example: an occupant at position 2 hands position 2 to the new hero.
            pos = aData.position;
            aData.teamState = TeamState.Other;
            aData.position = 0;

            mHeroList.ReplaceHero(aData.id, TeamState.Other);

            mainCardData.Remove(aData);

            var gruaAData = GameRuntimeData.currentUserCardData;

            gruaAData.teamState = TeamState.Main;
            gruaAData.position = pos;

            FindAndRemoveSlave(gruaAData);
            mainCardData.Add(gruaAData);


            CalculateFightPoint();
            mHeroList.ResetHeroList(gruaAData);
        }

        otherHM.DestroyModel();

        selectedPlayer.SetParent(points[i].parent.transform);
        selectedPlayer.localPosition = Vector3.zero;

        // The target HeroModel takes over the moved model and the source HeroModel gives it up, so
        // each pivot's HeroModel matches the model under it.
        otherHM.ChangeMode(lastHMI);
        lastHM.ClearModel();
    }

    /// <summary>
    /// 交换锚点
    /// </summary>
    /// <param name="i"></param>
    private void ReplaceEachOther(int i)
    {
        var otherHM = points[i].heroModel;
        var otherHMI = otherHM.GetModel();
        var lastHM = lastParent.GetComponent<HeroModel>();
        var lastHMI = lastHM.GetModel();

        otherHM.model.transform.SetParent(lastParent);
        otherHM.model.transform.localPosition = Vector3.zero;
        selectedPlayer.SetParent(points[i].parent.transform);
        selectedPlayer.localPosition = Vector3.zero;

        otherHM.ChangeMode(lastHMI);
        lastHM.ChangeMode(otherHMI);
    }

    /// <summary>
    /// Renumbers main cards from 0 in list order. Example: three heroes get 0, 1 and 2.
    /// </summary>
    private void ResetMainCardPosition()
    {
        int index = 0;
        foreach (var item in mainCardData)
        {
            item.position = index++;
        }
    }

    /// <summary>
    /// Moves the dragged model onto the empty slot i and hands the model to that slot's HeroModel.
    /// If no main card matches that HeroModel's userCardId, the current preview card is added as a
    /// new main hero and dropped from the servants. Otherwise the hero only changed slots and the
    /// data is left alone.
    /// </summary>
    private void Placed(int i)
    {
        var otherHM = points[i].heroModel;
        var lastHM = lastParent.GetComponent<HeroModel>();
        var lastHMI = lastHM.GetModel();

        selectedPlayer.SetParent(points[i].parent.transform);
        selectedPlayer.localPosition = Vector3.zero;

        otherHM.ChangeMode(lastHMI);
        lastHM.ClearModel();

        if (mainCardData.Find(s => (s.id == otherHM.userCardId)) == null)
        {
            GameRuntimeData.currentUserCardData.teamState = TeamState.Main;

            ResetMainCardPosition();

            // After renumbering to 0 to n-1, the newcomer gets Count + 1 and sorts last. Example:
            // with three heroes at 0, 1 and 2, it gets 4. SaveTeam later compresses this to 1 to
            // 4.
            GameRuntimeData.currentUserCardData.position = mainCardData.Count + 1;
            mHeroList.ResetHeroList(GameRuntimeData.currentUserCardData);
            mainCardData.Add(GameRuntimeData.currentUserCardData);

            FindAndRemoveSlave(GameRuntimeData.currentUserCardData);


            CalculateFightPoint();
        }
    }

    /// <summary>
    /// Drops into the slot a guide requires, swapping out an occupant or placing into an empty
    /// slot.
    /// </summary>
    private void PlacedWhenGuide(int i)
    {
        if (points[i].haveModel())
        {
            ReplaceWithNewModel(i);
        }
        else
        {
            Placed(i);
        }
    }

    /// <summary>
    /// Handles a release over a slot box. It finds the grid slot whose pivot owns the box. Dropping
    /// on the slot the model came from snaps it back. A drop on an occupied slot swaps in a new
    /// hero from the preview, or exchanges two grid heroes. A drop on an empty slot places the
    /// hero. Guide steps redirect or refuse some drops, after which guide completion is checked and
    /// the next guide step is started.
    /// </summary>
    private void ReplacePlayer(RaycastHit hitinfo)
    {
        isReplace = true;
        for (var i = 0; i < 9; i++)
        {
            if (hitinfo.transform.parent == points[i].parent.transform)
            {
                if (!points[i].isSelf(selectedPlayer))
                {
                    //replace
                    if (points[i].haveModel())
                    {
                        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero))
                        {
                            PlacedWhenGuide(1);
                        }
                        else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero))
                        {
                            // In the second add-hero guide, a drop onto an occupied slot is
                            // refused and the model goes back.
                            selectedPlayer.SetParent(lastParent);
                            selectedPlayer.localPosition = Vector3.zero;
                        }
                        else
                        {
                            if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero) || GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero))
                            {
                                points[9].DestroyModel();
                                if (!lastPoint.isTemporary)
                                {
                                    ReplaceEachOther(i);
                                }
                                break;
                            }
                            // A model from the list replaces the occupant's card. A model moved
                            // between slots just swaps places.
                            if (lastPoint.isTemporary)
                            {
                                ReplaceWithNewModel(i);
                            }
                            else
                            {
                                //交换锚点
                                ReplaceEachOther(i);
                            }
                        }
                    }
                    else
                    {
                        //变更上下阵情况
                        if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_changeline_addhero))
                        {
                            PlacedWhenGuide(1);
                        }
                        else if (GuideManager.Share.IsCurrentGuide(GuideType.Guide_2thChuangguan_changeline_addhero))
                        {
                            if (points[9].heroModel != null && selectedPlayer.gameObject == points[9].heroModel.model)//player在试图替换临时武将
                            {
                                PlacedWhenGuide(2);
                            }
                            else
                            {
                                // Any other drop during this guide is undone, and the guide step
                                // is reset to its beginning.
                                GuideManager.Share.currentStep = GuideStepType.Begin;//模拟无 恢复至1步开始
                                selectedPlayer.SetParent(lastParent);
                                selectedPlayer.localPosition = Vector3.zero;
                            }
                        }
                        else
                        {
                            Placed(i);
                        }
                        
                    }

                    Guide();

                    if (GuideManager.Share.IsGuideEnd(GuideType.Guide_changeline_addhero))
                    {
                        GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_changeline_ok);
                        ui.pgo_guidetip.SetActive(false);
                    }

                    if (GuideManager.Share.IsGuideEnd(GuideType.Guide_2thChuangguan_changeline_addhero))
                    {
                        GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_2thChuangguan_changeline_ok);
                        handGO.SetActive(false);
                    }

                    if (GuideManager.Share.IsGuideEnd(GuideType.Guide_7Day_AddHero))
                    {
                        GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_7Day_Back2Main);
                    }
                }
                else
                {
                    selectedPlayer.SetParent(lastParent);
                    selectedPlayer.localPosition = Vector3.zero;
                }

                break;
            }
        }

        // A model is put back on every path, so the highlights and labels return to their resting
        // state.
        HidePlane();
        ShowProperty(false);
    }

    /// <summary>
    /// Moves the held model along the horizontal plane at the pick height. It takes the cursor's
    /// point at screen depth 0, follows the stored ray direction to y = hitPoint.y, and subtracts
    /// the pick offset. Example: pointA (1, 10, 0), hitPoint.y 0 and camDir (0, -0.5, 0.866) give s
    /// = 20 and pointC (1, 0, 17.32). camDir.y must be nonzero, or s is not finite.
    /// </summary>
    private void DragPlayer()
    {
        if (isHitModel && isFinishCreateModel)
        {
            Vector3 mousedir = camDir;

            Vector3 pointA = Camera3d.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            float s = (hitPoint.y - pointA.y) / mousedir.y;
            float zz = s * mousedir.z + pointA.z;
            // x is taken straight from pointA, not from the ray, so sideways motion follows the
            // cursor one to one.
            Vector3 pointC = new Vector3(pointA.x, hitPoint.y, zz);
            if (selectedPlayer)
            {
                selectedPlayer.position = new Vector3(pointC.x - offset.x, pointC.y - offset.y, pointC.z - offset.z);
            }
        }
    }

    private void ChangeSlave(GameObject go)
    {
        // Enters slave editing: grid input stops, hero list taps add servants, and the child state
        // takes the updates.
        HideHeros();
        ToTeamSlave();
        ui.btn_change.gameObject.SetActive(false);
        ui.btn_help.gameObject.SetActive(false);
        ui.label_teamnum.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the nine slot bonus labels from the formation row for the player's formation level and
    /// puts each label over its slot pivot. A pivot's 3D camera screen point is turned into a world
    /// point of the 2D UI camera. If no row matches the level, the labels are left as they were.
    /// The upgrade red point is refreshed either way.
    /// </summary>
    public void UpdateTeamProperty()
    {
        int teamLevel = GameRuntimeData.GameUserInfo.userInfo.formation_level;
        var formationData = GameInfoDatabase.info.formation.Find(s => (s.level == teamLevel));
        if (formationData != null)
        {
            Camera Camera2d = StateManager.share.ngui_2d_camera;
            ui.label_pos1.text = GetTeamProp(formationData.site_1_type, formationData.site_1_value);
            var pos1 = Camera3d.WorldToScreenPoint(points[0].parent.transform.position);
            ui.label_pos1.transform.position = Camera2d.ScreenToWorldPoint(pos1);

            ui.label_pos2.text = GetTeamProp(formationData.site_2_type, formationData.site_2_value);
            var pos2 = Camera3d.WorldToScreenPoint(points[1].parent.transform.position);
            ui.label_pos2.transform.position = Camera2d.ScreenToWorldPoint(pos2);

            ui.label_pos3.text = GetTeamProp(formationData.site_3_type, formationData.site_3_value);
            var pos3 = Camera3d.WorldToScreenPoint(points[2].parent.transform.position);
            ui.label_pos3.transform.position = Camera2d.ScreenToWorldPoint(pos3);

            ui.label_pos4.text = GetTeamProp(formationData.site_4_type, formationData.site_4_value);
            var pos4 = Camera3d.WorldToScreenPoint(points[3].parent.transform.position);
            ui.label_pos4.transform.position = Camera2d.ScreenToWorldPoint(pos4);

            ui.label_pos5.text = GetTeamProp(formationData.site_5_type, formationData.site_5_value);
            var pos5 = Camera3d.WorldToScreenPoint(points[4].parent.transform.position);
            ui.label_pos5.transform.position = Camera2d.ScreenToWorldPoint(pos5);

            ui.label_pos6.text = GetTeamProp(formationData.site_6_type, formationData.site_6_value);
            var pos6 = Camera3d.WorldToScreenPoint(points[5].parent.transform.position);
            ui.label_pos6.transform.position = Camera2d.ScreenToWorldPoint(pos6);

            ui.label_pos7.text = GetTeamProp(formationData.site_7_type, formationData.site_7_value);
            var pos7 = Camera3d.WorldToScreenPoint(points[6].parent.transform.position);
            ui.label_pos7.transform.position = Camera2d.ScreenToWorldPoint(pos7);

            ui.label_pos8.text = GetTeamProp(formationData.site_8_type, formationData.site_8_value);
            var pos8 = Camera3d.WorldToScreenPoint(points[7].parent.transform.position);
            ui.label_pos8.transform.position = Camera2d.ScreenToWorldPoint(pos8);

            ui.label_pos9.text = GetTeamProp(formationData.site_9_type, formationData.site_9_value);
            var pos9 = Camera3d.WorldToScreenPoint(points[8].parent.transform.position);
            ui.label_pos9.transform.position = Camera2d.ScreenToWorldPoint(pos9);
        }


        // check upgrade
        var redPoint = GenericHelper.FindChildByName(ui.button_teamupgrade.gameObject, "redpoint", true);
        if (redPoint)
        {
            redPoint.SetActive(GameRuntimeData.CheckTeamUpgrade());
        }
    }

    private string GetTeamProp(string type, int value)
    {
        // Formats the property description and its value with the shared plus format.
        return string.Format(GameConfig.Plus, EquipData.GetPropertyDesc(type), value);
    }

    private void ToTeamUpgrade(GameObject go)
    {
        // The callback given here starts the guide that points at the back button.
        forUpgrade = PVPFormationUpgrade.Create(StateManager.share.ngui_2d_root, () =>
        {
            GuideManager.Share.InitData(ui.btn_back.transform, GuideType.Guide_Team_Home);
        }
        );

        forUpgrade.Show();
    }

    private void ClearMainCard()
    {
        mainCardData.Clear();
    }

    private void ClearSlaveCard()
    {
        slaveCardData.Clear();
    }

    /// <summary>
    /// Returns the live list, not a copy, so the child state's changes affect this state's saving
    /// and power.
    /// </summary>
    public List<UserCardData> GetMainCard()
    {
        return mainCardData;
    }

    public List<UserCardData> GetSlaveCard()
    {
        return slaveCardData;
    }

    /// <summary>
    /// Only removes the servant entry. Its state, the list widget and power are left unchanged,
    /// because callers fix those up afterwards.
    /// </summary>
    private void FindAndRemoveSlave(UserCardData aData)
    {
        var item = slaveCardData.Find(s => s.id == aData.id);
        if (item != null)
        {
            slaveCardData.Remove(item);
        }
    }

    /// <summary>
    /// Full servant removal used from outside: it resets the card to Other, updates the list
    /// widget, removes the servant and recomputes power. A card that is not a servant is ignored.
    /// </summary>
    public void RemoveSlaveCard(UserCardData aData)
    {
        var item = slaveCardData.Find(s => s.id == aData.id);
        if (item != null)
        {
            item.teamState = TeamState.Other;
            mHeroList.ResetHeroList(item);
            slaveCardData.Remove(item);
            CalculateFightPoint();
        }
    }

    /// <summary>
    /// Leaves slave editing and restores the controls that ChangeSlave hid.
    /// </summary>
    public void ShowHeros()
    {
        isNotShowHero = false;

        ui.btn_change.gameObject.SetActive(true);
        ui.btn_help.gameObject.SetActive(true);
        ui.label_teamnum.gameObject.SetActive(true);
    }

    public bool CheckNotShowHero()
    {
        mHeroList.UpdateSelect();
        return isNotShowHero;
    }

    /// <summary>
    /// Scrolls the hero grid so the target entry is in view by setting its local x to -xValue. The
    /// hand itself appears later from OnUpdate. With no hand object, only the scroll happens.
    /// </summary>
    public void ShowGuideHand(Transform target, float xValue)
    {
        var pos = ui.grid_hero.transform.localPosition;
        ui.grid_hero.transform.localPosition = new Vector3(-xValue, pos.y, pos.z);
        if (handGO)
        {
            guideTarget = target;
            isStartGuide = true;
            lastTime = Time.realtimeSinceStartup;
        }
    }

    public void HideGuideHand()
    {
        guideTarget = null;
        if (handGO)
        {
            handGO.SetActive(false);
        }
    }

    private void HideHeros()
    {
        isNotShowHero = true;
    }

    private void OnHelp(GameObject go)
    {
        ui.pgo_helpwindow.SetActive(!ui.pgo_helpwindow.activeSelf);
    }

    /// <summary>
    /// Shows or hides the nine slot bonus labels together. The two side texts follow the same flag,
    /// but are forced hidden during hero-placing guide steps.
    /// </summary>
    private void ShowProperty(bool aValue)
    {
        ui.label_pos1.gameObject.SetActive(aValue);
        ui.label_pos2.gameObject.SetActive(aValue);
        ui.label_pos3.gameObject.SetActive(aValue);
        ui.label_pos4.gameObject.SetActive(aValue);
        ui.label_pos5.gameObject.SetActive(aValue);
        ui.label_pos6.gameObject.SetActive(aValue);
        ui.label_pos7.gameObject.SetActive(aValue);
        ui.label_pos8.gameObject.SetActive(aValue);
        ui.label_pos9.gameObject.SetActive(aValue);

        if (CantRemoveInGuide())
        {
            ui.mltext_left.gameObject.SetActive(false);
            ui.mltext_right.gameObject.SetActive(false);
        }
        else
        {
            ui.mltext_left.gameObject.SetActive(aValue);
            ui.mltext_right.gameObject.SetActive(aValue);
        }
    }

    /// <summary>
    /// Counts how many of the first five unlock levels the player's level has reached. Example:
    /// unlock levels 1, 5, 10, 20 and 30 with player level 12 give mainNum 3.
    /// </summary>
    private void CheckMainNum()
    {
        mainNum = 0;
        for (var i = 0; i < 5; ++i)
        {
            var aLevel = GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[i];
            if (GameRuntimeData.userinfo.level >= aLevel)
            {
                ++mainNum;
            }
        }
        // upper bound
        mainNum = Mathf.Min(mainNum, 5);
    }

    /// <summary>
    /// Same count over unlock entries 5 to 9, then capped at mainNum so servants never exceed main
    /// slots. Example: 4 unlocked servant levels with mainNum 3 give slaveNum 3.
    /// </summary>
    private void CheckSlaveNum()
    {
        slaveNum = 0;
        for (var i = 0; i < 5; ++i)
        {
            var aLevel = GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[i + 5];
            if (GameRuntimeData.userinfo.level >= aLevel)
            {
                ++slaveNum;
            }
        }
        // upper bound
        slaveNum = Mathf.Min(slaveNum, mainNum);
    }


    public void ToState()
    {

    }

    /// <summary>
    /// True while a model is being held or dragged.
    /// </summary>
    public bool bIsSelectedHero
    {
        get
        {
            return isHitModel;
        }
    }

    public static StateTeam share
    {
        get { return mShare; }
    }

    public void ToTeamSlave()
    {
        // Activating the child makes OnUpdate forward updates to it through current.
        ChangeState(mStateTeamSlave);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    protected void AddStates()
    {
        // The slave editing child is created once per enter, before the UI is loaded.
        mStateTeamSlave = this.AddChild<StateTeamSlave>();

        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_team");
        ui = uiroot.GetComponent<ui_scene_team>();
    }
}
