/// <summary>
/// Records a per-battle log of combat events and sends it to the server for checking when the
/// battle ends. The shared instance from Share() does nothing unless NeedCheck is on. BattleBegin
/// creates a BattleCheckInfo holding the start time and remote player id, AddPlayer and AddEnemy
/// collect the two sides' units, and each Add...Line method appends a BattleLine built by
/// CreateCommonLine. BattleEnd copies both unit lists into the info and sends it through
/// SendToServer only when the current battle info asks for a check. It then drops the info and
/// clears both lists, so lines added outside BattleBegin and BattleEnd are ignored.
/// </summary>
public class BattleCheck
{
    /// <summary>
    /// Event kinds are stored in BattleLine.battle_check_type as a byte, so each member's ordinal
    /// is the code that reaches the server; inserting or reordering members changes the recorded
    /// codes.
    /// </summary>
    public enum BATTLE_CHECK_TYPE
    {
        NONE,
        NORMAL_ATTACK,
        NORMAL__ATTACK_EXPLODE_DAMAGE,
        REMOTE_DAMAGE,
        DEATH,
        USE_SKILL,
        END_SKILL,
        SKILL_DAMAGE,
        SKILL_ADD_BUFF,
        SKILL_CURE,
        SKILL_STEAL_LIFE,
        SKILL_SUMMON,
        ADD_MOVE_BUFF,
        ADD_BUFF,
        BUFF_COLLECT_DAMAGE,
        BUFF_HARM_DAMAGE,
        BUFF_DOT_DAMAGE,
        BUFF_DOT_ENERGY,
        BUFF_BURN_DAMAGE,
        BUFF_CURE,
        BUFF_REMOVE,
        RELIVE_CURE,
        BEAST_CURE,
    }

    /// <summary>
    /// One unit entry: value1 holds the unit's buid and value2 its card_id, and BattleEnd writes
    /// them out in that order.
    /// </summary>
    private struct SValue
    {
        public long value1;
        public long value2;
    }

    /// <summary>
    /// Created lazily by Share(); the protected constructor keeps outside code going through
    /// Share() to this one instance.
    /// </summary>
    protected static BattleCheck m_share;
    /// <summary>
    /// Master switch read by every public method; while it is false nothing is collected and the
    /// Add...Line methods return null.
    /// </summary>
    protected bool m_bSaveInfo = false;
    private System.Collections.Generic.List<SValue> m_selfList = new System.Collections.Generic.List<SValue>();
    private System.Collections.Generic.List<SValue> m_enemyList = new System.Collections.Generic.List<SValue>();
    /// <summary>
    /// Log of the current battle, set by BattleBegin when NeedCheck is on and set back to null by
    /// BattleEnd.
    /// </summary>
    private BattleCheckInfo m_info = null;

    protected BattleCheck()
    {
        m_selfList.Clear();
        m_enemyList.Clear();
    }

    public bool NeedCheck
    {
        get { return m_bSaveInfo; }
        set { m_bSaveInfo = value; }
    }

    public static BattleCheck Share()
    {
        if (m_share == null)
        {
            m_share = new BattleCheck();
        }
        return m_share;
    }

    public void AddPlayer(BattlePlayer p)
    {
        if (!m_bSaveInfo)
        {
            return;
        }

        if (null == p)
        {
            return;
        }

        SValue v = new SValue();
        v.value1 = p.buid;
        v.value2 = p.runtimeData.card_id;
        m_selfList.Add(v);
    }

    public void DelPlayer(BattlePlayer p)
    {
        if (!m_bSaveInfo)
        {
            return;
        }

        if (null == p)
        {
            return;
        }

        // Matches by card_id only, so the first entry with that card is removed even if its buid
        // differs; breaking right after Remove stops the foreach from continuing over a changed
        // list, which would throw.
        foreach (SValue value in m_selfList)
        {
            if (value.value2 == p.runtimeData.card_id)
            {
                m_selfList.Remove(value);
                break;
            }
        }
    }

    public void AddEnemy(BattlePlayer p)
    {
        if (!m_bSaveInfo)
        {
            return;
        }

        if (null == p)
        {
            return;
        }

        SValue v = new SValue();
        v.value1 = p.buid;
        v.value2 = p.runtimeData.card_id;
        m_enemyList.Add(v);
    }

    public void BattleBegin()
    {
        // With checking off, entries left from an earlier checked session are discarded and no
        // info is created, so the Add...Line calls that follow return null.
        if (!m_bSaveInfo)
        {
            m_selfList.Clear();
            m_enemyList.Clear();
            return;
        }

        m_info = new BattleCheckInfo();
        m_info.m_begin_time = GameRuntimeData.userinfo.now_server_time;
        m_info.m_end_time = m_info.m_begin_time;

        // Only the real-time PvP modes and ScoreRing have an opponent user; every other battle
        // type records 0.
        if (BattleStatus.battleType == BattleType.RealTime1v1 || BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength || BattleStatus.battleType == BattleType.ScoreRing)
        {
            m_info.remote_player_id = BattleStatus.pvpUserData.user_id;
        }
        else
        {
            m_info.remote_player_id = 0;
        }
    }

    public void BattleEnd()
    {
        if (m_bSaveInfo)
        {
            // Relies on BattleBegin having created m_info while NeedCheck was on; this overwrites
            // the end time that BattleBegin copied from the begin time.
            m_info.m_end_time = GameRuntimeData.userinfo.now_server_time;

            // Each unit becomes two consecutive entries, buid then card_id; enemies (buid 5, card
            // 102) and (buid 7, card 230) give [5, 102, 7, 230].
            foreach (SValue value in m_enemyList)
            {
                m_info.m_list_card_enemy.Add(value.value1);
                m_info.m_list_card_enemy.Add(value.value2);
            }

            foreach (SValue value in m_selfList)
            {
                m_info.m_list_card_self.Add(value.value1);
                m_info.m_list_card_self.Add(value.value2);
            }

            // The log is only sent when the server's battle info for this fight sets
            // need_battle_check; otherwise it is still discarded below.
            if (BattleStatus.battleInfo != null)
            {
                if (BattleStatus.battleInfo.need_battle_check)
                {
                    SendToServer();
                }
            }
        }
        // Runs whether or not checking was on, so no state carries into the next battle.
        m_info = null;
        m_selfList.Clear();
        m_enemyList.Clear();
    }

    protected void SendToServer()
    {
        if (!m_bSaveInfo)
        {
            return;
        }

        // The info is serialized to bytes first and sent alongside the request built below, which
        // carries only the opponent and the battle context.
        Card2pb.BattleCheckInfo proto = new Card2pb.BattleCheckInfo();
        m_info.CopyToProto(proto);
        var bcibuf = JPParser.ProtoRuntimeSerialize<Card2pb.BattleCheckInfo>(proto);

        UnityEngine.Debug.Log("Battle check info size is " + bcibuf.Length);

        Card2pb.BattleCheckRequest req = new Card2pb.BattleCheckRequest();
        // PvP branches name the opponent by the remote user id set in BattleBegin, with no stage
        // and no energy drain; the session is filled only for a live real-time match.
        if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength || BattleStatus.battleType == BattleType.ScoreRing)
        {
            req.enemies.Add(m_info.remote_player_id);
            req.story_id = 0;
            req.type = "player";
            req.energy_drain = 0;
            if (BattleStatus.isRealtime)
            {
                req.enemy_session = BattleStatus.pvpUserData.session;
            }
            else
            {
                req.enemy_session = string.Empty;
            }
        }
        else if (BattleStatus.battleType == BattleType.RealTime1v1)
        {
            req.enemies.Add(m_info.remote_player_id);
            req.story_id = 0;
            req.type = "player";
            req.energy_drain = 0;
            if (BattleStatus.isRealtime)
            {
                req.enemy_session = BattleStatus.pvpUserData.session;
            }
            else
            {
                req.enemy_session = string.Empty;
            }
        }
        else
        {
            // PvE lists enemies by card_id (value2), not buid, and takes energy_drain from the
            // stage data loaded by BattleDataHelper.ParseScene.
            foreach (SValue value in m_enemyList)
            {
                req.enemies.Add(value.value2);
            }

            req.enemy_session = string.Empty;
            req.energy_drain = BattleDataHelper.Instance.energy_drain;
            // Crusade battles report as a challenge with stage 0; all other non-PvP types report
            // the current stage id as a story.
            if(BattleStatus.battleType == BattleType.Crusade)
            {
                req.story_id = 0;
                req.type = "challenge";
            }
            else
            {
                req.story_id = GameRuntimeData.currentStage;
                req.type = "story";
            }
        }
        WWWRequestHelper.SendBattleCheckInfo<Card2pb.BattleCheckRequest, Card2pb.PublicResponse>(WWWURL.battleCheck, req, ResponseCallBack, bcibuf);
    }

    /// <summary>
    /// Only logs the status; the outcome changes no state here.
    /// </summary>
    public void ResponseCallBack(Card2pb.PublicResponse r)
    {
        UnityEngine.Debug.Log("battle check send response status is " + r.status);
    }

    /// <summary>
    /// Builds the fields shared by all event lines: the ids and horizontal x/z positions of
    /// attacker and target, plus the server time. A null attacker or target leaves its fields
    /// unset, which AddBuffRemove uses for a line with no attacker; the time stays unset when
    /// userinfo is null.
    /// </summary>
    protected BattleLine CreateCommonLine(BattlePlayer attacker, BattlePlayer target)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        BattleLine line = new BattleLine();
        if (null != attacker)
        {
            line.atk_id = attacker.buid;
            line.atk_pos_x = attacker.get_transform.position.x;
            line.atk_pos_z = attacker.get_transform.position.z;
        }

        if (null != target)
        {
            line.target_id = target.buid;
            line.target_pos_x = target.get_transform.position.x;
            line.target_pos_z = target.get_transform.position.z;
        }


        if (GameRuntimeData.userinfo != null)
        {
            line.time = GameRuntimeData.userinfo.now_server_time;
        }

        return line;

    }

    /// <summary>
    /// The dying unit goes into the attacker slot; no target is stored.
    /// </summary>
    public BattleLine AddDeathLine(BattlePlayer t)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(t, null);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.DEATH;

        m_info.m_listBattleLine.Add(line);
        return line;
    }

    /// <summary>
    /// hit_result_type is stored as given, and isLongRange is recorded only on this line type.
    /// </summary>
    public BattleLine AddNormalDamageLine(BattlePlayer attacker, BattlePlayer target, int damage, byte hit_result_type, bool isLongRange)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        // m_info is null outside a battle, so events raised before BattleBegin or after BattleEnd
        // are dropped.
        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.NORMAL_ATTACK;
        line.hit_result_type = hit_result_type;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SOURCE_DAMAGE, damage);
        line.isLongRange = isLongRange;
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    /// <summary>
    /// The line starts from mainTarget, then its target fields are replaced by realTarget when one
    /// is given, so a null realTarget records the main target instead.
    /// </summary>
    public BattleLine AddNormalExplodeDamageLine(BattlePlayer attacker, BattlePlayer mainTarget,BattlePlayer realTarget, int damage, byte hit_result_type)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, mainTarget);

        if (line == null)
        {
            return null;
        }

        if(null != realTarget)
        {
            line.target_id = realTarget.buid;
            line.target_pos_x = realTarget.get_transform.position.x;
            line.target_pos_z = realTarget.get_transform.position.z;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.NORMAL__ATTACK_EXPLODE_DAMAGE;
        line.hit_result_type = hit_result_type;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SOURCE_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    /// <summary>
    /// Use and end lines carry only the skill id in line.id and no value.
    /// </summary>
    public BattleLine AddUseSkillLine(BattlePlayer attacker, BattlePlayer target, int skill_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }
        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.USE_SKILL;
        line.id = skill_id;
        m_info.m_listBattleLine.Add(line);

        return line;

    }

    public BattleLine AddEndSkillLine(BattlePlayer attacker, BattlePlayer target, int skill_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.END_SKILL;
        line.id = skill_id;
        m_info.m_listBattleLine.Add(line);

        return line;

    }

    /// <summary>
    /// Skill lines store the skill id in line.id and their amount under a skill-specific value
    /// type.
    /// </summary>
    public BattleLine AddSkillDamageLine(BattlePlayer attacker, BattlePlayer target, int skill_id, int damage)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.SKILL_DAMAGE;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_SOURCE_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;

    }

    public BattleLine AddSkillCureLine(BattlePlayer attacker, BattlePlayer target, int skill_id, int cure)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.SKILL_CURE;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_CURE, cure);
        m_info.m_listBattleLine.Add(line);

        return line;

    }

    public BattleLine AddSkillAddBuffLine(BattlePlayer attacker, BattlePlayer target, int skill_id, int buff_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.SKILL_ADD_BUFF;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_ADD_BUFF_ID, buff_id);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    public BattleLine AddSkillSummonLine(BattlePlayer attacker, BattlePlayer target, int skill_id, int summon_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.SKILL_SUMMON;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_SUMMON_ID, summon_id);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    /// <summary>
    /// Three values are recorded in order: the rate, the base damage it applies to, and the life
    /// gained (cure).
    /// </summary>
    public BattleLine AddSkillStealLifeLine(BattlePlayer attacker, BattlePlayer target, int skill_id, float damage, float rate, int cure)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.SKILL_STEAL_LIFE;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_SUCK_RATE, rate);
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_SUCK_BASE_DAMAGE, damage);
        line.AddValueInfo(BattleLine.VALUE_TYPE.SKILL_STEAL_LIFE, cure);
        m_info.m_listBattleLine.Add(line);

        return line;
    }
    /// <summary>
    /// Here line.id is the buff id, and the causing skill goes into a value together with the
    /// owner's buid. A null owner returns null after the line is built, and that line is not added
    /// to the log.
    /// </summary>
    public BattleLine AddAddMoveBuffLine(BattlePlayer attacker, BattlePlayer target, BattlePlayer owner, int buff_id, int skill_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        if (owner == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.ADD_MOVE_BUFF;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_MOVE_OWNER_ID, owner.buid);
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_MOVE_SKILL_ID, skill_id);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    public BattleLine AddAddBuffLine(BattlePlayer attacker, BattlePlayer target, int buff_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.ADD_BUFF;
        line.id = buff_id;
        m_info.m_listBattleLine.Add(line);

        return line;
    }
    /// <summary>
    /// The collect, harm, dot and burn damage lines all store the amount as BUFF_SOURCE_DAMAGE, so
    /// only battle_check_type tells them apart.
    /// </summary>
    public BattleLine AddBuffCollectDamageLine(BattlePlayer attacker, BattlePlayer target, int buff_id, int damage)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_COLLECT_DAMAGE;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_SOURCE_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;
    }
    public BattleLine AddBuffHarmDamageLine(BattlePlayer attacker, BattlePlayer target, int buff_id, int damage)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_HARM_DAMAGE;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_SOURCE_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;
    }
    public BattleLine AddBuffDotDamageLine(BattlePlayer attacker, BattlePlayer target, int buff_id, int damage)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_DOT_DAMAGE;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_SOURCE_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    /// <summary>
    /// dot is a float, unlike the integer amounts of the other buff lines.
    /// </summary>
    public BattleLine AddBuffDotEnergyLine(BattlePlayer attacker, BattlePlayer target, int buff_id, float dot)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_DOT_ENERGY;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_DOT, dot);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    public BattleLine AddBuffBurnDamageLine(BattlePlayer attacker, BattlePlayer target, int buff_id, int damage)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_BURN_DAMAGE;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_SOURCE_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    public BattleLine AddBuffCureLine(BattlePlayer attacker, BattlePlayer target, int buff_id, int cure)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(attacker, target);

        if (line == null)
        {
            // line is null here, so this returns null like the other early exits.
            return line;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_CURE;
        line.id = buff_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BUFF_CURE, cure);
        m_info.m_listBattleLine.Add(line);

        return line;

    }

    /// <summary>
    /// No attacker is recorded, so the line holds only the target and the buff id.
    /// </summary>
    public BattleLine AddBuffRemove(BattlePlayer target, int buff_id)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(null, target);

        if (line == null)
        {
            return line;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BUFF_REMOVE;
        line.id = buff_id;
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    public BattleLine AddReliveCureLine(BattlePlayer target, int skill_id, int cure)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        // The revived unit fills both the attacker and the target slots.
        BattleLine line = CreateCommonLine(target, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.RELIVE_CURE;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.RELIVE_CURE, cure);
        m_info.m_listBattleLine.Add(line);

        return line;

    }

    public BattleLine AddBeastCureLine(BattlePlayer atk, BattlePlayer target, int skill_id, int cure)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(atk, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.BEAST_CURE;
        line.id = skill_id;
        line.AddValueInfo(BattleLine.VALUE_TYPE.BEAST_CURE, cure);
        m_info.m_listBattleLine.Add(line);

        return line;
    }

    /// <summary>
    /// Leaves line.id unset and records the amount as REAL_DAMAGE rather than a source damage.
    /// </summary>
    public BattleLine AddRemoteDamageLine(BattlePlayer atk, BattlePlayer target, int damage)
    {
        if (!m_bSaveInfo)
        {
            return null;
        }

        if (m_info == null)
        {
            return null;
        }

        BattleLine line = CreateCommonLine(atk, target);

        if (line == null)
        {
            return null;
        }

        line.battle_check_type = (byte)BATTLE_CHECK_TYPE.REMOTE_DAMAGE;
        line.AddValueInfo(BattleLine.VALUE_TYPE.REAL_DAMAGE, damage);
        m_info.m_listBattleLine.Add(line);

        return line;
    }


}
