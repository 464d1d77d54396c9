/*
 * Manages a team formation screen whose cards live in heroCards: entries 0-4 are main cards and
 * entries 10-14 are the slave cards paired with them, one pair per UI slot. InitCardlist places
 * those entries into two five-entry lists, which SetFormationIcon and SetHeroIcon draw into the
 * five Hero_Slot objects in either a main or a slave view. Clicking a card icon finds its
 * heroCards entry, and OnHeroSelect removes it, rebuilds the lists, redraws and recomputes the
 * power total. OnUpdate refreshes the rotating slot labels every 3 seconds, IsEqual compares local
 * slots with the server lineup, and empty virtual hooks let subclasses add behaviour.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Card2pb;
using DG.Tweening;


/// <summary>
/// 副本组队
/// </summary>
public class StateFormat : SceneState
{
    /// <summary>
    /// Records which screen opened the formation; SetFrom stores it in mpreparefrom.
    /// </summary>
    public enum PrepareFrom
    {
        from_none = 0,
        from_mainmenu,
        from_pvpattack,
        from_pvpdefend,
        from_TriVsTri,
        from_crusade,
        from_chuangguan,
        from_adventureInfo,
        from_bosslevel,
        from_treasure,
        from_hero,
    }
    protected PrepareFrom mpreparefrom = PrepareFrom.from_none;
    /// <summary>
    /// The most recently entered instance, set in OnEnter and exposed through Share.
    /// </summary>
    protected static StateFormat mBaseShare;
    public static StateFormat Share { get { return mBaseShare; } }
    public BattleType mBattleType;
    /// <summary>
    /// Main cards for the five UI slots, filled from heroCards[0..4], with null for an empty slot.
    /// A capacity of 5 adds no entries, so Initmusercarddata must run before any index is read.
    /// </summary>
    protected List<UserCardData> musercarddata = new List<UserCardData>(5);
    /// <summary>
    /// Slave cards for the five UI slots, filled from heroCards[10..14] at index i-10. The same
    /// null and initialisation rules apply as for musercarddata.
    /// </summary>
    protected List<UserCardData> slavecarddata = new List<UserCardData>(5);
    protected List<UserCardData> cardList;
    /// <summary>
    /// When true, the next OnUpdate refreshes the slot displays at once and clears the flag.
    /// </summary>
    public static bool isselect = false;
    protected List<UserCardData> mSourceCardList;

    protected List<ChuangGuanCardItem> mCardItemList = new List<ChuangGuanCardItem>();
    protected FormationLimitType mFormationType = FormationLimitType.Null;
    /// <summary>
    /// Counts UpdateHeroSlots passes; its parity and its remainder choose what each slot shows on a
    /// given pass.
    /// </summary>
    protected int counter = 0;
    /// <summary>
    /// Registers this instance as Share and arms the back key, so OnBackKey can call onBtnBack
    /// once.
    /// </summary>
    public override void OnEnter()
    {
        mBaseShare = this;
        bdt = true;
    }

    /// <summary>
    /// Seconds left until the next timed refresh of the slot displays.
    /// </summary>
    protected float changeslavedesctime = 3.0f;
    /// <summary>
    /// When true, the vocation/level toggle in UpdateHeroSlots follows each slot's main card;
    /// otherwise it keeps following the slave card.
    /// </summary>
    protected bool ismain = true;
    /// <summary>
    /// Counts down by frame time and, at zero, restarts from a full 3 seconds rather than carrying
    /// the overshoot. With 0.05 s left and a 0.1 s frame, the next refresh therefore comes 3 s
    /// later, not 2.95 s.
    /// </summary>
    public override void OnUpdate()
    {
        changeslavedesctime -= Time.deltaTime;
        if(changeslavedesctime <= 0)
        {
            changeslavedesctime = 3;
            UpdateHeroSlots();
            // 刷新
        }

        if(isselect == true)
        {
            UpdateHeroSlots();
            isselect = false;
        }
    }
    /// <summary>
    /// Applies per-site team bonuses to the main cards. Each card in slots 0-4 is matched by id to
    /// its server lineup entry, and the bonus keyed by that entry's site goes to UpdateTeamData.
    /// Cards with no lineup entry, or with no bonus for their site, are skipped; the second case
    /// also logs a line. Entries from index 5 on are never touched.
    /// </summary>
    public void UpdateTeamdata()
    {
        Dictionary<int, PVPFormationSetup.TeamProp> currentTeamProp = GameInfoDatabase.GetCurrentTeamProp();
        List<Lineup> battleLineByType = GetBattleLineByType(mgrouptype);
        // Without any bonuses there is nothing to apply, so the lineup lookup result goes unused.
        if (currentTeamProp.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < maxCard; i++)
        {
            if (heroCards[i] == null)
            {
                continue;
            }
            if (i < 5)
            {
                Lineup lineup = battleLineByType.Find((Lineup s) => { return s.id == heroCards[i].id; });
                if (lineup == null)
                {
                    continue;
                }
                if (!currentTeamProp.ContainsKey(lineup.site))
                {
                    Debug.Log(string.Format("can't found lineup data : {0} id:{1}", lineup.site, heroCards[i].id));
                    continue;
                }
                heroCards[i].UpdateTeamData(currentTeamProp[lineup.site]);
            }
        }
    }
    /// <summary>
    /// Draws the rotating part of each slot, driven by counter. The buff label cycles through a
    /// slave card's unlocked support skills, and the level frame alternates between the vocation
    /// icon and the level number. Each call advances counter by one.
    /// </summary>
    protected void UpdateHeroSlots()
    {
        for (int i = 0; i < 5; ++i) //更新游侠显示
        {
            GameObject parentslot = GenericHelper.FindChildByName(mUIRoot, "Hero_Slot_" + i);
            UILabel desc = GenericHelper.FindChildWidgetByName<UILabel>(parentslot, "minion_buff_des", true);
            GameObject hmin = GenericHelper.FindChildByName(parentslot, "Hero_Minion1", true);

            var UITextureSprite_vocation = GenericHelper.FindChildWidgetByName<UISprite>(hmin, "frame_level", true);
            var Label_level = UITextureSprite_vocation.transform.Find("level").GetComponent<UILabel>();
            UserCardData cardData = slavecarddata[i];
            // Crusade battles show no slave buff here, so the label keeps whatever text it had.
            if (cardData != null && mBattleType != BattleType.Crusade)
            {
                bool jump = false;
                // Looks for the highest unlocked support skill, checking index 2 down to 0. If
                // skill j is unlocked, indexes 0..j take turns. For example, with skill 1 as the
                // highest and counter 5, indexcard is 5 % 2 = 1.
                for (int j = 2; j >= 0; --j)
                {
                    jump = cardData.SupportSkillUnlock(j);
                    if (jump)
                    {
                        int lengh = j + 1;
                        int indexcard = counter % lengh;
                        string desc2 = string.Empty;
                        float add = 0;
                        cardData.GetServantSkill1AttrString(indexcard, ref desc2, ref add);
                        // Without an attribute text, the label shows the skill's configured name
                        // instead, or nothing when the skill id has no config entry.
                        if(string.IsNullOrEmpty(desc2))
                        {
                            int skillid = cardData.GetSupportSkillId(indexcard);
                            SkillDataInfo supskilldata = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
                            if(supskilldata != null)
                            {
                                desc.text = supskilldata.name;
                            }
                            else
                            {
                                desc.text = string.Empty;
                            }
                        }
                        else
                        {

                            // The bonus is cut to an integer, so 12.7 shows as +12.
                            desc.text = desc2 + "\n+" + (int)add;
                        }
                        
                        break;
                    }
                }

                // With no unlocked support skill, the label is left blank.
                if (!jump)
                {
                    desc.text = string.Empty;
                }

            }
            if (ismain)
            {
                cardData = musercarddata[i];
            }

            if(cardData != null)
            {
                // Even passes show the icon "job_<vocation_id>" and hide the level; odd passes
                // show the plain frame with the level number. The two views therefore swap on
                // every refresh.
                if(counter % 2 == 0)
                {
                    UITextureSprite_vocation.spriteName = "job_" + cardData.Card.vocation_id;
                    Label_level.gameObject.SetActive(false);
                }
                else
                {
                    UITextureSprite_vocation.spriteName = "new_all_zandou_bg";
                    Label_level.gameObject.SetActive(true);
                }

            }

        }
        // Advancing only after all five slots keeps every slot in the same phase during one pass.
        counter++;

    }
    /// <summary>
    /// Fills one of the two card widgets in a slot: heroindex 1 is Hero_Minion1, 2 is Hero_Minion2,
    /// and any other value does nothing. isMain decides whether the widget shows
    /// musercarddata[index] or slavecarddata[index], and which click handler it gets. The widget is
    /// first set to its empty or filled look, then locked if the player's level is below the slot's
    /// unlock level.
    /// </summary>
    protected void SetHeroIcon(GameObject parent, int heroindex, int index, bool isMain = true)
    {
        GameObject gh = null;
        if (heroindex == 1)
        {
            gh = GenericHelper.FindChildByName(parent, "Hero_Minion1", true);
        }
        else if (heroindex == 2)
        {
            gh = GenericHelper.FindChildByName(parent, "Hero_Minion2", true);
        }
        else
        {
            return;
        }

        gh.SetActive(true);
        UserCardData ucd = musercarddata[index];
        if (!isMain)
        {
            ucd = slavecarddata[index];
        }
        GameObject roleItem = GenericHelper.FindChildByName(gh, "heroitem_" + index);
        if (isMain) //主将唯一，主将没有，才换副将
        {
            GenericHelper.NGUIOnClickSound(roleItem, new UIEventListener.VoidDelegate(OnClickIconChangeLine), string.Empty);
        }
        else
        {
            GenericHelper.NGUIOnClickSound(roleItem, new UIEventListener.VoidDelegate(OnClickIconChangeSlave), string.Empty);
        }

        GameObject addlock = GenericHelper.FindChildByName(gh, "add_lock", true); //等级。红色的下阴影
        UILabel lock_level_label = GenericHelper.FindChildWidgetByName<UILabel>(gh, "lock_level_label", true);
        UISprite sprite_vocation = GenericHelper.FindChildWidgetByName<UISprite>(gh, "Sprite_vocation", true);
        GameObject objectLevel = GenericHelper.FindChildByName(gh, "frame_level", true);
        UILabel labelLevel = GenericHelper.FindChildWidgetByName<UILabel>(objectLevel, "level", true);
        UISprite spritebq = GenericHelper.FindChildWidgetByName<UISprite>(gh, "Sprite_Zhujiang", true);

        UILabel labelPrefix = GenericHelper.FindChildWidgetByName<UILabel>(roleItem, "label_prefix", true);
        UISprite life_bar = GenericHelper.FindChildWidgetByName<UISprite>(parent, "life_bar", true);

        UISprite spriteEmpty = GenericHelper.FindChildWidgetByName<UISprite>(roleItem, "sprite_empty", true);

        GameObject addsprite = GenericHelper.FindChildByName(gh, "SpriteAdd", true);
        // The add marker starts visible and is hidden again when a card is shown or the slot is
        // locked, so it stays only on an open, empty slot.
        addsprite.SetActive(true);
        addlock.SetActive(false);

        GameObject roleIcon = GenericHelper.FindChildByName(roleItem, "gadget_icon", true);

        Icons icon = Icons.Get(roleIcon);

        if (ucd == null)    // 未开
        {


            // For an empty slot, everything but the empty placeholder and the add marker is
            // hidden.
            roleIcon.gameObject.SetActive(false);
            if (spriteEmpty)
            {
                spriteEmpty.gameObject.SetActive(true);
            }

            addlock.SetActive(false);
            lock_level_label.gameObject.SetActive(false);
            sprite_vocation.gameObject.SetActive(false);

            spritebq.gameObject.SetActive(false);

            objectLevel.SetActive(false);
            if (labelPrefix)
            {
                labelPrefix.gameObject.SetActive(false);
            }
            if (life_bar)
            {
                life_bar.gameObject.SetActive(false);
            }
        }
        else   // 卡牌名字
        {
            if (icon != null)
            {
                RewardInfo rewardInfo = new RewardInfo(ucd);
                icon.Init(rewardInfo);
            }
            if (spriteEmpty)
            {
                spriteEmpty.gameObject.SetActive(false);
            }

            roleIcon.gameObject.SetActive(true);
            addlock.SetActive(false);
            lock_level_label.gameObject.SetActive(false);

            addsprite.SetActive(false);

            objectLevel.SetActive(true);
            sprite_vocation.gameObject.SetActive(false);
            if (labelPrefix)
            {
                labelPrefix.gameObject.SetActive(false);
            }
            // Main cards all use the same badge sprite, and only the caption differs. Position 1
            // (heroCards index 0) gets the lead title, and every other main card gets the minor
            // title.
            if (isMain)
            {
                if (ucd.position == 1)
                {
                    spritebq.gameObject.SetActive(true);
                    spritebq.spriteName = "new_all_zr_bq1";
                    UILabel bqlabelMain = GenericHelper.FindChildWidgetByName<UILabel>(spritebq.gameObject, "Label_Zhujiang");
                    bqlabelMain.text = MLString.maincardtitle;
                }
                else
                {
                    spritebq.gameObject.SetActive(true);
                    spritebq.spriteName = "new_all_zr_bq1";
                    UILabel bqlabelMain = GenericHelper.FindChildWidgetByName<UILabel>(spritebq.gameObject, "Label_Zhujiang");
                    bqlabelMain.text = MLString.minorcardtitle;
                }

                // In Crusade the bar shows this card's stored health in the current challenge. An
                // hp of 75 gives a fill of 0.75, a card missing from the challenge shows full, and
                // no challenge hides the bar.
                if (mBattleType == BattleType.Crusade)
                {
                    life_bar.gameObject.SetActive(false);
                    UserChallenge mUserChallenge = CrusadeDataHelper.GetCurCrusadeUserChallenge();
                    if (mUserChallenge != null)
                    {
                        life_bar.gameObject.SetActive(true);
                        ChallengeCard mChallengeCard = mUserChallenge.user_cards.Find(x => x.id == ucd.card_id);
                        if (mChallengeCard == null)
                        {
                            life_bar.fillAmount = 1;
                        }
                        else
                        {
                            life_bar.fillAmount = mChallengeCard.hp / 100f;
                        }
                    }

                }
            }
            else
            {
                // Slave cards use the second badge sprite and never show a health bar.
                spritebq.gameObject.SetActive(true);
                spritebq.spriteName = "new_all_zr_bq2";
                UILabel bqlabelMain = GenericHelper.FindChildWidgetByName<UILabel>(spritebq.gameObject, "Label_Zhujiang");
                bqlabelMain.text = MLString.slavecardtitile;
                if (life_bar)
                {
                    life_bar.gameObject.SetActive(false);
                }
            }

            labelLevel.text = ucd.level.ToString();
        }

        // Main slots 0 and 1 are never locked. Main slots 2-4 read unlock_hero_level[index], while
        // slave slots read entry index+5, so slave slot 2 reads entry 7.
        if (isMain)
        {
            if (index == 2 || index == 3 || index == 4)
            {
                if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index])
                {
                    lock_level_label.gameObject.SetActive(true);
                    addsprite.SetActive(false);
                    string alret = string.Format(MLString.chapterunlock, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index]);
                    lock_level_label.text = alret;
                    // On the second widget, a lock hides the whole widget and shows the lock
                    // overlay with no text. On the first widget, the "unlocks at" text stays.
                    if (heroindex == 2)
                    {
                        gh.SetActive(false);
                        lock_level_label.text = string.Empty;
                        addlock.SetActive(true);
                    }
                }
            }

            else if (index > 4)
            {
                if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index])
                {
                    lock_level_label.gameObject.SetActive(true);
                    addsprite.SetActive(false);
                    string defstrt = string.Format(MLString.slaveunlock2, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index]);
                    // With VIP disabled, the level-unlock text replaces the slave unlock text.
                    if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
                    {
                        defstrt = string.Format(MLString.chapterunlock, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[index]);
                    }

                    lock_level_label.text = defstrt;
                    if (heroindex == 2)
                    {
                        gh.SetActive(false);
                        lock_level_label.text = string.Empty;
                        addlock.SetActive(true);
                    }
                }
            }
        }
        else
        {
            int realindex = index + 5;
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[realindex])
            {
                lock_level_label.gameObject.SetActive(true);
                addsprite.SetActive(false);
                string defstrt = string.Format(MLString.slaveunlock2, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[realindex]);

                if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
                {
                    defstrt = string.Format(MLString.chapterunlock, GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[realindex]);
                }

                lock_level_label.text = defstrt;
                if (heroindex == 2)
                {
                    gh.SetActive(false);
                    lock_level_label.text = string.Empty;
                    addlock.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Clicking a main icon removes that card from the formation. The clicked object's name
    /// heroitem_N picks musercarddata[N], and the first heroCards entry with the same id in an
    /// unlocked slot goes to OnHeroSelect. An empty slot gives a null card, so the loop skips every
    /// entry and nothing changes.
    /// </summary>
    private void OnClickIconChangeLine(GameObject go)
    {
        UserCardData udata = new UserCardData();
        if (go.name.Equals("heroitem_0"))
            udata = musercarddata[0];
        else if (go.name.Equals("heroitem_1"))
            udata = musercarddata[1];
        else if (go.name.Equals("heroitem_2"))
            udata = musercarddata[2];
        else if (go.name.Equals("heroitem_3"))
            udata = musercarddata[3];
        else if (go.name.Equals("heroitem_4"))
            udata = musercarddata[4];

        for (int i = 0; i < maxCard; ++i) //将按照cardlist排列
        {
            if (heroCards[i] == null)
            {
                continue;
            }
            if (udata == null)
            {
                continue;
            }

            // Entries whose own unlock level the player has not reached are skipped;
            // unlock_hero_level is indexed here by the heroCards index itself.
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[i])
            {
                continue;
            }

            if (heroCards[i].id == udata.id)
            {
                OnHeroSelect(i);
                break;
            }
        }
    }
    /// <summary>
    /// Does the same removal for slave icons, reading slavecarddata. An empty slot returns at once.
    /// </summary>
    private void OnClickIconChangeSlave(GameObject go)
    {
        UserCardData udata = new UserCardData();
        if (go.name.Equals("heroitem_0"))
            udata = slavecarddata[0];
        else if (go.name.Equals("heroitem_1"))
            udata = slavecarddata[1];
        else if (go.name.Equals("heroitem_2"))
            udata = slavecarddata[2];
        else if (go.name.Equals("heroitem_3"))
            udata = slavecarddata[3];
        else if (go.name.Equals("heroitem_4"))
            udata = slavecarddata[4];

        if (udata == null)
        {
            return;
        }

        for (int i = 0; i < maxCard; ++i) //将按照cardlist排列
        {
            if (heroCards[i] == null)
            {
                continue;
            }

            // Maps the heroCards index onto the unlock table. Slave entry 12 becomes 7, which
            // matches slave slot 2 in SetHeroIcon (2 + 5).
            int realindex = (i <= 5) ? i : i - 5;
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[realindex])
            {
                continue;
            }

            if (heroCards[i].id == udata.id)
            {
                OnHeroSelect(i);
                break;
            }
        }
    }
    /// <summary>
    /// Removes the card at heroCards[index]. For indices below 10, it also removes the entry ten
    /// places later, so removing main card 3 empties slave entry 13 too. heroCards must change
    /// first, because InitCardlist rebuilds the five-entry lists and redraws from it; the edit list
    /// and the power total are then refreshed from that result.
    /// </summary>
    protected void OnHeroSelect(int index)
    {
        heroCards[index] = null;
        if (index < 10)
        {
            heroCards[index + 10] = null;
        }

        UpdateCardItems();

        InitCardlist();
        if (null != mFormationSetup)
        {
            mFormationSetup.UpdateEditList(musercarddata);
        }
        UpdateFightPoint();
    }
    /// <summary>
    /// Rebuilds musercarddata and slavecarddata from heroCards, then redraws the slots. Each
    /// occupied entry gets position i+1, so positions are 1-based heroCards indices. Entries 0-4 go
    /// to the main list at the same index, and entries 10-14 go to the slave list at i-10 (entry 12
    /// goes to slot 2). Entries 5-9 get a position but appear in neither list.
    /// </summary>
    void InitCardlist()
    {
        Clearmusercarddata();
        Clearslavecarddata();

        for (int i = 0; i < maxCard; ++i)
        {
            {
                if (heroCards[i] == null)
                {
                    continue;
                }

                heroCards[i].position = i + 1;
                if (i >= 0 && i < 5)
                { //主将最多5个
                    musercarddata[i] = heroCards[i];
                }
                if (i >= 10 && i <= 14)
                { //副将最多5个
                    slavecarddata[i - 10] = heroCards[i];
                }
            }
        }
        SetFormationIcon();
    }
    /// <summary>
    /// Recomputes the power total shown on screen. Main entries 0-4 add FightPoint, or
    /// FightPointNoTeam in Relay battles. Slave entries 10-14 add ServantFightPoint, except in
    /// Crusade, and entries 5-9 never count.
    /// </summary>
    public void UpdateFightPoint()
    {
        // Turning the power effect off before the sum and on again afterwards reactivates it on
        // every recalculation.
        Fx_Label_Power.SetActive(false);
        fightPoint = 0;
        for (int i = 0; i < maxCard; ++i)
        {
            if (heroCards[i] == null)
            {
                continue;
            }
            if (i < 5)
            {
                if (mBattleType == BattleType.Relay)
                {
                    fightPoint += heroCards[i].FightPointNoTeam; //计算战力
                }
                else
                {
                    fightPoint += heroCards[i].FightPoint; //计算战力
                }

            }
            else if (i >= 10 && i <= 14 && mBattleType != BattleType.Crusade)
            {
                fightPoint += heroCards[i].ServantFightPoint;
            }
        }
        Fx_Label_Power.SetActive(true);
        textFightPoint.text = fightPoint.ToString();
        if (mBattleType == BattleType.Crusade)
        {
            hint.SetActive(false);
        }
        else
        {
            // The hint appears only in the main view, and only when checkSlave finds an empty
            // unlocked slave slot and an unplaced card.
            hint.SetActive(ismain && checkSlave());
        }

    }
    /// <summary>
    /// Orders cardList for display. Cards in the current server lineup come first, by ascending
    /// lineup position (positions 2 and 4 compare as 2 - 4 = -2, so 2 comes first). The rest follow
    /// by descending CardGrowth, then color, upgrade, level and card_id.
    /// </summary>
    protected void Sortlist()
    {
        List<Lineup> tempLine = GetBattleLineByType(mgrouptype);
        cardList.Sort((UserCardData x, UserCardData y) =>
        {
            Lineup xline = tempLine.Find((Lineup s) => { return s.id == x.id; });
            Lineup yline = tempLine.Find((Lineup s) => { return s.id == y.id; });
            if (xline != null && yline != null)
            {
                return xline.position - yline.position;
            }
            if (xline != null)
            {
                return -1;
            }
            if (yline != null)
            {
                return 1;
            }
            if (y.CardGrowth == x.CardGrowth)//按战力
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
            }
            else
            {
                return y.CardGrowth.CompareTo(x.CardGrowth);
            }
        }
       );
    }
    /// <summary>
    /// Appends five null entries so musercarddata can be indexed 0-4. Calling it again appends five
    /// more instead of resetting the list.
    /// </summary>
    protected void Initmusercarddata()
    {
        for (int i = 0; i < 5; i++)
        {
            musercarddata.Add(null);
        }
    }
    /// <summary>
    /// Appends five null entries so slavecarddata can be indexed 0-4; the same one-call rule
    /// applies.
    /// </summary>
    protected void InitSlavecarddata()
    {
        for (int i = 0; i < 5; i++)
        {
            slavecarddata.Add(null);
        }
    }
    /// <summary>
    /// Empties every slot but keeps the list length at five, unlike List.Clear, so later index
    /// access stays valid.
    /// </summary>
    protected void Clearmusercarddata()
    {
        for (int i = 0; i < 5; i++)
        {
            if (musercarddata[i] != null)
                musercarddata[i] = null;
        }
    }
    protected void Clearslavecarddata()
    {
        for (int i = 0; i < 5; i++)
        {
            if (slavecarddata[i] != null)
                slavecarddata[i] = null;
        }
    }
    /// <summary>
    /// Redraws all five slots for the current view. In the main view, Hero_Minion1 shows the main
    /// card and Hero_Minion2 the slave card, which is hidden in Crusade. In the slave view the two
    /// are swapped, so slave cards get the first widget. The change button's caption names the
    /// other view, and showanim turns each widget off and on to restart its activation.
    /// </summary>
    protected void SetFormationIcon(bool showanim = false)
    {
        if (fmcardtype == FmCardType.main)
        {
            GameObject changebutton = GenericHelper.FindChildByName(mUIRoot, "button_change");
            UILabel teamLabel = GenericHelper.FindChildWidgetByName<UILabel>(changebutton, "label_fight");
            if (mBattleType == BattleType.Crusade)
            {
                teamLabel.text = string.Empty;
            }
            else
            {
                teamLabel.text = MLString.slavebutton_2slave;
            }

            for (int i = 0; i < 5; i++)
            {
                GameObject parentslot = GenericHelper.FindChildByName(mUIRoot, "Hero_Slot_" + i);
                GameObject hero_1 = GenericHelper.FindChildByName(parentslot, "Hero_1", true);
                hero_1.SetActive(false);
                GameObject hero_Minion1 = GenericHelper.FindChildByName(parentslot, "Hero_Minion1", true);
                GameObject hero_Minion2 = GenericHelper.FindChildByName(parentslot, "Hero_Minion2", true);
                SetHeroIcon(parentslot, 1, i);
                if (mBattleType == BattleType.Crusade)
                {
                    hero_Minion2.SetActive(false);
                }
                else
                {
                    SetHeroIcon(parentslot, 2, i, false);
                }

                ShowHPBarForNewUnionWar(parentslot, i, true);

                UILabel desc = GenericHelper.FindChildWidgetByName<UILabel>(parentslot, "minion_buff_des", true);
                // The buff label shows the slave card's first support skill attribute, with its
                // bonus cut to an integer. For English, the font size is set to 16.
                if (mBattleType != BattleType.Crusade)
                {
                    if (slavecarddata[i] == null)
                    {
                        desc.gameObject.SetActive(false);
                    }
                    else
                    {
                        desc.gameObject.SetActive(true);
                        string desc2 = string.Empty;
                        float add = 0;
                        slavecarddata[i].GetServantSkill1AttrString(0, ref desc2, ref add);
                        int convadd = (int)add;
                        desc.text = desc2 + "\n+" + convadd;
                        if (Config.Get().Language == LanguageType.en)
                        {
                            desc.fontSize = 16;
                        }
                    }
                }
                else
                {
                    desc.gameObject.SetActive(false);
                }


                if (showanim)
                {
                    hero_Minion1.SetActive(false);
                    hero_Minion1.SetActive(true);
                    if (mBattleType != BattleType.Crusade)
                    {
                        hero_Minion2.SetActive(false);
                        hero_Minion2.SetActive(true);
                    }
                }
            }
        }
        else
        {
            GameObject changebutton = GenericHelper.FindChildByName(mUIRoot, "button_change");
            UILabel teamLabel = GenericHelper.FindChildWidgetByName<UILabel>(changebutton, "label_fight");
            teamLabel.text = MLString.slavebutton_2main;

            for (int i = 0; i < 5; i++)     //副将
            {
                GameObject parentslot = GenericHelper.FindChildByName(mUIRoot, "Hero_Slot_" + i);
                GameObject hero_1 = GenericHelper.FindChildByName(parentslot, "Hero_1", true);
                hero_1.SetActive(false);
                GameObject hero_Minion1 = GenericHelper.FindChildByName(parentslot, "Hero_Minion1", true);
                GameObject hero_Minion2 = GenericHelper.FindChildByName(parentslot, "Hero_Minion2", true);
                SetHeroIcon(parentslot, 1, i, false);
                SetHeroIcon(parentslot, 2, i, true);
                ShowHPBarForNewUnionWar(parentslot, i, false);

                // In the slave view, the label is shown whenever a slave card exists, even in
                // Crusade.
                UILabel desc = GenericHelper.FindChildWidgetByName<UILabel>(parentslot, "minion_buff_des", true);
                {
                    if (slavecarddata[i] == null)
                    {
                        desc.gameObject.SetActive(false);
                    }
                    else
                    {
                        desc.gameObject.SetActive(true);
                        string desc2 = string.Empty;
                        float add = 0;
                        slavecarddata[i].GetServantSkill1AttrString(0, ref desc2, ref add);
                        int convadd = (int)add;
                        desc.text = desc2 + "\n+" + convadd;
                    }
                }
                if (showanim)
                {
                    hero_Minion1.SetActive(false);
                    hero_Minion1.SetActive(true);
                    hero_Minion2.SetActive(false);
                    hero_Minion2.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Tells whether a free slave slot could be filled. It counts unlocked slave slots using unlock
    /// entries 5-9 (index - 5, since index is always above 5). It then checks that many leading
    /// entries of slavecarddata for null. If one is empty, it returns true as soon as any owned
    /// card has no place in heroCards. For example, reaching entries 5 and 6 gives enableslot 2, so
    /// only slots 0 and 1 are inspected.
    /// </summary>
    protected bool checkSlave()
    {
        int enableslot = 0;
        for (int index = 10; index < 15; index++)
        {
            int realindex = (index <= 5) ? index : index - 5;
            if (GameRuntimeData.userinfo.level < GameInfoDatabase.gameinfoConfig.baseConfig.unlock_hero_level[realindex])
            {
                continue;
            }
            enableslot++;
        }

        int hasempty = 0;
        for(int i = 0;i < enableslot;++ i)
        {
            if (slavecarddata[i] == null)
            {
                hasempty++;
            }
        }

        if(hasempty > 0)
        {
            foreach(KeyValuePair<int, UserCardData> pair in GameRuntimeData.GameUserInfo.userCard)
            {
                if(GetCardPosition(pair.Value) == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // 如果1种卡片在阵型有多张，优先用已布阵的，没布阵不保证是哪个
    public int GetCardPosition(UserCardData userCardData)
    {
        // Scans heroCards in order and returns the first match's index plus one, so heroCards[10]
        // gives 11. A result of 0 means the card is not placed.
        int position = 0;
        int cardid = userCardData.id;
        for (int index = 0; index < maxCard; index++)
        {
            if (heroCards[index] != null)
            {
                if (heroCards[index].id == cardid)
                {
                    position = index + 1;
                    break;
                }
            }
        }
        return position;
    }
    /// <summary>
    /// Thin static wrapper around the lineup lookup in GameRuntimeData.
    /// </summary>
    public static List<Lineup> GetBattleLineByType(GroupType type)
    {
        return GameRuntimeData.GetBattleLineByType(type);
    }
    /// <summary>
    /// Tells whether the card at a 1-based position is unchanged from the server lineup. Different
    /// ids mean changed, and two empty positions count as equal. Servant positions match on id
    /// alone. Otherwise, while a formation setup panel exists, the card also needs an edit-list
    /// entry whose site equals its server site. Without a panel, an id match is enough.
    /// </summary>
    protected bool IsEqual(int position)
    {
        int card1 = GetRawCardId(position);
        int card2 = GetCurrentCardId(position);
        if (card1 != card2)
        {
            return false;
        }
        if (card1 == 0)
        {
            return true;
        }
        if (GameRuntimeData.IsServant(position))
        {
            return true;
        }
        if (null != mFormationSetup)
        {
            List<Lineup> lineup = GetBattleLineByType(mgrouptype);
            if (lineup == null)
            {
                return false;
            }
            Lineup line = lineup.Find(x => x.id == card1);
            if (line == null)
            {
                return false;
            }
            CardSiteArray edit_site = mFormationSetup.EditLine.Find(x => x.user_card_id == line.id);
            if (edit_site == null)
            {
                return false;
            }
            //是否是服务器的阵型
            if (line.site == edit_site.site)
            {
                return true;
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns the server-side card id at a position, or 0 when no card is found.
    /// </summary>
    protected int GetRawCardId(int position)
    {
        UserCardData card_data = GetUserCardData(position);
        int rawid = (card_data != null) ? card_data.id : 0;
        return rawid;
    }
    /// <summary>
    /// Finds the lineup entry at the position, then the card with that id in mSourceCardList, and
    /// returns null when none matches. Both lists are walked with foreach, so either one being null
    /// throws.
    /// </summary>
    protected virtual UserCardData GetUserCardData(int position)
    {
        UserCardData card_data = null;
        int cardid = 0;
        List<Lineup> lineup = GetBattleLineByType(mgrouptype);
        foreach (Lineup line in lineup)
        {
            if (line.position == position)
            {
                cardid = line.id;
                break;
            }
        }

        foreach (UserCardData card in mSourceCardList)
        {
            if (card.id == cardid)
            {
                card_data = card;
                break;
            }
        }
        return card_data;
    }

    /// <summary>
    /// Returns the local card id at a 1-based position; position 11 reads heroCards[10]. Positions
    /// below 1 give 0. Positions past maxCard fall back to the server id, so IsEqual finds their
    /// ids equal. An index past the array also gives 0.
    /// </summary>
    protected int GetCurrentCardId(int position)
    {
        int index = position - 1;
        if (index < 0)
        {
            return 0;
        }
        if (position > maxCard)
        {
            return GetRawCardId(position);
        }
        if (index >= heroCards.Length)
        {
            return 0;
        }

        UserCardData card_data = heroCards[index];
        int rawid = (card_data != null) ? card_data.id : 0;
        return rawid;
    }
    /// <summary>
    /// Maps a lineup group type to its display title. Both online PvP types share one title, and
    /// any unlisted type returns an empty string.
    /// </summary>
    public string GetBattleLineNameByType(GroupType type)
    {
        string grouptypename = string.Empty;
        if (type == GroupType.group_chuangguan) //创关
        {
            grouptypename = MLString.Text00062;
        }
        else if (type == GroupType.group_pvponline) //玩家竞技
        {
            grouptypename = MLString.Text00067;
        }
        else if (type == GroupType.group_pvponline1v1)
        {
            grouptypename = MLString.Text00067;
        }
        else if (type == GroupType.group_arena) //英雄竞技
        {
            grouptypename = MLString.PvpShopText;
        }
        else if (type == GroupType.group_challenge) //历史竞技
        {
            grouptypename = MLString.ChallengeShopText;
        }
        else if (type == GroupType.group_yzslline) //试练，说明在关卡里
        {
            grouptypename = MLString.TextWuLiShiLian;
        }
        else if (type == GroupType.group_fsslline) //法术
        {
            grouptypename = MLString.Text00071;
        }
        else if (type == GroupType.group_nwslline) //女王
        {
            grouptypename = MLString.Text00072;
        }
        else if (type == GroupType.group_scoreorworldboss) //世界boss
        {
            grouptypename = MLString.TextFormationTitle12;
        }
        else if (type == GroupType.group_unionwarline)
        {
            grouptypename = MLString.TextFormationTitle11;
        }
        else if (type == GroupType.group_goldrushline) //黄金矿场
        {
            grouptypename = MLString.goldrushlinename;
        }
        else if (type == GroupType.group_mine_1)
        {
            grouptypename = MLString.TextKuangDong1;
        }
        else if (type == GroupType.group_mine_2)
        {
            grouptypename = MLString.TextKuangDong2;
        }
        else if (type == GroupType.group_mine_3)
        {
            grouptypename = MLString.TextKuangDong3;
        }
        else if (type == GroupType.group_bossdreamline)
        {
            grouptypename = MLString.TextBossDreaming;
        }
        return grouptypename;
    }
    protected void ClearCardList()
    {
        cardList.Clear();
    }
    /// <summary>
    /// Says which card set the formation view puts in front; SetFormationIcon switches the slot
    /// layout and button caption on it.
    /// </summary>
    public enum FmCardType
    {
        main,
        slave,
    }

    protected FmCardType fmcardtype = FmCardType.main;

    public FormationLimitType getFormationType()
    {
        return mFormationType;
    }
    /// <summary>
    /// Records the entry screen and the formation limit. The limit defaults to Null and is read
    /// back through getFormationType.
    /// </summary>
    public void SetFrom(PrepareFrom from, FormationLimitType formationType = FormationLimitType.Null)
    {
        mpreparefrom = from;
        mFormationType = formationType;
    }

    /// <summary>
    /// Holds the formation cards by slot index: 0-4 are main cards and 10-14 their slave cards,
    /// with entry i+10 paired to main slot i. Null means an empty entry, and maxCard bounds every
    /// loop over the array.
    /// </summary>
    protected UserCardData[] heroCards;

    protected int maxCard;

    protected UITable heroTable;
    protected UILabel textFightPoint;
    protected GameObject Fx_Label_Power;

    /// <summary>
    /// Holds the last total computed by UpdateFightPoint.
    /// </summary>
    protected int fightPoint;

    protected GameObject hint;
    protected GroupType mgrouptype;

    protected bool friend0 = false;
    protected bool friend1 = false;
    protected bool friend2 = false;
    protected bool friend3 = false;
    protected bool friend4 = false;

    /// <summary>
    /// Arms the back key. It is set in OnEnter and cleared on the first back press, so onBtnBack
    /// runs at most once per entry.
    /// </summary>
    protected bool bdt = false;
    /// <summary>
    /// A visible formation setup panel takes the back key first and is closed. Otherwise onBtnBack
    /// runs, but only while the key is armed.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (mFormationSetup != null && mFormationSetup.isShow)
        {
            mFormationSetup.OnButtonClose(null);
        }
        else
        {
            if (bdt)
            {
                bdt = false;
                onBtnBack(null);
            }
        }
    }

    protected PVPFormationSetup mFormationSetup;

    /// <summary>
    /// Hook for subclasses to draw a health bar in a slot. SetFormationIcon calls it for each slot
    /// and passes whether the main view is shown; here it does nothing.
    /// </summary>
    protected virtual void ShowHPBarForNewUnionWar(GameObject parent, int index, bool isMain)
    {

    }
    protected List<int> mineForbiddenList;

    // 更新卡牌列表
    protected virtual void UpdateCardItems()
    {

    }

    // 更新升级状态指示
    public virtual void UpdateTeamLevel()
    {

    }


    /// <summary>
    /// Back action for subclasses, called from OnBackKey; empty here.
    /// </summary>
    virtual protected void onBtnBack(GameObject go)
    {

    }
}
