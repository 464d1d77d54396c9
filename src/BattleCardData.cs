/*
 * Holds one battle unit's stats, skills and buffs, and answers every stat query the battle makes
 * about it. An instance is filled by one of three CopyFrom overloads or by Copy from another
 * instance. The overloads cover a player card (server property plus card config), an enemy (server
 * property plus enemy config) and a bare enemy config with a level. Each path saves the unbuffed
 * main stats into base_*, folds in skills, servant, equipment and goods where they apply, sets
 * Life from get_life_max() and ends with InitHash. At read time the get_* methods add the current
 * buffs on top. Life is paired with a hash that AddLife and SetLife verify before writing it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Card2pb;

public class BattleCardData
{
	/// <summary>
	/// Hash of Life's string form. Every write to Life must be followed by a refresh of this hash,
	/// or the next AddLife or SetLife call sees a mismatch.
	/// </summary>
	private string lifeH = string.Empty;

    /// <summary>
    /// Last message built by the debuginfo setter, already prefixed with the card name.
    /// </summary>
    private string debug_info_ = string.Empty;
    /// <summary>
    /// The CopyFrom overloads overwrite this: the player overload uses its isEnemy flag, and the
    /// enemy overloads always set Enemy.
    /// </summary>
    public BasePlayer.WhichSide side = BasePlayer.WhichSide.Self;
    /// <summary>
    /// In the player overload this starts as user_id and may be switched to the local user's id
    /// when the local user is team captain.
    /// </summary>
    public long ControllerID;                    //控制者玩家ID
    public  BattlePlayer player;
	public bool isBackup;                   //是否是替补
    public long user_id;
    public bool isPlayer;
    public bool isFriend;
    /// <summary>
    /// Builds the skill and buff lists, so the buff queries and skill lookups can run on a fresh
    /// instance before any CopyFrom.
    /// </summary>
    public BattleCardData()
    {
        skillList = new List<SkillData>();
        m_hadServantSkillList = new List<SkillData>();
        buffList = new List<BuffData>();
        passiveSkillList = new List<SkillData>();
       passiveSkillList2 = new List<SkillData>();
    }

    /// <summary>
    /// Records the hash of the current Life. Every fill path calls this last, so the first AddLife
    /// or SetLife check passes.
    /// </summary>
    void InitHash()
    {
        lifeH = BattleCheck2.Instance.HashValue(Life.ToString());
    }

    /// <summary>
    /// Changes Life by a delta, but only after the hash of the current Life matches lifeH. On a
    /// mismatch the delta is dropped. Life becomes 1 for a heal or 0 for damage, and the hash is
    /// refreshed. On a match the result is clamped to 0..get_life_max(); for example, Life 900, max
    /// 1000 and increase 300 gives 1000, and increase -1500 gives 0.
    /// </summary>
    public void AddLife(int increase)
    {
        var lhash = BattleCheck2.Instance.HashValue(Life.ToString());
        // A mismatch means Life was written by a path that did not refresh lifeH.
        if (!BattleCheck2.Instance.Compare(lhash, lifeH))
        {
            if (increase > 0)
            {
                Life = 1;
            }
            else
            {
                Life = 0;
            }
            lifeH = BattleCheck2.Instance.HashValue(Life.ToString());
            return;
        }

        Life += increase;
        if (Life < 0)
        {
            Life = 0;
        }
        // get_life_max() includes buff life bonuses, so the cap moves as buffs come and go.
        if (Life > get_life_max())
        {
            Life = get_life_max();
        }
        lifeH = BattleCheck2.Instance.HashValue(Life.ToString());
    }

    /// <summary>
    /// Stores targetValue as given, with no clamp to 0 or to the max, unlike AddLife. If the hash
    /// check fails, Life is set to 1 instead and targetValue is ignored.
    /// </summary>
    public void SetLife(int targetValue)
    {
        var lhash = BattleCheck2.Instance.HashValue(Life.ToString());
        if (!BattleCheck2.Instance.Compare(lhash, lifeH))
        {
            Life = 1;
            return;
        }
        Life = targetValue;
        lifeH = BattleCheck2.Instance.HashValue(Life.ToString());
    }

    /// <summary>
    /// The player branch needs bc.playerProperty_, because Copy_Player rebuilds equipment and goods
    /// from it. A player card without a property takes the enemy branch.
    /// </summary>
    public void Copy(BattleCardData bc)
    {
        if (bc.isPlayer && bc.playerProperty_ != null)
        {
            Copy_Player(bc);
        }
        else
        {
            Copy_Enemy(bc);
        }
    }

    /// <summary>
    /// Copies a player card field by field, sharing references such as playerProperty_, battleGoods
    /// and the servant skill list. Equipment, goods and all skill lists are rebuilt from
    /// playerProperty_ rather than taken from bc. CalAllAttr and MoreLife are not run again. The
    /// copied stat values, already computed on bc, are kept as they are.
    /// </summary>
    public void Copy_Player(BattleCardData bc)
    {
        playerProperty_ = bc.playerProperty_;
        playerCard = bc.playerCard;
        m_servant = bc.servant;
        isPlayer = bc.isPlayer;
        name = bc.name;
        sex = bc.sex;
        vocation_id = bc.vocation_id;
        race = bc.race;
        image = bc.image;
        attack_type = bc.attack_type;
        hit_rate = bc.hit_rate;
        crit = bc.crit;
        dodge = bc.dodge;
        crit_hurt = bc.crit_hurt;
        block = bc.block;
        tough = bc.tough;
        suck_level = bc.suck_level;
        life_recover = bc.life_recover;
        move_speed = bc.move_speed;
        attack_speed = bc.attack_speed;
        attack_delay = bc.attack_delay;
        defense_par1 = bc.defense_par1;
        defense_par2 = bc.defense_par2;
        view = bc.view;
        ai_type = bc.ai_type;
        spell_pen = bc.spell_pen;
        phy_pen = bc.phy_pen;
        ai_mode = bc.ai_mode;
        position = bc.position;

        userCard_id = bc.userCard_id;
        card_id = bc.card_id;
        physical_atk = bc.physical_atk;
        physical_def = bc.physical_def;
        life = bc.life;

        crit = bc.crit;
        dodge = bc.dodge;

        move_speed = bc.move_speed;
        attack_speed = bc.attack_speed;
        view = bc.view;
        ai_type = bc.ai_type;
        vocation_id = bc.vocation_id;
        attack_type = bc.attack_type;
        magic_atk = bc.magic_atk;
        magic_def = bc.magic_def;
        suck_level = bc.suck_level;
        position = bc.position;
        life_recover = bc.life_recover;
        spell_pen = bc.spell_pen;
        phy_pen = bc.phy_pen;
        level = bc.level;
        color = bc.color;
        upgrade = bc.upgrade;
        battleGoods = bc.battleGoods;
        skin = bc.skin;
        site = bc.site;
        crit_hurt = bc.crit_hurt;
        block = bc.block;
        tough = bc.tough;
        race = bc.race;
        attack_delay = bc.attack_delay;
        card_id = bc.card_id;
        side = bc.side;
        user_id = bc.user_id;
        isPlayer = bc.isPlayer;
        isFriend = bc.isFriend;
        attackRadius = bc.attackRadius;
        m_listServantSkill = bc.m_listServantSkill;

        base_life = bc.base_life;
        base_physical_atk = bc.base_physical_atk;
        base_physical_def = bc.base_physical_def;
        base_magic_atk = bc.base_magic_atk;
        base_magic_def = bc.base_magic_def;

        // These are built from bc's property, which is the same object as playerProperty_ assigned
        // above.
        m_totalEquips = new CardEquips(this, bc.playerProperty_.userequip, bc.playerProperty_.attack_type);
        mGoods = new GoodsEffectAttr(bc.playerProperty_.userequipgoods);
        m_totalSkillAttr = new CardAttributes();
        // The call order matters. AddPlayerSkills clears m_listSkillGroup, and AddServantSkills
        // then appends to it, which needs m_servant set earlier.
        AddPlayerSkills(playerProperty_.skills);
        AddServantSkills();
        AddEquipSkills();
        // Takes bc's current Life rather than the maximum, so a copy keeps the damage already
        // taken.
        Life = bc.Life;
        ai_mode = bc.ai_mode;
        formation_index = bc.formation_index;
        ControllerID = bc.ControllerID;
        // Carries over the spawn data, which this method does not otherwise copy.
        InitPvpEnemy(bc);

        InitHash();
    }

    
    /// <summary>
    /// Copies an enemy card field by field and adds no skills, so the skill lists keep whatever
    /// this instance already held. The base_* stats come from the copied current values, so any
    /// mission or tower scaling already applied to bc becomes this copy's base.
    /// </summary>
    public void Copy_Enemy(BattleCardData bc)
    {
        enemyProperty_ = bc.enemyProperty_;
        story_enemy_id = bc.story_enemy_id;
        enemyCard = bc.enemyCard;
        name = bc.name;
        sex = bc.sex;
        attack_type = bc.attack_type;
        immunity_type = bc.immunity_type;
        life = bc.life;

        crit = bc.crit;
        dodge = bc.dodge;
        crit_hurt = bc.crit_hurt;
        block = bc.block;
        tough = bc.tough;
        move_speed = bc.move_speed;
        attack_speed = bc.attack_speed;
        attack_delay = bc.attack_delay;
        view = bc.view;
        vocation_id = bc.vocation_id;
        race = bc.race;
        is_boss = bc.is_boss;
        image = bc.image;
        ai_type = bc.ai_type;
        actionname = bc.actionname;
        is_shakescreen = bc.is_shakescreen;
        is_warning = bc.is_warning;
        action_interval = bc.action_interval;
        ai_mode = bc.ai_mode;
        position = bc.position;
        attack_type = bc.attack_type;
        immunity_type = bc.immunity_type;
        physical_atk = bc.physical_atk;
        physical_def = bc.physical_def;
        phy_pen = bc.phy_pen;
        spell_pen = bc.spell_pen;
        suck_level = bc.suck_level;
        life_recover = bc.life_recover;
        magic_atk = bc.magic_atk;
        magic_def = bc.magic_def;
        life = bc.life;
        crit = bc.crit;
        dodge = bc.dodge;
        hit_rate = bc.hit_rate;

        view = bc.view;
        vocation_id = bc.vocation_id;
        race = bc.race;
        is_boss = bc.is_boss;

        ai_type = bc.ai_type;
        scene = bc.scene;
        point = bc.point;
        group = bc.group;
        delay = bc.delay;
        dialog_id = bc.dialog_id;
        crit_hurt = bc.crit_hurt;
        block = bc.block;
        tough = bc.tough;

        attack_delay = bc.attack_delay;
        rewards = bc.rewards;

        actionname = bc.actionname;
        is_shakescreen = bc.is_shakescreen;
        is_warning = bc.is_warning;
        action_interval = bc.action_interval;

        level = bc.level;
        story_enemy_id = bc.story_enemy_id;

        // Fills the configured attack info first and then copies it into the current info, so
        // ResetBaseInfo later restores these same values.
        m_prevBaseInfo.attack_range = bc.m_prevBaseInfo.attack_range;
        m_prevBaseInfo.attack_object = bc.m_prevBaseInfo.attack_object;
        m_prevBaseInfo.attacked_fx = bc.m_prevBaseInfo.attacked_fx;
        m_prevBaseInfo.attacked_crit_fx = bc.m_prevBaseInfo.attacked_crit_fx;
        m_prevBaseInfo.attack_remote_fx = bc.m_prevBaseInfo.attack_remote_fx;
        m_curBaseInfo.CopyFrom(m_prevBaseInfo);

        card_id = bc.card_id;
        group = bc.group;
        rewards = bc.rewards;
        is_warning = bc.is_warning;
        is_shakescreen = bc.is_shakescreen;
        actionname = bc.actionname;
        action_interval = bc.action_interval;

        attackRadius = bc.attackRadius;
        side = bc.side;
        isPlayer = bc.isPlayer;
        base_life = life;
        base_physical_atk = physical_atk;
        base_physical_def = physical_def;
        base_magic_atk = magic_atk;
        base_magic_def = magic_def;
        // Copies the current life rather than recomputing the maximum, then rehashes below.
        Life = bc.Life;
        ai_mode = bc.ai_mode;
        formation_index = bc.formation_index;
        InitHash();
    }

    /// <summary>
    /// Writing a message prefixes the card name, stores it and logs it as an error. Reading returns
    /// the last stored message.
    /// </summary>
    private string debuginfo {
        get {
            return debug_info_;
        }
        set {
            debug_info_ = name + ": " + value;
            Debug.LogError(debug_info_);
        }
    }

    /// <summary>
    /// Compares this card's stats with another instance of the same card. Float stats may differ by
    /// up to 0.1. Each stat outside that range is overwritten with the other card's value and
    /// logged, and the result becomes false. For example, crit 300.05 against 300 passes, and 300.2
    /// is reset to 300. Integer fields such as card_id, level and color must match exactly.
    /// </summary>
    public bool CheckEverything(BattleCardData playerCard)
    {
        bool ret = true;
        if (hit_rate > playerCard.hit_rate + 0.1f || hit_rate < playerCard.hit_rate - 0.1f) {
            ret = false;
            hit_rate = playerCard.hit_rate;
            debuginfo = "hit_rate";
        }
        if (crit > playerCard.crit + 0.1f || crit < playerCard.crit - 0.1f) {
            ret = false;
            crit = playerCard.crit;
            debuginfo = "crit";
        }
        if (dodge > playerCard.dodge + 0.1f || dodge < playerCard.dodge - 0.1f) {
            ret = false;
            dodge = playerCard.dodge;
            debuginfo = "dodge";
        }
        if (crit_hurt > playerCard.crit_hurt + 0.1f || crit_hurt < playerCard.crit_hurt - 0.1f) {
            ret = false;
            crit_hurt = playerCard.crit_hurt;
            debuginfo = "crit_hurt";
        }
        if (block > playerCard.block + 0.1f || block < playerCard.block - 0.1f) {
            ret = false;
            block = playerCard.block;
            debuginfo = "block";
        }
        if (tough > playerCard.tough + 0.1f || tough < playerCard.tough - 0.1f) {
            ret = false;
            tough = playerCard.tough;
            debuginfo = "tough";
        }
        if (suck_level > playerCard.suck_level + 0.1f || suck_level < playerCard.suck_level - 0.1f) {
            ret = false;
            suck_level = playerCard.suck_level;
            debuginfo = "suck_level";
        }
        if (life_recover > playerCard.life_recover + 0.1f || life_recover < playerCard.life_recover - 0.1f) {
            ret = false;
            life_recover = playerCard.life_recover;
            debuginfo = "life_recover";
        }
        if (move_speed > playerCard.move_speed + 0.1f || move_speed < playerCard.move_speed - 0.1f) {
            ret = false;
            debuginfo = "move_speed " + move_speed + "/" + playerCard.move_speed;
            move_speed = playerCard.move_speed;
        }
        if (attack_speed > playerCard.attack_speed + 0.1f || attack_speed < playerCard.attack_speed - 0.1f) {
            ret = false;
            debuginfo = "attack_speed" + attack_speed + "," + playerCard.attack_speed;
            attack_speed = playerCard.attack_speed;
        }
        if (attack_delay > playerCard.attack_delay + 0.1f || attack_delay < playerCard.attack_delay - 0.1f) {
            ret = false;
            attack_delay = playerCard.attack_delay;
            debuginfo = "attack_delay";
        }
        if (defense_par1 > playerCard.defense_par1 + 0.1f || defense_par1 < playerCard.defense_par1 - 0.1f) {
            ret = false;
            defense_par1 = playerCard.defense_par1;
            debuginfo = "defense_par1";
        }
        if (defense_par2 > playerCard.defense_par2 + 0.1f || defense_par2 < playerCard.defense_par2 - 0.1f) {
            ret = false;
            defense_par2 = playerCard.defense_par2;
            debuginfo = "defense_par2";
        }
        if (spell_pen > playerCard.spell_pen + 0.1f || spell_pen < playerCard.spell_pen - 0.1f) {
            ret = false;
            spell_pen = playerCard.spell_pen;
            debuginfo = "spell_pen";
        }
        if (phy_pen > playerCard.phy_pen + 0.1f || phy_pen < playerCard.phy_pen - 0.1f) {
            ret = false;
            phy_pen = playerCard.phy_pen;
            debuginfo = "phy_pen";
        }
        if (card_id != playerCard.card_id) {
            ret = false;
            card_id = playerCard.card_id;
            debuginfo = "card_id";
        }
        if (physical_atk > playerCard.physical_atk + 0.1f || physical_atk < playerCard.physical_atk - 0.1f) {
            ret = false;
            physical_atk = playerCard.physical_atk;
            debuginfo = "physical_atk";
        }
        if (physical_def > playerCard.physical_def + 0.1f || physical_def < playerCard.physical_def - 0.1f) {
            ret = false;
            physical_def = playerCard.physical_def;
            debuginfo = "physical_def " + physical_def;
        }
        // BaseLifeMax reads the life field, so a mismatch is corrected by writing life directly.
        // Current Life and its hash are left as they are.
        if (BaseLifeMax > playerCard.BaseLifeMax + 0.1f || BaseLifeMax < playerCard.BaseLifeMax - 0.1f) {
            ret = false;
            debuginfo = "life " + BaseLifeMax + " " + playerCard.BaseLifeMax;
            life = playerCard.BaseLifeMax;
        }
        if (hit_rate > playerCard.hit_rate + 0.1f || hit_rate < playerCard.hit_rate - 0.1f) {
            ret = false;
            hit_rate = playerCard.hit_rate;
            debuginfo = "hit_rate";
        }
        if (magic_atk > playerCard.magic_atk + 0.1f || magic_atk < playerCard.magic_atk - 0.1f) {
            ret = false;
            debuginfo = "magic_atk " + magic_atk + " " + playerCard.magic_atk;
            magic_atk = playerCard.magic_atk;
        }
        if (magic_def > playerCard.magic_def + 0.1f || magic_def < playerCard.magic_def - 0.1f) {
            ret = false;
            magic_def = playerCard.magic_def;
            debuginfo = "magic_def";
        }
        if (level != playerCard.level) {
            ret = false;
            level = playerCard.level;
            debuginfo = "level";
        }
        if (color != playerCard.color) {
            ret = false;
            color = playerCard.color;
            debuginfo = "color";
        }
        if (upgrade > playerCard.upgrade + 0.1f || upgrade < playerCard.upgrade - 0.1f) {
            ret = false;
            upgrade = playerCard.upgrade;
            debuginfo = "upgrade";
        }
        if (immunity_type != playerCard.immunity_type) {
            ret = false;
            immunity_type = playerCard.immunity_type;
            debuginfo = "immunity_type";
        }

        // Enemy cards are compared on stats only. Skill checks apply to player cards.
        if (!isPlayer)
            return ret;

        // Skills are paired by index and compared up to the shorter list. Extra skills in either
        // list are not checked.
        for (int i = 0; skillList != null && playerCard.skillList != null && i < skillList.Count && i < playerCard.skillList.Count; ++i) {
            SkillData ownSkill = this.skillList[i];
            SkillData otherSkill = playerCard.skillList[i];
            bool b = ownSkill.skill.CheckEverything(otherSkill.skill);
            if (!b) {
                ret = false;
                debuginfo = ownSkill.name;
            }
        }

        for (int i = 0; passiveSkillList != null && playerCard.passiveSkillList != null && i < passiveSkillList.Count && i < playerCard.passiveSkillList.Count; ++i) {
            SkillData ownSkill = passiveSkillList[i];
            SkillData otherSkill = playerCard.passiveSkillList[i];
            bool b = ownSkill.skill.CheckEverything(otherSkill.skill);
            if (!b) {
                ret = false;
                debuginfo = ownSkill.name;
            }
        }
        for (int i = 0; passiveSkillList2 != null && playerCard.passiveSkillList2 != null && i < passiveSkillList2.Count && i < playerCard.passiveSkillList2.Count; ++i) {
            SkillData ownSkill = passiveSkillList2[i];
            SkillData otherSkill = playerCard.passiveSkillList2[i];
            bool b = ownSkill.skill.CheckEverything(otherSkill.skill);
            if (!b) {
                ret = false;
                debuginfo = ownSkill.name;
            }
        }
        return ret;
    }

    /// <summary>
    /// The servant card found by CopyFrom for this card's position, or null.
    /// </summary>
    public BattleCardData servant {
        get {
            return m_servant;
        }
    }

    /// <summary>
    /// The servant skills carried in the player property. A card that has this one as its servant
    /// reads them in AddServantSkills.
    /// </summary>
    public List<Card2pb.SkillProperty> ServantSkillList {
        get {
            return m_listServantSkill;
        }
    }

    //玩家
    public void CopyFrom(Card2pb.PlayerProperty playerProperty, bool friend = false, bool isEnemy = false)
    {
        // Fills a player card in this order: server property, card config, servant, base stats,
        // equipment and goods, skills, totals, mode life multiplier and full Life. Property values
        // overwrite config values where both set a stat; hit_rate is taken from the config and
        // then replaced from the property.
        playerProperty_ = playerProperty;
        playerCard = GameInfoDatabase.FindCard(playerProperty.card_id);
        
        // The servant is taken from the enemy-side or own-side table by the position derived from
        // this card's position. This happens before the config check, so m_servant is set even
        // when the method returns early.
        int servantPosition = GameRuntimeData.GetServantPosition(playerProperty.position);
        m_servant = null;
        if (isEnemy)
        {
            if (BattleManager.share.playerServant.ContainsKey(servantPosition))
            {
                m_servant = BattleManager.share.playerServant[servantPosition];
            }
        }
        else
        {
            if (BattleManager.share.myServant.ContainsKey(servantPosition))
            {
                m_servant = BattleManager.share.myServant[servantPosition];
            }
        }

        // Without a card config the method returns before stats, skills, Life and InitHash are
        // set.
        if (playerCard == null) {
            Debug.LogError("BattleCardData.CopyFrom:can not find card config from card id:" + playerProperty.card_id);
            return;
        }

        name = playerCard.name();
        sex = playerCard.sex;
        vocation_id = playerCard.vocation_id;
        race = playerCard.race;
        image = playerCard.image;
        attack_type = playerCard.attack_type;
        hit_rate = playerCard.hit_rate;
        crit = playerCard.crit;
        dodge = playerCard.dodge;
        crit_hurt = playerCard.crit_hurt;
        block = playerCard.block;
        tough = playerCard.tough;
        suck_level = playerCard.suck_level;
        life_recover = playerCard.life_recover;
        move_speed = playerCard.move_speed;
        attack_speed = playerCard.attack_speed;
        attack_delay = playerCard.attack_delay;
        defense_par1 = playerCard.defense_par1;
        defense_par2 = playerCard.defense_par2;
        view = playerCard.view;
        ai_type = playerCard.ai_type;
        spell_pen = playerCard.spell_pen;
        phy_pen = playerCard.phy_pen;
        ai_mode = playerCard.ai_mode;
        position = playerCard.position;

        userCard_id = playerProperty.userCard_id;
        card_id = playerProperty.card_id;
        physical_atk = playerProperty.physical_atk;
        physical_def = playerProperty.physical_def;
        life = playerProperty.life;

        hit_rate = playerProperty.hit_rate;
        crit = playerProperty.crit;
        dodge = playerProperty.dodge;

        move_speed = playerProperty.move_speed;
        attack_speed = playerProperty.attack_speed;
        view = playerProperty.view;
        ai_type = playerProperty.ai_type;
        vocation_id = playerProperty.vocation_id;
        attack_type = playerProperty.attack_type;
        magic_atk = playerProperty.magic_atk;
        magic_def = playerProperty.magic_def;
        suck_level = playerProperty.suck_level;
        position = playerProperty.position;
        life_recover = playerProperty.life_recover;
        spell_pen = playerProperty.spell_pen;
        phy_pen = playerProperty.phy_pen;
        level = playerProperty.level;
        color = playerProperty.color;
        upgrade = playerProperty.upgrade;
        battleGoods = playerProperty.userequipgoods;
        skin = playerProperty.skin;
        site = playerProperty.site;
        crit_hurt = playerProperty.crit_hurt;
        block = playerProperty.block;
        tough = playerProperty.tough;
        race = playerProperty.race;
        attack_delay = playerProperty.attack_delay;
        // Overwrites the card_id taken from the property with the config's id.
        card_id = playerCard.id;
        side = isEnemy ? BasePlayer.WhichSide.Enemy : BasePlayer.WhichSide.Self;
        user_id = playerProperty.user_id;
        isPlayer = true;
        isFriend = friend;
        attackRadius = playerCard.radius;
        m_listServantSkill = playerProperty.supportskill;

        SaveBaseInfo(playerProperty, playerCard);

        // Captured before equipment, skills and goods are applied, so CalAllAttr can recompute the
        // five main stats from these unmodified values.
        base_life = life;
        base_physical_atk = physical_atk;
        base_physical_def = physical_def;
        base_magic_atk = magic_atk;
        base_magic_def = magic_def;

        m_totalEquips = new CardEquips(this, playerProperty.userequip, playerProperty.attack_type);
        mGoods = new GoodsEffectAttr(playerProperty.userequipgoods);
        // An equipment piece with a special bonus for this card raises the matching skill's level
        // inside the property before the skills are built. For example, level 3 with special_slv 2
        // is built at level 5. Pieces for other cards are skipped.
        if (playerProperty.skills != null && playerProperty.userequip != null)
        {
            foreach (var equip in playerProperty.userequip)
            {
                if (equip == null)
                    continue;
                if (equip.special_cid != card_id)
                    continue;

                var skill = playerProperty.skills.Find(x => x.skill.id == equip.special_sid);
                if (skill != null)
                    skill.summon_skill_level += equip.special_slv;
            }
        }
        // A fresh accumulator makes AddEnemySkill collect passive skill effects here instead of
        // writing them into the stats. CalAllAttr then folds them in together with the rest.
        m_totalSkillAttr = new CardAttributes();
        AddPlayerSkills(playerProperty.skills);
        AddServantSkills();
        AddEquipSkills();
        // CalAllAttr must run before MoreLife, so the mode multiplier scales the fully equipped
        // life. Life then starts at the buffed maximum.
        CalAllAttr();
        MoreLife();
        Life = get_life_max();
        ai_mode = playerCard.ai_mode;
        formation_index = playerCard.position;
        ControllerID = user_id;
        // When the local user is captain, the local user controls robot enemies and friends'
        // cards.
        if (TeamSyncDataHandler.IsCaptain(GameRuntimeData.userinfo.id))
        {
            if (isEnemy && TeamSyncDataHandler.EnemyIsRobot())
            {
                ControllerID = GameRuntimeData.userinfo.id;
            }
            else if (TeamSyncDataHandler.IsFriend(user_id))
            {
                ControllerID = GameRuntimeData.userinfo.id;
            }
        }
        InitHash();
    }

    //怪物
    public void CopyFrom(Card2pb.EnemyProperty enemyProperty, long enemyId = -1)
    {
        // Fills an enemy from its server property and config. A negative enemyId means the
        // property's own enemy_id is used. The config supplies defaults, and the property then
        // overwrites most stats. Mission and tower scaling are applied before base_* is captured,
        // so the scaled values become the base.
        enemyProperty_ = enemyProperty;
        if (enemyId < 0)
        {
            enemyId = enemyProperty.enemy_id;
        }
        // An unknown enemy id logs an error and returns before any stat, skill or hash is set.
        enemyCard = GameInfoDatabase.FindEnemy(enemyId);
        if (enemyCard == null)
        {
            Debug.LogError("enemy not found. id =" + enemyId);
            return;
        }
        name = enemyCard.name();
        sex = enemyCard.sex;
        attack_type = enemyCard.attack_type;
        immunity_type = enemyCard.immunity_type;
        life = enemyCard.life;

        crit = enemyCard.crit;
        dodge = enemyCard.dodge;
        crit_hurt = enemyCard.crit_hurt;
        block = enemyCard.block;
        tough = enemyCard.tough;
        move_speed = enemyCard.move_speed;
        attack_speed = enemyCard.attack_speed;
        attack_delay = enemyCard.attack_delay;
        view = enemyCard.view;
        vocation_id = enemyCard.vocation_id;
        race = enemyCard.race;
        is_boss = enemyCard.is_boss;
        image = enemyCard.image;
        ai_type = enemyCard.ai_type;
        actionname = enemyCard.actionname;
        is_shakescreen = enemyCard.is_shakescreen;
        is_warning = enemyCard.is_warning;
        action_interval = enemyCard.action_interval;
        ai_mode = enemyCard.ai_mode;
        position = enemyCard.position;


        attack_type = enemyProperty.attack_type;
        immunity_type = enemyProperty.immunity_type;
        physical_atk = enemyProperty.physical_atk;
        physical_def = enemyProperty.physical_def;
        magic_atk = enemyProperty.magic_atk;
        magic_def = enemyProperty.magic_def;
        life = enemyProperty.life;

        crit = enemyProperty.crit;
        dodge = enemyProperty.dodge;
        hit_rate = enemyProperty.hit_rate;

        move_speed = enemyProperty.move_speed;
        attack_speed = enemyProperty.attack_speed;
        view = enemyProperty.view;
        vocation_id = enemyProperty.vocation_id;
        race = enemyProperty.race;
        is_boss = enemyProperty.is_boss;

        ai_type = enemyProperty.ai_type;
        scene = enemyProperty.scene;
        point = enemyProperty.point;
        group = enemyProperty.group;
        delay = enemyProperty.delay;
        dialog_id = enemyProperty.dialog_id;
        crit_hurt = enemyProperty.crit_hurt;
        block = enemyProperty.block;
        tough = enemyProperty.tough;

        attack_delay = enemyProperty.attack_delay;
        rewards = enemyProperty.rewards;

        actionname = enemyProperty.actionname;
        is_shakescreen = enemyProperty.is_shakescreen;
        is_warning = enemyProperty.is_warning;
        action_interval = enemyProperty.action_interval;

        level = enemyProperty.level;
        // story_enemy_id takes the property's own id, while card_id below takes the config enemy
        // id.
        story_enemy_id = enemyProperty.id;

        SaveBaseInfo(enemyProperty, enemyCard);

        // Only takes effect in reward missions. It replaces the main stats set from the property
        // with config growth values.
        MoreLifeForRewardMission(enemyCard);
        MoreTowerEnemyPower();

        card_id = enemyId;
        group = enemyProperty.group;
        // rewards is never left null on this path, so callers can iterate it.
        rewards = enemyProperty.rewards != null ? enemyProperty.rewards : new List<RandRewardDetail>();
        is_warning = enemyProperty.is_warning;
        is_shakescreen = enemyProperty.is_shakescreen;
        actionname = enemyProperty.actionname;
        action_interval = enemyProperty.action_interval;

        attackRadius = enemyCard.radius;
        side = BasePlayer.WhichSide.Enemy;
        isPlayer = false;

        base_life = life;
        base_physical_atk = physical_atk;
        base_physical_def = physical_def;
        base_magic_atk = magic_atk;
        base_magic_def = magic_def;

        // On an instance not filled as a player before, m_totalSkillAttr is still null. Passive
        // skill effects are then written straight into the stats, after base_* was captured.
        if (enemyProperty.skills != null && enemyProperty.skills.Count > 0)
        {
            AddEnemySkills(enemyProperty.skills);
        }

        Life = get_life_max();
        // hp_rate is in ten-thousandths. For example, 2500 gives 0.25, so a 160000 maximum starts
        // at 40000.
        if (BattleStatus.battleType == BattleType.UnionBoss)
        {
            float uni_life = GameRuntimeData.GameUserInfo.userSociatyBoss.boss.hp_rate * 1.0f / 10000.0f;
            Life = (int)(Life * uni_life);
        }

        if (BattleStatus.battleType == BattleType.WorldBoss)
        {
            // For world bosses attack_hp is used directly as the fraction of maximum life to start
            // with.
            float world_life = StateWorldBossMainPanel.WorldBossInfoCurrentBoss.attack_hp;
            Life = (int)(Life * world_life);
        }
        ai_mode = enemyCard.ai_mode;
        formation_index = enemyCard.position;
        InitHash();
    }
    /// <summary>
    /// Copies the spawn data for copied player cards.
    /// </summary>
    private void InitPvpEnemy(BattleCardData bc)
    {
        scene = bc.scene;
        spawn_pos = bc.spawn_pos;
        point = bc.point;
    }

    /// <summary>
    /// Builds an enemy from config alone, growing each main stat linearly with level. For example,
    /// attack 100 with attack_grow 5 at level 10 gives 150. A negative enemyId falls back to the
    /// config's id. crit_hurt is fixed at 7500, the lower bound that get_crit_hurt enforces.
    /// </summary>
    public void CopyFrom(Card2pb.Enemy enemy, int enemyId, int level)
    {
        if(enemyId < 0)
        {
            enemyId = enemy.id;
        }
        enemyCard = enemy;
        name = enemyCard.name();
        sex = enemyCard.sex;
        attack_type = enemyCard.attack_type;
        immunity_type = enemyCard.immunity_type;
        life = enemyCard.life;

        crit = enemyCard.crit;
        dodge = enemyCard.dodge;
        crit_hurt = enemyCard.crit_hurt;
        block = enemyCard.block;
        tough = enemyCard.tough;
        move_speed = enemyCard.move_speed;
        attack_speed = enemyCard.attack_speed;
        attack_delay = enemyCard.attack_delay;
        view = enemyCard.view;
        vocation_id = enemyCard.vocation_id;
        race = enemyCard.race;
        is_boss = enemyCard.is_boss;
        image = enemyCard.image;
        ai_type = enemyCard.ai_type;
        actionname = enemyCard.actionname;
        is_shakescreen = enemyCard.is_shakescreen;
        is_warning = enemyCard.is_warning;
        action_interval = enemyCard.action_interval;
        ai_mode = enemyCard.ai_mode;
        position = enemyCard.position;

        hit_rate = enemy.hit_rate;
        card_id = enemyId;
        this.level = level;

        physical_atk = enemy.attack + enemy.attack_grow * level;
        physical_def = enemy.defense + enemy.defense_grow * level;
        magic_atk = enemy.magic_attack + enemy.magic_attack_grow * level;
        magic_def = enemy.magic_defense + enemy.magic_defense_grow * level;
        life = enemy.life + enemy.life_grow * level;

        crit = enemy.crit + enemy.crit_grow * level;
        crit_hurt = 7500;

        // With no property, the attack range and target type come from the config.
        SaveBaseInfo(null, enemy);

        base_life = life;
        base_physical_atk = physical_atk;
        base_physical_def = physical_def;
        base_magic_atk = magic_atk;
        base_magic_def = magic_def;
        group = 0;
        rewards = new List<RandRewardDetail>();
        is_warning = enemy.is_warning;
        is_shakescreen = enemy.is_shakescreen;
        actionname = enemy.actionname;
        action_interval = enemy.action_interval;

        side = BasePlayer.WhichSide.Enemy;
        isPlayer = false;
        attackRadius = enemy.radius;
        // MoreLife runs after base_life was captured, so the mode multiplier changes life but not
        // base_life.
        MoreLife();
        Life = get_life_max();
        ai_mode = enemyCard.ai_mode;
        formation_index = enemyCard.position;
        InitHash();
    }

    /// <summary>
    /// Scales life by a per-mode multiplier from the base config, given in ten-thousandths. For
    /// example, pvp_life_double 20000 gives 2.0, turning 5000 into 10000. A zero or negative
    /// setting, or any other battle type, keeps the multiplier at 1. The real-time modes and
    /// ScoreRing share pvp3v3_life_double. The int cast drops any fraction.
    /// </summary>
    protected void MoreLife()
    {
        float lifeRate = 1.0f;
        float percentageBase = 10000.0f;
        BaseConfig parameter = GameInfoDatabase.gameinfoConfig.baseConfig;
        if (BattleStatus.battleType == BattleType.Arena && parameter.pvp_life_double > 0)
        {
            lifeRate = parameter.pvp_life_double * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.RealTime1v1 && parameter.pvp3v3_life_double > 0)
        {
            lifeRate = parameter.pvp3v3_life_double * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.RealTime3v3 && parameter.pvp3v3_life_double > 0)
        {
            lifeRate = parameter.pvp3v3_life_double * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.RealTime3v3_Strength && parameter.pvp3v3_life_double > 0)
        {
            lifeRate = parameter.pvp3v3_life_double * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.ScoreRing && parameter.pvp3v3_life_double > 0)
        {
            lifeRate = parameter.pvp3v3_life_double * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.Crusade && parameter.challenge_life_double > 0)
        {
            lifeRate = parameter.challenge_life_double * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.UnionWar && parameter.sociatybattle_life_dobule > 0)
        {
            lifeRate = parameter.sociatybattle_life_dobule * 1.0f / percentageBase;
        }
        else if (BattleStatus.battleType == BattleType.Friend && parameter.pvp_life_double > 0)
        {
            lifeRate = parameter.pvp_life_double * 1.0f / percentageBase;
        }
        life = (int)(life * lifeRate);
    }

    /// <summary>
    /// In reward missions, rebuilds the main stats from config growth. The growth factor is the
    /// user's level times the star-indexed percentage. For example, star 2 reads level_add[1]; with
    /// 50 that is 0.5, and at user level 40 the factor is 20, so life = life + life_grow × 20.
    /// Stars start at 1, since star - 1 is used as the index.
    /// </summary>
    private void MoreLifeForRewardMission(Card2pb.Enemy enemyData)
    {
        if (BattleStatus.battleType == BattleType.RewardMission)
        {
            var missionData = GameRuntimeData.userinfo.bounty_task.Find(s => s.id == GameRuntimeData.currentMissionRewardId);
            float addRootRate = GameInfoDatabase.gameinfoConfig.bounty_task.level_add[missionData.star - 1] / 100f;
            float addRoot = GameRuntimeData.userinfo.level * addRootRate;

            life = (int)(enemyData.life + enemyData.life_grow * addRoot);
            physical_atk = enemyData.attack + enemyData.attack_grow * addRoot;
            physical_def = enemyData.defense + enemyData.defense_grow * addRoot;
            magic_atk = enemyData.magic_attack + enemyData.magic_attack_grow * addRoot;
            magic_def = enemyData.magic_defense + enemyData.magic_defense_grow * addRoot;
            crit = enemyData.crit + enemyData.crit_grow * addRoot;
        }
    }

    /// <summary>
    /// Doubles the five main stats in double-power tower battles. It runs before base_* is
    /// captured, so buff percentages also work from the doubled base.
    /// </summary>
    private void MoreTowerEnemyPower()
    {
        if (BattleStatus.battleType == BattleType.Tower && BattleStatus.isTowerDouble)
        {
            int multiple = 2;
            life *= multiple;
            physical_atk *= multiple;
            physical_def *= multiple;
            magic_atk *= multiple;
            magic_def *= multiple;
        }
    }

    /// <summary>
    /// Set from outside. IsFirst only counts a skill as first when this is null.
    /// </summary>
    public BattlePlayer owner { get; set; }

	/// <summary>
	/// 真实伤害率
	/// </summary>
	/// <value>The real damage rate.</value>
	public float RealDamageRate
	{
		// Defaults to 1 through m_fRealDamageRate.
		get { return m_fRealDamageRate; }
		set{ m_fRealDamageRate = value; }
	}

	public float attack_radius
	{
		get {
			return attackRadius;
		}
	}

    #region gun
    /// <summary>
    /// Kills every unit summoned by summoning skills and empties their summon lists, so nothing
    /// outlives the summoner.
    /// </summary>
    public void OnDeath()
    {
		foreach (SkillData sd in skillList)
		{
			if (sd.summon > 0)
			{
				for (int i = 0; i < sd.summons.Count; i++)
				{
                    BattlePlayer summoinPlayer = sd.summons[i];
                    summoinPlayer.Kill();
				}
				sd.summons.Clear();
			}
		}
    }

   
    #endregion

    /// <summary>
    /// Sets no_spawn so the chosen position is used, and stores it.
    /// </summary>
    public void SetSpawnPos(Vector3 pos)
    {
        no_spawn = true;
        spawn_pos = pos;
    }

    /// <summary>
    /// Returns the first active skill with the id, or null. Passive lists are not searched.
    /// </summary>
    public SkillData FindSkillData(int id)
    {
        SkillData ret = skillList.Find(sd => sd.id == id);

        return ret;
    }

    /// <summary>
    /// Matches by reference, so the result is either the same object or null. This amounts to a
    /// membership test against servant skills this card received.
    /// </summary>
    public SkillData FindHadServantSkill(SkillData skill)
    {
        SkillData ret = m_hadServantSkillList.Find(sd => sd == skill);
        return ret;
    }

    /// <summary>
    /// 是否是首发技能
    /// </summary>
    /// <returns><c>true</c>, if first was issued, <c>false</c> otherwise.</returns>
    /// <param name="sd">Sd.</param>
    public bool IsFirst(SkillData sd) {

        // A skill is first only if it is index 0 of skillList and the card is an own-side player
        // card without an owner.
        if (sd != null && skillList.Count > 0 && skillList[0].id == sd.id && side == BasePlayer.WhichSide.Self && owner == null && isPlayer)
            return true;

        return false;
    }

    /// <summary>
    /// Queues an active skill for release. Trigger types 1001 to 1005 drop the first entry of their
    /// condition list on every call, even when the skill is already queued. With bNext the skill
    /// goes second, so the current head keeps running: queue [A,B,C] becomes [A,D,B,C], and [A]
    /// becomes [A,D].
    /// </summary>
    public void SetSkill(SkillData skill, bool bNext = false)
    {
        if ((int)skill.trigger_type_1 > 1000 && (int)skill.trigger_type_1 < 1006) {
            skill.trigger_cond_list_1.RemoveAt(0);
        }
        if ((int) skill.trigger_type_2 > 1000 && (int) skill.trigger_type_2 < 1006) {
            skill.trigger_cond_list_2.RemoveAt(0);
        }

        if (!skillQueue.Contains(skill)) {
            if (bNext) {
                if (skillQueue.Count <= 1) {
                    skillQueue.Add(skill);
                }
                else {
                    skillQueue.Insert(1, skill);
                }
            }
            else {
                skillQueue.Add(skill);
            }
        }

        // The player's first skill stays unreleased in manual, non-Arena battles, so it waits for
        // input. Every other queued skill is marked released at once.
        if (IsFirst(skill) && isPlayer && !BattleManager.autoBattle2 && BattleStatus.battleType != BattleType.Arena) {
            skill.released = false;
        } 
        else
        {
            skill.released = true;
        }
    }

    /// <summary>
    /// Pops the head of the queue and clears its released flag. It returns null when the queue is
    /// empty.
    /// </summary>
    public SkillData RemoveSkill() {
        if (skillQueue.Count > 0)
        {
            SkillData ret = skillQueue[0];
            ret.released = false;
            skillQueue.RemoveAt(0);
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Resets released on every active skill, not only the queued ones, before emptying the queue.
    /// </summary>
    public void ClearSkillQueue() {
        foreach (SkillData sd in skillList)
        {
            sd.released = false;
        }
        skillQueue.Clear();
    }

    public bool CheckSkill(SkillData skill) {
        if (skillQueue.Contains(skill)) {
            return true;
        }
        return false;
    }

    public bool HasActivSkill() {
        if (skillQueue.Count > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reference comparison with index 0, the same slot IsFirst treats as the first skill.
    /// </summary>
    public bool IsMainSkill(SkillData sill) {
        if (skillList == null || skillList.Count == 0)
            return false;
        if (skillList[0] == sill) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Head of the queue, the skill that RemoveSkill would pop next.
    /// </summary>
    public SkillData currentSkill {
        get {
            if (skillQueue.Count == 0) {
                return null;
            }
            return skillQueue[0];
        }
    }

    public List<SkillEffectInfo> SkillEffect_PassiveTrigger {
        get {
            return mSkillEffect_PassiveTrigger;
        }
    }

    /// <summary>
    /// Keeps at most one effect per id. A second effect with the same id is ignored, not replaced.
    /// </summary>
    public void AddPassiveTriggerSkillEffect(SkillEffectInfo effect)
    {
        if (mSkillEffect_PassiveTrigger.Find(t => t.id == effect.id) == null)
        {
            mSkillEffect_PassiveTrigger.Add(effect);
        }
    }

    /// <summary>
    /// Removes only the first effect with that id.
    /// </summary>
    public void RemovePassiveTriggerSkillEffect(int id)
    {
        SkillEffectInfo effect = mSkillEffect_PassiveTrigger.Find(x => x.id == id);
        if (effect != null)
        {
            mSkillEffect_PassiveTrigger.Remove(effect);
        }
    }

    public void RemovePassiveTriggerSkillEffect(SkillEffectType type)
    {
        // Removes only the first effect of that type, even if several match.
        SkillEffectInfo effect = mSkillEffect_PassiveTrigger.Find(x => x.effect_type == (int)type);
        if (effect != null)
        {
            mSkillEffect_PassiveTrigger.Remove(effect);
        }
    }

    /// <summary>
    /// Adds skills granted by equipment. The behavior tree is loaded when the skill manager exists,
    /// and each skill is bound to this card. Effect, buff and trigger conditions go to
    /// passiveSkillList, and all others to skillList. Unlike the skill-group paths, these skills
    /// get no skillGroupID and are not recorded in m_listSkillGroup.
    /// </summary>
    void AddEquipSkills()
    {
        List<SkillData> skills = m_totalEquips.GetSkills();
        foreach (var skill in skills)
        {
            #region #bth
            if (BattleSkillManager.share != null)
            {
                BattleSkillManager.share.LoadSkillBehaviorTreeSource(skill.id);
            }
            #endregion
            skill.OnUpdate();
            skill.owner = this;
            if (skill.condition == ConditionType.PlayerEffects || skill.condition == ConditionType.PlayerEffects2 || skill.condition == ConditionType.PlayerEffect3
                || skill.condition == ConditionType.PassiveBuff || skill.condition == ConditionType.PassiveTrigger)
                passiveSkillList.Add(skill);
            else
                skillList.Add(skill);
        }
    }

    /// <summary>
    /// Adds the servant's support skills to this card. Passive entries turn into stat totals,
    /// computed from the servant's own stats: a rate times the servant's value plus a flat amount.
    /// For example, life_rate 0.1 on a 5000 maximum plus life 200 adds 700. Other entries become
    /// skills of this card and are also listed in m_hadServantSkillList.
    /// </summary>
    void AddServantSkills()
    {
        // With no servant, m_totalServantAttr is left as it was, and CalAllAttr adds whatever it
        // holds.
        if (m_servant == null || m_servant.ServantSkillList == null)
            return;

        m_totalServantAttr = new CardAttributes();
        foreach (var skill in m_servant.ServantSkillList)
        {
            if (skill == null || skill.skill == null) {
                Debug.LogError(m_servant.name + "'s Servant SkillProperty.skill data is null");
                continue;
            }

            var levelSkills = SkillConfigInfo.Share().GetSkillLevelUpList(skill.skill.id, skill.summon_skill_level);
            if (levelSkills == null)
            {
                Debug.LogError(m_servant.name + "'s Servant skill can not find skilldata, id is " + skill.skill.id);
                continue;
            }
            //添加技能组id
            m_listSkillGroup.Add(skill.skill.id);

            foreach (SkillData sd in levelSkills) {
                if (sd.condition == ConditionType.Passive) {
                    foreach (SkillEffectInfo info in sd.skillEffect) {
                        m_totalServantAttr.life += info.life_rate * m_servant.get_life_max() + info.life;
                        m_totalServantAttr.physical_atk += info.physical_atk_rate * m_servant.physical_atk + info.physical_atk;
                        m_totalServantAttr.physical_def += info.physical_def_rate * m_servant.physical_def + info.physical_def;
                        m_totalServantAttr.magic_atk += info.magic_atk_rate * m_servant.magic_atk + info.magic_atk;
                        m_totalServantAttr.magic_def += info.magic_def_rate * m_servant.magic_def + info.magic_def;
                        m_totalServantAttr.phy_pen += info.phy_pen;
                        m_totalServantAttr.spell_pen += info.spell_pen;
                        m_totalServantAttr.hit_level += info.hit_level;
                        m_totalServantAttr.attack_speed += info.attack_speed;
                        m_totalServantAttr.crit += info.crit;
                        m_totalServantAttr.crit_hurt += info.crit_hurt;
                        m_totalServantAttr.dodge += info.dodge;
                        m_totalServantAttr.block += info.block;
                        m_totalServantAttr.tough += info.tough;
                        m_totalServantAttr.move_speed += info.move_speed;
                        m_totalServantAttr.life_recover += info.life_recover;
                        m_totalServantAttr.suck_level += info.suck_level;
                    }
                    // Passive entries go to passiveSkillList2 after their effects are summed, as
                    // AddEnemySkill does for the card's own passives.
                    passiveSkillList2.Add(sd);
                }
                else {
                    #region #bth
                    if (BattleSkillManager.share != null)
                    {
                        BattleSkillManager.share.LoadSkillBehaviorTreeSource(sd.id);
                    }
                    #endregion

                    sd.OnUpdate();
                    sd.owner = this;
                    sd.skillGroupID = skill.skill.id;
                    if (sd.condition == ConditionType.PlayerEffects || sd.condition == ConditionType.PlayerEffects2 || sd.condition == ConditionType.PlayerEffect3
                || sd.condition == ConditionType.PassiveBuff || sd.condition == ConditionType.PassiveTrigger)
                        passiveSkillList.Add(sd);
                    else
                        skillList.Add(sd);
                    m_hadServantSkillList.Add(sd);
                }
            }
        }
    }

    /// <summary>
    /// Player skills use the same path as enemy skills.
    /// </summary>
    void AddPlayerSkills(List<Card2pb.SkillProperty> sc)
    {
        AddEnemySkills(sc);
    }

    /// <summary>
    /// Adds a list of skill groups. A null list is logged and nothing changes, not even
    /// m_listSkillGroup. Otherwise the group list is cleared first, so this call must come before
    /// AddServantSkills. A cache entry keyed by this exact list object is used when present.
    /// Otherwise each entry is added by id and level, and null entries are logged and skipped.
    /// </summary>
    void AddEnemySkills(List<Card2pb.SkillProperty> sc)
    {
        if (sc == null)
        {
            Logger.Out(this.GetType(), LogLevel.DEBUG, "AddEnemySkills:SkillContainer is null");
            return;
        }

        m_listSkillGroup.Clear();

        if (BattleSkillManager.share != null && BattleSkillManager.share.SkillCache.ContainsKey(sc))
        {
            var skillGroupItem = BattleSkillManager.share.SkillCache[sc];
            foreach (var sgi in skillGroupItem)
            {
                AddEnemySkill(sgi.Key, sgi.Value);
            }
        }
        else
        {
            foreach (var skill in sc)
            {
                if (skill == null || skill.skill == null)
                {
                    Debug.LogError(name + "'s SkillProperty.skill data is null");
                    continue;
                }
                AddEnemySkill(skill.skill.id, skill.summon_skill_level);
            }
        }
    }


    /// <summary>
    /// Loads the skills for a group at a level. If none are found it returns without recording the
    /// group.
    /// </summary>
    public  void AddEnemySkill(int skillGroupID,int level)
    {
        var skillList = SkillConfigInfo.Share().GetSkillLevelUpList(skillGroupID, level);
        if (skillList == null)
        {
            return;
        }
        
        AddEnemySkill(skillGroupID, skillList);
    }

    /// <summary>
    /// 添加skill
    /// </summary>
    /// <param name="skillGroupID">Skill group id.</param>
    /// <param name="listSkill">Skill list.</param>
    public void AddEnemySkill(int skillGroupID,List<SkillData> listSkill)
    {
        // Records the group and sorts its skills. Passive skills add their effects to
        // m_totalSkillAttr when it exists, or otherwise straight to the stats. They may also
        // override the attack info and then go to passiveSkillList2. All other skills are prepared
        // and bound like equipment skills, and tagged with the group id.
        if(listSkill == null)
        {
            return;
        }
        m_listSkillGroup.Add(skillGroupID);

        foreach (var sd in listSkill)
        {
            if (sd.condition == ConditionType.Passive)
            {
                foreach (var info in sd.skillEffect)
                {
                    if (m_totalSkillAttr != null)
                    {
                        m_totalSkillAttr.Add(info);
                    }
                    else
                    {
                        // Without an accumulator, the rate scales the stat and the flat value is
                        // then added. Example: rate 0.1 and flat 0 turns 200 into 220.
                        physical_atk = physical_atk * (1 + info.physical_atk_rate) + info.physical_atk;
                        physical_def = physical_def * (1 + info.physical_def_rate) + info.physical_def;
                        magic_atk = magic_atk * (1 + info.magic_atk_rate) + info.magic_atk;
                        magic_def = magic_def * (1 + info.magic_def_rate) + info.magic_def;
                        life = life * (1 + info.life_rate) + info.life;
                        phy_pen += info.phy_pen;
                        spell_pen += info.spell_pen;
                        hit_rate += info.hit_level;
                        attack_speed += info.attack_speed;
                        crit += info.crit;
                        crit_hurt += info.crit_hurt;
                        dodge += info.dodge;
                        block += info.block;
                        tough += info.tough;
                        move_speed += info.move_speed;
                        life_recover += info.life_recover;
                        suck_level += info.suck_level;
                    }

                    // Override values are written to both the configured and the current attack
                    // info, so ResetBaseInfo keeps them. Among several passive skills, the last
                    // non-empty or non-zero value wins.
                    if (!string.IsNullOrEmpty(info.baseInfo.attacked_fx)) {
                        m_prevBaseInfo.attacked_fx = info.baseInfo.attacked_fx;
                        m_curBaseInfo.attacked_fx = m_prevBaseInfo.attacked_fx;
                    } 
                        
                    if (!string.IsNullOrEmpty(info.baseInfo.attacked_crit_fx)) {
                        m_prevBaseInfo.attacked_crit_fx = info.baseInfo.attacked_crit_fx;
                        m_curBaseInfo.attacked_crit_fx = m_prevBaseInfo.attacked_crit_fx;
                    } 
                        

                    if (!string.IsNullOrEmpty(info.baseInfo.attack_remote_fx)) {
                        m_prevBaseInfo.attack_remote_fx = info.baseInfo.attack_remote_fx;
                        m_curBaseInfo.attack_remote_fx = m_prevBaseInfo.attack_remote_fx;
                    } 
                      

                    if ((int)info.baseInfo.attack_range != 0) {
                        m_prevBaseInfo.attack_range = info.baseInfo.attack_range;
                        m_curBaseInfo.attack_range = m_prevBaseInfo.attack_range;
                    } 
                       

                    if (info.baseInfo.attack_object != 0) {
                        m_prevBaseInfo.attack_object = info.baseInfo.attack_object;
                        m_curBaseInfo.attack_object = m_prevBaseInfo.attack_object;

                    } 
                         
                }
                passiveSkillList2.Add(sd);
            }
            else
            {

                #region #bth
                if (BattleSkillManager.share != null)
                {
                    BattleSkillManager.share.LoadSkillBehaviorTreeSource(sd.id);
                }
                #endregion

                sd.OnUpdate();
                sd.owner = this;
                sd.skillGroupID = skillGroupID;
                if (sd.condition == ConditionType.PlayerEffects || sd.condition == ConditionType.PlayerEffects2 ||sd.condition == ConditionType.PlayerEffect3
                    || sd.condition == ConditionType.PassiveBuff || sd.condition == ConditionType.PassiveTrigger)
                    passiveSkillList.Add(sd);
                else
                    skillList.Add(sd);
            }
        }
    }

    /// <summary>
    /// Computes the final stats in three stages. First, the five main stats are rebuilt from base_*
    /// as base × (1 + rate) + flat; base atk 1000 with rate 0.2 and flat 150 gives 1350. Next,
    /// goods add flat amounts. Last, when equipment exists, relation bonuses add a flat amount and
    /// then multiply by 1 + relation rate + goods rate + goods pp: 1350 + 50 goods + 100 relation =
    /// 1500, × 1.15 = 1725. mGoods must be set before this runs.
    /// </summary>
    protected void CalAllAttr()
    {
        var totalAttr = new CardAttributes();
        if (m_totalEquips != null) {
            totalAttr.Add(m_totalEquips.EquipAttributes);
        }
        totalAttr.Add(m_totalSkillAttr);
        totalAttr.Add(m_totalServantAttr);
        physical_atk  = base_physical_atk * (1 + totalAttr.physical_atk_rate) + totalAttr.physical_atk;
        physical_def  = base_physical_def * (1 + totalAttr.physical_def_rate) + totalAttr.physical_def;
        magic_atk  = base_magic_atk * (1 + totalAttr.magic_atk_rate) + totalAttr.magic_atk;
        magic_def = base_magic_def * (1 + totalAttr.magic_def_rate) + totalAttr.magic_def;
        life = base_life * (1 + totalAttr.life_rate) + totalAttr.life;
        // The secondary stats are increased in place rather than rebuilt from a base, so each
        // extra call adds the totals again.
        phy_pen += totalAttr.phy_pen;
        spell_pen += totalAttr.spell_pen;
        hit_rate += totalAttr.hit_level;
        attack_speed += totalAttr.attack_speed;
        crit += totalAttr.crit;
        crit_hurt += totalAttr.crit_hurt;
        dodge += totalAttr.dodge;
        block += totalAttr.block;
        tough += totalAttr.tough;
        life_recover += totalAttr.life_recover;
        suck_level += totalAttr.suck_level;
        move_speed += totalAttr.move_speed;

        physical_atk += mGoods.physical_atk;
        physical_def += mGoods.physical_def;
        magic_atk += mGoods.magic_atk;
        magic_def += mGoods.magic_def;
        life += mGoods.life;
        phy_pen += mGoods.phy_pen;
        spell_pen += mGoods.spell_pen;
        hit_rate += mGoods.hit_level;
        attack_speed += mGoods.attack_speed;
        crit += mGoods.crit;
        crit_hurt += mGoods.crit_hurt;
        dodge += mGoods.dodge;
        block += mGoods.block;
        tough += mGoods.tough;
        life_recover += mGoods.life_recover;
        suck_level += mGoods.suck_level;
        move_speed += mGoods.move_speed;

        // Without equipment the relation stage is skipped, and with it the goods percentage terms
        // used there.
        if (m_totalEquips != null)
        {
            physical_atk += m_totalEquips.RelationEffectInfo.physical_atk;
            physical_atk *= 1 + m_totalEquips.RelationEffectInfo.physical_atk_rate + mGoods.physical_atk_rate + mGoods.physical_atk_pp;

            physical_def += m_totalEquips.RelationEffectInfo.physical_def;
            physical_def *= 1 + m_totalEquips.RelationEffectInfo.physical_def_rate + mGoods.physical_def_rate + mGoods.physical_def_pp;

            magic_atk += m_totalEquips.RelationEffectInfo.magic_atk;
            magic_atk *= 1 + m_totalEquips.RelationEffectInfo.magic_atk_rate + mGoods.magic_atk_rate + mGoods.magic_atk_pp;

            magic_def += m_totalEquips.RelationEffectInfo.magic_def;
            magic_def *= 1 + m_totalEquips.RelationEffectInfo.magic_def_rate + mGoods.magic_def_rate + mGoods.magic_def_pp;

            life += m_totalEquips.RelationEffectInfo.life;
            life *= 1 + m_totalEquips.RelationEffectInfo.life_rate + mGoods.life_rate + mGoods.life_pp;

            phy_pen += m_totalEquips.RelationEffectInfo.phy_pen;
            phy_pen *= 1 + m_totalEquips.RelationEffectInfo.phy_pen_rate + mGoods.phy_pen_pp;

            spell_pen += m_totalEquips.RelationEffectInfo.spell_pen;
            spell_pen *= 1 + m_totalEquips.RelationEffectInfo.spell_pen_rate + mGoods.spell_pen_pp;

            hit_rate += m_totalEquips.RelationEffectInfo.hit_level;
            hit_rate *= 1 + m_totalEquips.RelationEffectInfo.hit_level_rate + mGoods.hit_level_pp;

            attack_speed += m_totalEquips.RelationEffectInfo.attack_speed;
            attack_speed *= 1 + m_totalEquips.RelationEffectInfo.attack_speed_rate + mGoods.attack_speed_pp;

            crit += m_totalEquips.RelationEffectInfo.crit;
            crit *= 1 + m_totalEquips.RelationEffectInfo.crit_rate + mGoods.crit_pp;

            crit_hurt += m_totalEquips.RelationEffectInfo.crit_hurt;
            crit_hurt *= 1 + m_totalEquips.RelationEffectInfo.crit_hurt_rate + mGoods.crit_hurt_pp;

            dodge += m_totalEquips.RelationEffectInfo.dodge;
            dodge *= 1 + m_totalEquips.RelationEffectInfo.dodge_rate + mGoods.dodge_pp;

            block += m_totalEquips.RelationEffectInfo.block;
            block *= 1 + m_totalEquips.RelationEffectInfo.block_rate + mGoods.block_pp;

            tough += m_totalEquips.RelationEffectInfo.tough;
            tough *= 1 + m_totalEquips.RelationEffectInfo.tough_rate + mGoods.tough_pp;

            life_recover += m_totalEquips.RelationEffectInfo.life_recover;
            life_recover *= 1 + m_totalEquips.RelationEffectInfo.life_recover_rate + mGoods.life_recover_pp;

            suck_level += m_totalEquips.RelationEffectInfo.suck_level;
            suck_level *= 1 + m_totalEquips.RelationEffectInfo.suck_level_rate + mGoods.suck_level_pp;

            move_speed += m_totalEquips.RelationEffectInfo.move_speed;
            move_speed *= 1 + m_totalEquips.RelationEffectInfo.move_speed_rate + mGoods.move_speed_pp;
        }
    }

    #region 召唤

    /// <summary>
    /// Attaches a new summon to the first summoning skill. When that skill's summon_number equals
    /// its summon_count, the oldest summon is removed and killed first. With a cap of 3 and three
    /// alive, the count stays at 3. If the card has no summoning skill, nothing happens.
    /// </summary>
    public void AddSummon(BattlePlayer summonplayer)
    {
        SkillData sd = skillList.Find(x => x.summon > 0);
        if (sd == null)
        {
            return;
        }

        if (sd.summon_number == sd.summon_count
            && sd.summons != null
            && sd.summons.Count > 0)
        {
            var tobeKill = sd.summons[0];
            sd.summons.RemoveAt(0);
            tobeKill.Kill();
        }
        if (sd.summons != null)
        {
            sd.summons.Add(summonplayer);
        }
    }

    public void RemoveSummon(BattlePlayer summonplayer)
    {
        // Uses the first summoning skill, the same one AddSummon appends to.
        SkillData sd = skillList.Find(x => x.summon > 0);
        sd.summons.Remove(summonplayer);
    }

    /// <summary>
    /// Adds up summon_number across all summoning skills.
    /// </summary>
    public int summon_count()
    {
        int count = 0;
        foreach (SkillData sd in skillList)
        {
            if (sd.summon > 0)
                count += sd.summon_number;
        }
        return count;
    }

    /// <summary>
    /// Copies the summoner's stats onto this summon. The attack stat matching the summon's own
    /// attack type takes the larger of the summoner's buffed physical and magic attack, and the
    /// other is set to 0. A master with 800 physical and 1200 magic gives a physical summon 1200
    /// physical attack. Life starts at the summoner's unbuffed max life, and the hash is refreshed
    /// at the end.
    /// </summary>
    public void SetSummonData(BattleCardData data, int skill_level)
    {
        float d_pa = data.get_physical_atk();
        float d_ma = data.get_magic_atk();
        //物魔随主
        if (attackType == AttackType.Physic)
        {
            physical_atk = (d_pa > d_ma) ? d_pa : d_ma;
            magic_atk = 0;
        }
        else if (attackType == AttackType.Magic)
        {
            magic_atk = (d_ma > d_pa) ? d_ma : d_pa;
            physical_atk = 0;
        }
        physical_def = data.get_physical_def();
        magic_def = data.get_magic_def();
        life = data.life;
        Life = (int)life;
        crit = data.crit;
        dodge = data.dodge;
        crit_hurt = data.crit_hurt;
        block = data.block;
        tough = data.tough;
        life_recover = data.life_recover;
        suck_level = data.suck_level;
        attack_speed = data.attack_speed;
        hit_rate = data.hit_rate;
        spell_pen = data.spell_pen;
        phy_pen = data.phy_pen;
        InitHash();
    }
    #endregion

    /// <summary>
    /// Scales gained energy unless bAbsolute is set. The factor is (1 + GetExtraEnergy()), and in
    /// ChuangGuan own-side cards also get energy_drain. For example, 100 with extra 0.5 and drain
    /// 0.8 gives 120. Every active skill receives the same truncated amount, which is also
    /// returned.
    /// </summary>
    public int _AddEnergy(int energy, bool bAbsolute) {
        float real_energy = energy;
        if (!bAbsolute) {
            float extra = GetExtraEnergy();
            real_energy = energy * (1 + extra);
            if (BattleStatus.battleType == BattleType.ChuangGuan && side == BasePlayer.WhichSide.Self)
                real_energy *= BattleDataHelper.Instance.energy_drain;
        }

        foreach (SkillData skill in skillList) {
            skill.AddEnergy((int)real_energy);
        }
        return (int)real_energy;
    }

    public void SubEnergy(int energy) {
        foreach (SkillData skill in skillList) {
            skill.SubEnergy(energy);
        }
    }

    /// <summary>
    /// Each skill loses its own share: rate 0.25 on 90 energy removes 22 after truncation.
    /// </summary>
    public void SubEnergy(float rate) {

        foreach (SkillData skill in skillList) {
            skill.SubEnergy((int)(rate * skill.energy));
        }
    }

    /// <summary>
    /// First active skill that has an energy condition, or null.
    /// </summary>
    public SkillData GetEnergySkill()
    {
        foreach (SkillData skill in skillList)
        {
            if (skill.GetEnergyCondition() > 0)
                return skill;
        }
        return null;
    }

    /// <summary>
    /// Updates the card's combo count and passes the same count to every active skill.
    /// </summary>
    public void AddAtkCount(int count)
    {
        AtkCount += count;
        foreach (SkillData skill in skillList)
        {
            skill.AddAttackCount(count);
        }
    }

    public void AddDamageCount(int count)
    {
        foreach (SkillData skill in skillList)
        {
            skill.AddDamageCount(count);
        }
    }

    /// <summary>
    /// Adds up the size of negative buff energy values. Buffs with -20 and -15 give 35, and
    /// positive values are ignored.
    /// </summary>
    public int get_reduce_energy() {
        int energy = 0;
        foreach (BuffData buff in buffList)
        {
            int buff_energy = (int)buff.skillEffect.energy;
            if (buff_energy < 0)
                energy -= buff_energy;
        }

        return energy;
    }

    /// <summary>
    /// Returns the first buff with the id, or null.
    /// </summary>
    public BuffData HasBuff(int buffid)
    {
        return buffList.Find(x => x.id == buffid);
    }


    public BuffData HasBuff(SkillEffectType type)
    {
        // Returns the first buff with the effect type, or null.
        return buffList.Find(x => x.effect_type == type);
    }

    public BuffData HasDotTypeBuff(Buff_Dot_Type type) {
        foreach (BuffData bd in buffList) {
            if (bd.dot_type == type) {
                return bd;
            }
        }

        return null;
    }

    /// <summary>
    /// A buff with an id already present replaces the old one, which is destroyed. If the id is
    /// new, a BaseCardInfo buff replaces any other BaseCardInfo buff, so at most one is active.
    /// </summary>
    public void AddBuff(BuffData buff)
    {
        var hasBuffData = HasBuff(buff.id);
        if (hasBuffData != null)
        {
            RemoveBuff(hasBuffData);
        }else if(buff.effect_type == SkillEffectType.BaseCardInfo)
        {
            hasBuffData = HasBuff(SkillEffectType.BaseCardInfo);
            if (hasBuffData != null)
            {
                RemoveBuff(hasBuffData);
            }
        }
        buffList.Add(buff);
    }

    public void RemoveBuff(int effectID)
    {
        var hasBuffData = buffList.Find(x => x.id == effectID);
        if (hasBuffData != null)
        {
            RemoveBuff(hasBuffData);
        }
    }

    /// <summary>
    /// Removes the buff from the list and destroys it.
    /// </summary>
    public void RemoveBuff(BuffData buff)
    {
        buffList.Remove(buff);
        buff.DestroyMe();
        buff = null;
    }

    public void RemoveBuff(SkillData skillData) {
        // Matching buffs are collected first and removed afterwards, because removing from
        // buffList while enumerating it would throw.
        List<BuffData> delList = new List<BuffData>();

        foreach (var buff in buffList) {
            if (buff == null)
                continue;
            if (buff.skilldata == skillData)
                delList.Add(buff);
        }

        foreach (var buff in delList) {
            if (buff != null) {
                buffList.Remove(buff);
                buff.DestroyMe();
            }
        }
        delList.Clear();
    }

    /// <summary>
    /// True when any buff has a non-zero dizzy value.
    /// </summary>
    public bool IsDizzy() {
        BuffData buff=buffList.Find(b => b.dizzy != 0f);
        if (buff == null) {
            return false;
        }
        return true;
    }

    public bool IsToStone() {
        BuffData buff = buffList.Find(b => b.effect_type == SkillEffectType.ToStone);
        if (buff == null) {
            return false;
        }
        return true;
    }

    public bool IsEvilStone() {
        BuffData buff = buffList.Find(b => b.effect_type == SkillEffectType.EvilStone);
        if (buff == null) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the first fear buff, or null, rather than a bool.
    /// </summary>
    public BuffData HasBuffFear() {
        BuffData buff = buffList.Find(b => b.feared != 0f);
        return buff;
    
    }

    public bool IsSilence() {
        foreach (var buff in buffList) {
            if (buff.silence > 0f)
                return true;
        }
        return false;
    }

    public bool IsFly() {
        foreach (var buff in buffList) {
            if (buff.fly > 0f)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first taunting buff, so the caller can read who applied it.
    /// </summary>
    public BuffData IsTaunt() {
        foreach (var buff in buffList) {
            if (buff.taunt > 0f)
                return buff;
        }
        return null;
    }

    public bool IsCharm() {
        foreach (var buff in buffList) {
            if (buff.charm > 0f)
                return true;
        }
        return false;
    }

    /// <summary>
    /// True if any buff imposes taunt, dizzy, silence, fly, fear, stone, or a repel, push, pull or
    /// face repel effect.
    /// </summary>
    public bool HasControlBuff() {
        foreach (var buff in buffList) {
            if (buff.taunt > 0f || buff.dizzy > 0f || buff.silence > 0f || buff.fly > 0f
                || buff.skillEffect.repel > 0f || buff.skillEffect.push > 0f
                || buff.skillEffect.pull > 0f || buff.skillEffect.face_repel > 0f  
                 || buff.feared > 0f || buff.effect_type == SkillEffectType.ToStone)
                return true;
        }
        return false;
    }

    public BuffData HasShieldMark()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.ShieldMark)
                return buff;
        }
        return null;
    }
    public BuffData HasLightningMark()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.LightningMark)
                return buff;
        }
        return null;
    }
    public BuffData HasBloodMark()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.BloodMark)
                return buff;
        }
        return null;
    }
    public bool HasBuffBleed()
    {
        foreach (var buff in buffList)
        {
            if (buff.dot_type == Buff_Dot_Type.Bleed)
                return true;
        }
        return false;
    }

    public BuffData HasBuffImmortal()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.Immortal)
                return buff;
        }
        return null;
    }

    public BuffData HasBuffGod()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.God)
                return buff;
        }
        return null;
    }

    public BuffData HasBuffMagicImmunity()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.MagicImmunity)
                return buff;
        }
        return null;
    }

    public BuffData SuckDamageImmortal() {
        foreach (var buff in buffList) {
            if (buff.effect_type == SkillEffectType.SuckDamageImmortal)
                return buff;
        }

        return null;
    }

    /// <summary>
    /// Every buff receives the full damage amount to record.
    /// </summary>
    public void CollectHarm(int damage) {
        foreach (var buff in buffList) {
            buff.CollectHarm(damage);
        }
    }

    public BuffData HasBuffNoDebuff()
    {
        foreach (var buff in buffList)
        {
            if (buff.skillEffect.no_debuff > 0)
                return buff;
        }
        return null;
    }

    public BuffData HasBuffDamageMoreThanHarm()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.DamageMoreThanHarm)
                return buff;
        }
        return null;
    }

    public BuffData HasBuffDamageWithControl()
    {
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.DamageWithControl)
                return buff;
        }
        return null;
    }

    /// <summary>
    /// Adds up the harm values of all reflection buffs.
    /// </summary>
    public float get_atk_reflection()
    {
        float reflection = 0;
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.Reflection)
            {
                reflection += buff.harm;
            }
        }
        return reflection;
    }

    /// <summary>
    /// Returns the damage multiplier after reductions, starting at 1 and subtracting harm for each
    /// matching buff. A permanent HarmReduce (duration 0) counts only with probability debuff_rate.
    /// RandomReduceHarm counts 30% of the time. Both are rolled on every call. The result is
    /// floored at 0: 0.3 and 0.4 give 0.3, and 0.7 and 0.5 give 0.
    /// </summary>
    public float get_harm_reduce(AttackType attackType, BattleCardData attacker) {
        float reduce = 1f;
        foreach (var buff in buffList) {
            if (buff.effect_type == SkillEffectType.HarmReduce) {
                if (buff.duration == 0) {
                    if (UnityEngine.Random.value < buff.debuff_rate) {
                        reduce -= buff.harm;
                    }
                }
                else {
                    reduce -= buff.harm;
                }
            }
            else if (buff.effect_type == SkillEffectType.RandomReduceHarm) {
                if (UnityEngine.Random.value < 0.3f) {
                    reduce -= buff.harm;
                }
            }
            else if (buff.IsRaceGuard(attacker,attackType)) {
                reduce -= buff.harm;
            }else if(buff.IsSelfRaceGuard()) {
                reduce -= buff.harm;
            }
        }

        reduce = Math.Max(0, reduce);
        return reduce;
    }

    /// <summary>
    /// Adds the recovery bonuses onto 1 and caps the result at 2. For example, 0.6 and 0.7 give
    /// 2.3, which is capped to 2.0.
    /// </summary>
    public float get_recover_extra()
    {
        float extra = 1f;
        foreach (var buff in buffList) {
            if (buff.effect_type == SkillEffectType.RecoverExtra || buff.effect_type == SkillEffectType.Recover_SuckExtra
                || buff.effect_type == SkillEffectType.CureToElf)
                extra += buff.harm;
        }
        extra = Math.Min(2.0f, extra);
        return extra;
    }

    /// <summary>
    /// Doubles healing once for each CureToElf buff when this card's player is an Elf, so two such
    /// buffs quadruple it. player must be set.
    /// </summary>
    public void buff_change_recover(ref int recover)
    {
        foreach(var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.CureToElf
                && player.runtimeData.Race == RaceType.Elf)
            {
                recover = recover * 2;
            }
        }
    }

    /// <summary>
    /// Only Recover_SuckExtra counts here, also capped at 2.
    /// </summary>
    protected float get_suck_extra()
    {
        float extra = 1f;
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.Recover_SuckExtra)
                extra += buff.harm;
        }
        extra = Math.Min(2.0f, extra);
        return extra;
    }

    /// <summary>
    /// Subtracts each reduction from 1 and floors the result at 0, so healing is never negative.
    /// </summary>
    public float get_recover_reduce()
    {
        float reduce = 1f;
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.RecoverReduce)
            {
                reduce -= buff.harm;
            }
        }
        reduce = Math.Max(0.0f, reduce);
        return reduce;
    }


    //和进度相关的参数
    int get_lost_life_percent()//生命丢失的百分比
    {
        // Percent of maximum life lost, truncated. For example, max 2000 with Life 500 gives 75.
        float lifeMax = get_life_max();
        float lost_percent = (lifeMax - Life) / lifeMax;

        int percent = (int)(lost_percent*100);

        return percent;
    }

    //和进度相关的参数
    float get_buff_value(BuffData buff,float value,float baseValue = 1.0f,bool isLife = false)
    {
        // Works out one buff's contribution to a stat and multiplies it by the buff's stack count.
        // MyLifeLoss scales with percent life lost, except for life, where it acts as a plain
        // rate. KillAddAttribute scales with the buff's count, and the leader types scale with
        // living teammates of that race. A Steal buff owned by this card's player adds nothing.
        // For example, MyLifeLoss with rate 0.01, 40% lost and base 1000 adds 400, or 800 at two
        // stacks.
        float buff_value = 0;
        var effecttype = buff.effect_type;
        if (effecttype == SkillEffectType.MyLifeLoss && !isLife)
        {
            buff_value = value * get_lost_life_percent() * baseValue;
        }
        else if (effecttype == SkillEffectType.KillAddAttribute)
        {
            buff_value = value * buff.Count * baseValue;
        }
        else if (effecttype == SkillEffectType.HumanLeader)
        {
            int cnt = GetMemberCount(RaceType.Human);
            buff_value = value * cnt * baseValue;
        }
        else if (effecttype == SkillEffectType.ElfLeader)
        {
            int cnt = GetMemberCount(RaceType.Elf);
            buff_value = value * cnt * baseValue;
        }
        else if (effecttype == SkillEffectType.BeastLeader)
        {
            int cnt = GetMemberCount(RaceType.Beast);
            buff_value = value * cnt * baseValue;
        }
        else if (effecttype == SkillEffectType.UndeadLeader)
        {
            int cnt = GetMemberCount(RaceType.Undead);
            buff_value = value * cnt * baseValue;
        }
        else if (effecttype != SkillEffectType.Steal || buff.owner != player)
        {
            buff_value = value * baseValue;
        }
        
        //乘以数量
        buff_value *= buff.buff_num;

        return  buff_value;
    }

    /// <summary>
    /// Counts living allies of the race, not counting this card's own player.
    /// </summary>
    int GetMemberCount(RaceType raceType)
    {
        var teams = player.GetSelfList();
        int cnt = 0;
        foreach (var p in teams)
        {
            if (p == player || !p.IsLive())
            {
                continue;
            }
            if (p.runtimeData.Race == raceType)
            {
                cnt++;
            }
        }

        return cnt;
    }


    /// <summary>
    /// Buff speed rates are summed onto 1 without get_buff_value, so stack counts do not apply. For
    /// example, 300 with +0.2 and -0.5 gives 210, and a negative result becomes 0.
    /// </summary>
    public float get_move_speed()
    {
        float speed = move_speed;
        float addRate = 1.0f;
        foreach (var buff in buffList)
        {
            addRate +=buff.move_speed;
        }
        speed *= addRate;

        return speed > 0 ? speed : 0;
    }

    public float get_attack_delay()
    {
        //尽量避免修改这部分计算
        float ad = attack_delay;
        // Buff attack delays are added as flat amounts, since the base factor is 1.
        foreach (var buff in buffList)
        {
            ad += get_buff_value(buff,buff.attack_delay);
        }
        return ad;
    }

    /// <summary>
    /// Lets shield buffs absorb the incoming damage in list order and stops once nothing is left. A
    /// buff whose UpdateShield returns false is used up: it runs its destroy trigger, is destroyed,
    /// is reported to the battle line and is removed after the loop. Leftover damage is floored at
    /// 0.
    /// </summary>
    public void UpdateShield(ref int damage, BattleLine line = null)
    {
        List<BuffData> listToDestroy = new List<BuffData>();
        foreach (var buff in buffList)
        {
            if (damage <= 0) {
                break;
            }
            if (!buff.UpdateShield(ref damage))
            {
                buff.TriggerWhenDestroy();
                buff.DestroyMe();
                if (line != null) {
                    line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_REMOVE_SHIELD, buff.id);
                }
                listToDestroy.Add(buff);
            }
        }

        foreach (var toDestroy in listToDestroy)
        {
            buffList.Remove(toDestroy);
        }
        listToDestroy.Clear();
        if (damage < 0)
        {
            damage = 0;
        }
    }

    public bool HadShield()
    {
        foreach (var buff in buffList)
        {
            if (buff.shield_life > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only blocks incoming dizzy, fear, repel, face repel and fly effects. A buff blocks them if
    /// it grants All or Control_Move immunity or is an EvilStone. Any other effect gets false.
    /// </summary>
    public bool NoDebuff(SkillEffectInfo se)
    {
        foreach (var buff in buffList)
        {
            if (se.dizzy > 0 || se.fear > 0)
            {
                if (buff.no_debuff == No_Debuff_Type.All
                || buff.no_debuff == No_Debuff_Type.Control_Move
                || buff.effect_type == SkillEffectType.EvilStone)
                {
                    return true;
                }
            }
            else if (se.repel > 0 || se.face_repel > 0)
            {
                if (buff.no_debuff == No_Debuff_Type.All
                || buff.no_debuff == No_Debuff_Type.Control_Move
                || buff.effect_type == SkillEffectType.EvilStone)
                {
                    return true;
                }
            }
            else if (se.fly > 0)
            {
                if (buff.no_debuff == No_Debuff_Type.All
                || buff.no_debuff == No_Debuff_Type.Control_Move
                || buff.effect_type == SkillEffectType.EvilStone)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Removes up to max random debuffs. A negative max means all, and 0 means none. Each round
    /// picks one of the remaining debuffs by position. With five debuffs and max 2, the first pick
    /// is in 0..4 and the second in 0..3.
    /// </summary>
    public void Cleanse(int max)
    {
        if (max == 0)
            return;

        int effectCount = 0;
        foreach (var buff in buffList)
        {
            if (buff.IsDebuff())
                effectCount++;
        }

        if (effectCount == 0)
            return;

        if (max > 0 && effectCount > max)
            effectCount = max;

        for (; effectCount > 0; effectCount--)
        {
            int i = (int)(UnityEngine.Random.value*effectCount);
            // Guards the case where Random.value returns exactly 1, which would give an index one
            // past the end.
            if (i >= effectCount)
                i = effectCount - 1;
            
            int j = 0;
            for(int m = 0; m<buffList.Count; m++)
            {
                if(buffList[m].IsDebuff())
                {
                    if (j == i)
                    {
                        player.RemoveBuff(buffList[m]);
                        break;
                    }
                    j++;
                }
            }
        }
    }

    /// <summary>
    /// The splash fraction is 0.3 when any area attack skill is switched on. It does not grow with
    /// more such skills.
    /// </summary>
    public float GetAreaSplash()
    {
        float extra = 0f;
        foreach (var sd in skillList)
        {
            if (sd.condition == ConditionType.AttackArea && sd.switchOn)
            {
                extra = 0.3f;
            }
        }
        return extra;
    }

    /// <summary>
    /// 增加的怒气
    /// </summary>
    /// <returns>The extra energy.</returns>
    public float GetExtraEnergy()
    {
        // Adds up the positive buff energy values, skipping GhostAround buffs. The result is the
        // fraction added in _AddEnergy.
        float extra = 0f;
        foreach (var buff in buffList)
        {
            if (buff.effect_type == SkillEffectType.GhostAround)
                continue;
            if (buff.skillEffect.energy > 0)
            {
                extra += buff.skillEffect.energy;
            }
        }

        return extra;
    }

    /// <summary>
    /// Buff rates scale the unequipped base, not the final stat. For example, base 1000, stat 1725
    /// and a 0.1 buff give 1825.
    /// </summary>
    public float get_physical_atk()
    {
        float hatk = physical_atk;
        foreach (var buff in buffList)
        {
            hatk += get_buff_value(buff,buff.physical_atk_rate,base_physical_atk);
        }
        return hatk;
    }

    public float get_magic_atk()
    {
        float mAtk = magic_atk;
        foreach (var buff in buffList)
        {
            mAtk += get_buff_value(buff,buff.magic_atk_rate,base_magic_atk);
        }
        return mAtk;
    }

    public float get_physical_def()
    {
        float hdf = physical_def;
        foreach (var buff in buffList)
        {
            hdf += get_buff_value(buff,buff.physical_def_rate, base_physical_def);
        }
        return hdf;
    }

    public float get_magic_def()
    {
        float mdf = magic_def;
        foreach (var buff in buffList)
        {
            mdf += get_buff_value(buff,buff.magic_def_rate,base_magic_def);
        }
        return mdf;
    }

    /// <summary>
    /// Each buff's life bonus is truncated to an int before it is added. MyLifeLoss buffs act as
    /// plain rates here.
    /// </summary>
    public int get_life_max()
    {
        int l = (int)life;
        bool isLife = true;
        foreach (var buff in buffList)
        {
            l += (int)get_buff_value(buff,buff.life_rate,base_life,isLife);
        }
        return l;
    }

    public float get_crit()
    {
        float c = crit;
        foreach (var buff in buffList)
        {
            c += get_buff_value(buff,buff.crit);
        }
        return c;
    }

    /// <summary>
    /// The result is clamped to 7500..15000.
    /// </summary>
    public float get_crit_hurt()
    {
        float c = crit_hurt;
        foreach (var buff in buffList)
        {
            c += get_buff_value(buff,buff.crit_hurt);
        }
        if(c < 7500 )
        {
            c = 7500;
        }
        else if(c > 15000)
        {
            c = 15000;
        }
        return c;
    }

    /// <summary>
    /// Buff speed values are added raw and the total is divided by 5000. A total of 5000 gives 1.0.
    /// </summary>
    public float get_attack_speed()
    {
        float as1 = attack_speed;
        foreach (var buff in buffList)
        {
            as1 += buff.attack_speed;
        }
        return as1 / 5000f;
    }

    public float get_dodge()
    {
        float d = dodge;
        foreach (var buff in buffList)
        {
            d += get_buff_value(buff,buff.dodge);
        }
        return d;
    }

    public float get_block()
    {
        float b = block;
        foreach (var buff in buffList)
        {
            b += get_buff_value(buff,buff.block);
        }
        return b;
    }

    public float get_tough()
    {
        float t = tough;
        foreach (var buff in buffList)
        {
            t += get_buff_value(buff, buff.tough);
        }
        return t;
    }

    public float get_life_recover()
    {
        float l = life_recover;
        foreach (var buff in buffList)
        {
            l += get_buff_value(buff,buff.life_recover);
        }
        return l;
    }

    public float get_suck_level()
    {
        float l = suck_level;
        foreach (var buff in buffList)
        {
            l += get_buff_value(buff,buff.suck_level);
        }
        // The same /5000 scaling as attack speed and penetration.
        return l / 5000f;
    }

    public float get_physical_pen()
    {
        float p = phy_pen;
        foreach (var buff in buffList)
        {
            p += get_buff_value(buff,buff.phy_pen);
        }
        return p / 5000f;
    }

    public float get_magic_pen()
    {
        float m  = spell_pen;
        foreach (var buff in buffList)
        {
            m += get_buff_value(buff,buff.spell_pen);
        }
        return m / 5000f;
    }

    public float get_hit_level() {
        float h = hit_rate;
        foreach (var buff in buffList) {
            h += get_buff_value(buff,buff.hit_level);
        }
        return h;
    }

	/// <summary>
	/// Physical attack without buffs, unlike get_physical_atk.
	/// </summary>
	public float atk
	{
		get{ 
		    return physical_atk;
		}
	}

	public int LIFE
	{
		get {
			return Life;
		}
	}

    /// <summary>
    /// The stored maximum before buff life bonuses. get_life_max adds them.
    /// </summary>
    public float BaseLifeMax
    {
        get {
            return life;
        }
    }

    /// <summary>
    /// Reads and writes the current attack info, which ResetBaseInfo can restore.
    /// </summary>
    public float attack_range
    {
        get
        {
            return m_curBaseInfo.attack_range;
        }
        set
        {
            m_curBaseInfo.attack_range = value;
        }
    }


    public EnemyAIType get_ai_type()
    {
	    return (EnemyAIType)ai_type;
    }

    public VocationType VocationType
    {
        get{
            return (VocationType)vocation_id;
        }     
    }

    public RaceType Race
    {
        get
        {
            return (RaceType)race;
        }
    }

    public AttackType attackType
    {
        get
        {
            return (AttackType)attack_type;
        }
    }

    public int AttackObject
    {
        get
        {
            return m_curBaseInfo.attack_object;
        }
        set
        {
            m_curBaseInfo.attack_object = value;
        }
    }

    
	/// <summary>
	/// Target type 2 means the card attacks an area.
	/// </summary>
	public bool attack_area{
		get{ 
            return AttackObject == 2;
		}
	}

    public string AttackedFx
    {
        get
        {
            return m_curBaseInfo.attacked_fx;
        }
        set
        {
            m_curBaseInfo.attacked_fx = value;
        }
    }

    public string AttackedCritFx
    {
        get
        {
            return m_curBaseInfo.attacked_crit_fx;
        }
        set
        {
            m_curBaseInfo.attacked_crit_fx = value;
        }
    }

    public string AttackRemoteFx
    {
        get
        {
            return m_curBaseInfo.attack_remote_fx;
        }
        set
        {
            m_curBaseInfo.attack_remote_fx = value;
        }
    }

    /// <summary>
    /// Drops any change made through the attack info setters and goes back to the configured
    /// values.
    /// </summary>
    public void ResetBaseInfo()
    {
        m_curBaseInfo.CopyFrom(m_prevBaseInfo);
    }

    /// <summary>
    /// Needs both arguments, or the attack info is left as it was. Range and target type come from
    /// the property, and effects from the card config.
    /// </summary>
    protected void SaveBaseInfo(Card2pb.PlayerProperty property, Card2pb.Card card)
    {
        if (property == null || card == null)
            return;

        m_prevBaseInfo.attack_range = property.attack_range;
        m_prevBaseInfo.attack_object = property.attack_object;
        m_prevBaseInfo.attacked_fx = card.attacked_fx;
        m_prevBaseInfo.attacked_crit_fx = card.attacked_crit_fx;
        m_prevBaseInfo.attack_remote_fx = card.attack_remote_fx;
        m_curBaseInfo.CopyFrom(m_prevBaseInfo);
    }

    /// <summary>
    /// Range and target type come from the property when one is given, or else from the enemy
    /// config. The crit hit effect is fixed rather than read from config.
    /// </summary>
    protected void SaveBaseInfo(Card2pb.EnemyProperty property, Card2pb.Enemy card)
    {
        if (card == null)
            return;

        if (property != null)
        {
            m_prevBaseInfo.attack_range = property.attack_range;
        }
        else
        {
            m_prevBaseInfo.attack_range = card.attack_range;
        }

        if (property != null)
        {
            m_prevBaseInfo.attack_object = property.attack_object;
        }
        else
        {
            m_prevBaseInfo.attack_object = card.attack_object;
        }
        
        m_prevBaseInfo.attacked_fx = card.attacked_fx;
        m_prevBaseInfo.attacked_crit_fx = "hit/hit_baoji";
        m_prevBaseInfo.attack_remote_fx = card.attack_remote_fx;
        m_curBaseInfo.CopyFrom(m_prevBaseInfo);
    }

    public ImmunityType get_immunity_type() {
        return (ImmunityType)immunity_type;
    }

    /// <summary>
    /// Matched to is_boss by value: 0, 1 and 2.
    /// </summary>
    public enum EnemyType {
        Simple,
        Boss,
        Elite,
    }

    public EnemyType enemyType {
        get {
            return (EnemyType)is_boss;
        }
    }

    public bool isBoss {
        get {
            return enemyType == EnemyType.Boss;
        }
    }

    /// <summary>
    /// A default-AI unit that is not a boss.
    /// </summary>
    public bool isDogface {
        get {
            return this.get_ai_type() == EnemyAIType.Default && !isBoss;
        }
    }

    public bool isNeutralEnemy {
        get {
            return get_ai_type() == EnemyAIType.NeutralEnemy;
        }
    }

    public bool isAssistNpc {
        get {
            return get_ai_type() == EnemyAIType.Friend;
        }
    }

    public bool isTreasure
    {
        get
        {
            return BattleManager.IsTreasure(get_ai_type());
        }
    }

    public bool isBuilding {
        get {
            return get_ai_type() == EnemyAIType.Building;
        }
    }

    public bool isTotem {
        get {
            return get_ai_type() == EnemyAIType.Totem;
        }
    }

    public bool isSummonTrap
    {
        get
        {
            return get_ai_type() == EnemyAIType.SummonTrap;
        }
    }

	public string actionname = string.Empty;
	public string action_interval = string.Empty;
    /// <summary>
    /// Filled from the player property's support skills. Read through ServantSkillList.
    /// </summary>
    protected List<Card2pb.SkillProperty> m_listServantSkill = null;
    protected float m_fRealDamageRate = 1.0f;
    protected BattleCardData m_servant;
    protected CardAttributes m_totalServantAttr = null;
    public Vector3 spawn_pos = new Vector3();
	public int oldlifeper = 100;
    public List<int> lifechatcon = new List<int>();
    public float lastchattime;

    /// <summary>
    /// Skill group ids for this card. AddEnemySkills clears it, and each added group appends its
    /// id.
    /// </summary>
    public List<int> m_listSkillGroup = new List<int>();
    /// <summary>
    /// Non-passive servant skills added to this card, checked by FindHadServantSkill.
    /// </summary>
    protected List<SkillData> m_hadServantSkillList;
    #region base stats
    public int AtkCount;//连击数
    //基础
    private float base_life;
    /// <summary>
    /// The base_* fields hold the main stats before skills, equipment and goods. CalAllAttr
    /// rebuilds from them, and buff rates scale them.
    /// </summary>
    private float base_physical_atk;
    private float base_physical_def;
    private float base_magic_atk;
    private float base_magic_def;

    #endregion
    #region 技能
    /// <summary>
    /// Active skills. Index 0 is the main and first skill.
    /// </summary>
    public List<SkillData> skillList;
    /// <summary>
    /// Skills with effect, buff or trigger conditions. passiveSkillList2 holds Passive skills whose
    /// effects were already summed into stats.
    /// </summary>
    public List<SkillData> passiveSkillList;
    public List<SkillData> passiveSkillList2;

	/// <summary>
	/// Pending active skills in release order. The head is currentSkill.
	/// </summary>
	private List<SkillData> skillQueue = new List<SkillData>();
    private List<SkillEffectInfo> mSkillEffect_PassiveTrigger = new List<SkillEffectInfo>(); 
    #endregion

    #region 状态
    public List<BuffData> buffList;
    #endregion

    #region 装备
    public Card2pb.PlayerProperty playerProperty_;
    public Card2pb.EnemyProperty enemyProperty_;
    protected CardEquips m_totalEquips;
    protected GoodsEffectAttr mGoods;
    public int userCard_id;
    public long card_id;
    #endregion
    #region 属性
    protected CardAttributes m_totalSkillAttr;
    private float physical_atk;
    private float physical_def;
    /// <summary>
    /// Current hit points, paired with lifeH. Change it through AddLife, SetLife or a fill path
    /// that ends in InitHash.
    /// </summary>
    private int Life;
    /// <summary>
    /// Maximum life before buff bonuses.
    /// </summary>
    private float life;
    public float hit_rate;
    private float crit;
    private float dodge;
    private float tough;
    public float move_speed;
    public float attack_speed;
    public float attack_delay;
    public int story_enemy_id;
    public float view;
    public int ai_type;
    public int vocation_id;
    public int race;
    private int attack_type;
    //攻击类型[物 物 魔 魔]
    float magic_atk;
    float magic_def;
    private float suck_level;
    public int position;
    private float life_recover;
    public float spell_pen;
    public float phy_pen;
    public int level;
    public int color;
    public int upgrade;
    public int skin;
    public int site;  //站位
    public Card2pb.UserEquipGoods battleGoods;
    public int ai_mode = 0; //怪物行为
    public int formation_index = 0;
    /// <summary>
    /// Clamped on read by get_crit_hurt.
    /// </summary>
    public float crit_hurt;
    private float block;
    public int immunity_type;
    /// <summary>
    /// Read as EnemyType, so 1 is boss and 2 is elite.
    /// </summary>
    public int is_boss;
    public int is_shakescreen;
    public int is_warning;
    #endregion 

    #region 怪物特有属性
    public int scene;
    public int point;
    public int group;
    public int delay;
    public bool FriendFollow;
    public bool no_spawn;
    public List<RandRewardDetail> rewards;
    public string dialog_id = string.Empty;
    #endregion
    #region 共有属性
    public string name;
    public int sex;
    public string image;
    public float defense_par1;
    public float defense_par2;
   
    #endregion

    #region 基础信息
    /// <summary>
    /// The configured attack info. m_curBaseInfo below is the current one that the property setters
    /// change.
    /// </summary>
    protected EffectBaseCardInfo m_prevBaseInfo = new EffectBaseCardInfo();

    protected EffectBaseCardInfo m_curBaseInfo = new EffectBaseCardInfo();
    protected float attackRadius = 0;

    public Card2pb.Card playerCard;
    public Card2pb.Enemy enemyCard;
    public int enemyIndex;

    #endregion
}
