/*
 * Partial BattlePlayer logic for zone transport, summon setup, passive skill start-up, model
 * swapping, buff removal on combat events, skill range and control tests, and voice playback.
 * TransportDelay moves a unit to the transporter named by BattleDataHelper's zoneID and
 * playerSpawnID. For the controlled player it also drives effects and camera moves, and writes the
 * shared BattleStatus camera and scene-centre values. The four combat hooks follow one pattern:
 * collect matching buffs from runtimeData.buffList, then remove them in a second pass. ChangeModel
 * and ChangeBack pair up through mRawModel, and PlaySkillVoice turns a skill's position in
 * SkillDesc into a voice index that PlayVoice plays.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BattlePlayer : BasePlayer
{
    public class CheckPlayer
    {
        private BattlePlayer player;
        private float atktime;
        private int damage;
    }

    /// <summary>
    /// Bundles one hit's attacker, the attacker's card data, the skill used, and the crit and
    /// remote flags.
    /// </summary>
    private class AttackData
    {
        public BattlePlayer attacker;
        public BattleCardData attackedata;
        public SkillData isskill;
        public bool iscrit;
        public bool isRemote;
    }

    private static GameObject _root = null;
    private static string[] m_killSound = new string[] { "firstblood", "doublekill", "triplekill", "quadrakill", "pentakill", "legendary" };
    private static string[] m_killNotice = new string[] { "FB_1", "FB_2", "FB_3", "FB_4", "FB_5", "FB_6" };
    private static string[] m_killNotice_tw = new string[] { "FB_1_tw", "FB_2_tw", "FB_3_tw", "FB_4_tw", "FB_5_tw", "FB_6_tw" };
    private static string[] m_killNotice_en = new string[] { "FB_1_en", "FB_2_en", "FB_3_en", "FB_4_en", "FB_5_en", "FB_6_en" };

    /// <summary>
    /// 传送门运行时候
    /// </summary>
	private void TransportDelay ()
    {
        // Totems are not carried across; they are killed on the spot and the rest of the transport
        // is skipped.
        if (runtimeData.isTotem)
        {
            runtimeData.SetLife(0);
            ToStateDeath();
            return;
        }

        // from is the transporter being used, and its type picks the departure effect and mainline
        // flag below; the destination is also stored as mSpawn.
        LevelTransporterImpl from = LevelTransporterImpl.current;
        LevelTransporter targeta = LevelManager.share.FindTransporter(BattleDataHelper.Instance.zoneID, BattleDataHelper.Instance.playerSpawnID);
        mSpawn = targeta;
        if (targeta == null)
        {
            Debug.LogError("Can not find zone" + BattleDataHelper.Instance.zoneID);
        }
        Vector3 targetpos = targeta.getTransform.position;

        StopMovement();
        ToStateIdle();

        // Only the controlled player plays the departure effect, zooms the camera to 60% of its
        // main distance over one second and loads the zone content; a Branch transporter uses the
        // second effect and clears ismainline.
        if (false != isControl)
        {
            BattleDataHelper.Instance.ismainline = true;
            string fx;
            fx = "common/fx_transmit_once";

            if (from.TransporterType == TransporterType.Branch)
            {
                fx = "common/fx_transmit_once_02";
                BattleDataHelper.Instance.ismainline = false;
            }

            FXFactory.CreateSimpleFX(from.getTransform.position, Vector3.zero, fx, null, 3);
            BattleCamera.share.ToStateIdle();
            BattleCamera.share.ChangeDistance(BattleCamera.share.distance_to_main * 0.6f, 1f, iTween.EaseType.easeInExpo);
            AsyncSceneLoader.Get.ShowContent(BattleDataHelper.Instance.zoneID);
        }

        // 设置运行时候数据
        czoneid = BattleDataHelper.Instance.zoneID;
        // Units that have an owner or are friendly follow the controlled player at distance 1, and
        // other uncontrolled units take their site slot around the transporter with spacing 2. The
        // controlled player also takes a site slot, except in Relay battles, where it stays on the
        // transporter's own position.
        if (false == isControl)
        {
            // 主角色跟随
            if (null != runtimeData.owner || false != isFriend)
            {
                targetpos = BattleManager.share.controllerPlayer.followPos(this, 1f);
            }
            else
            {
                targetpos = GetSitePosition(targeta.transform, this.runtimeData.site, targeta.getTransform.position, 2f);
            }
        }
        else if (BattleStatus.battleType != BattleType.Relay)
        {
            targetpos = GetSitePosition(targeta.transform, this.runtimeData.site, targeta.getTransform.position, 2f);
        }

        // set position
        SetAgentPosition(targetpos);

        // 开始朝向最近的敌人
        BattlePlayer nearestenemy = null;
        // nearest starts at -1 as a "none yet" marker, so the first live, non-reviving enemy is
        // always accepted; later ones replace it only when closer.
        float nearest = -1f;
        foreach (BattlePlayer enemy in mEnemylist)
        {
            if (null == enemy || false == enemy.IsLive() || enemy.IsRelive())
            {
                continue;
            }

            float dis = BasePlayer.FastDistance(get_transform.position, enemy.get_transform.position);
            if (dis < nearest || nearest < 0f)
            {
                nearestenemy = enemy;
                nearest = dis;
            }
        }

        if (null != nearestenemy)
        {
            // LookAt may tilt the unit, so pitch and roll are zeroed to keep only the yaw, which
            // is then saved as iniAngle.
            get_transform.LookAt(nearestenemy.get_transform);
            Vector3 targeteulerAngles1 = get_transform.eulerAngles;
            targeteulerAngles1.x = 0f;
            targeteulerAngles1.z = 0f;
            get_transform.eulerAngles = targeteulerAngles1;

            this.iniAngle = this.transform.eulerAngles.y;
        }

        // On arrival the controlled player gets destination effects and the camera returns to its
        // full main distance over half a second; czoneid is then overwritten with the zone of
        // spawn.
        if (false != isControl)
        {
            // 目标点特效
            FXFactory.CreateSimpleFX(targeta.getTransform.position, Vector3.zero, "common/fx_transmit_once2", null, 3);
			FXFactory.CreateSimpleFX(targeta.getTransform.position, Vector3.zero, "common/fx_transmit_loop", null, 3);

            Zone newzone = LevelManager.share.FindZone(spawn.zone_id);
            BattleCamera.share.StopITween();
            BattleCamera.share.ChangeDistance(BattleCamera.share.distance_to_main, 0.5f, iTween.EaseType.easeInExpo);
            BattleCamera.share.ToStateMain();
            BattleCamera.share.OnUpdate();

            czoneid = newzone.id;
        }

		// Deactivating and reactivating the model makes Unity run OnDisable and then OnEnable on
		// its components.
		mModelMain.gameObject.SetActive (false);
		mModelMain.gameObject.SetActive (true);

		if (isControl) {
				
				Vector3 bosspos=Vector3.zero;
						// The boss with the highest stroy_enemy_id is chosen; because the test is
						// >=, a later boss in the list wins a tie.
						BattleEnemy bossenemy = null;
						foreach (var enemy in BattleManager.share.enemylist) 
						{
								var p = enemy as BattleEnemy;
								if (p != null && p.runtimeData.isBoss) 
								{
										if (bossenemy == null) {
												bossenemy = p;
										} else if (p.stroy_enemy_id >= bossenemy.stroy_enemy_id) {
												bossenemy = p;
										}
								}
						}

						if (bossenemy) 
						{
								BattleCamera.share.ToStateShowBoss (bossenemy);
								BattleStatus.ToShowBoss = bossenemy;
								bosspos = bossenemy.get_transform.position;
						}


						// Camera pull is set and the three rotation counters are reset before the
						// new scene centre is computed.
						BattleStatus.mPullCamera=1;

						BattleStatus.mRoteCamera = 0;
						BattleStatus.mRoteCamera1 = 0;
						BattleStatus.mRoteCamera2 = 0;
						LevelTransporterImpl NextZone = null;
						// The first transporter in the zone with a positive next_zone_id marks
						// where the player heads next.
						List<LevelTransporterImpl> P= LevelManager.share.FindTransporters (BattleDataHelper.Instance.zoneID);

						foreach (LevelTransporterImpl Nt in P) {
								if (Nt != null && Nt.next_zone_id > 0) {

										NextZone = Nt;
										break;
								}

						}
						Vector3 Currentpos = targeta.getTransform.position;
						Vector3 gloalpos = Vector3.zero;
						if (NextZone != null) {
								gloalpos = NextZone.getTransform.position;
						} else {
								gloalpos = bosspos;
						} 
						// scenecenter is the midpoint between the arrival transporter and that
						// next transporter, or the boss, or the origin when neither exists;
						// arrival (0,0,0) and next (10,0,20) give (5,0,10).
						BattleStatus.scenecenter = ( Currentpos+gloalpos)/2f;
				}

	}

    /// <summary>
    /// Copies summon data from the attacker's runtime data at the given skill level, then
    /// DuplicateData is applied with the same inputs.
    /// </summary>
    public void SetSummonData(BattlePlayer attacker, int skillLevel)
    {
        runtimeData.SetSummonData(attacker.runtimeData, skillLevel);
        DuplicateData(attacker.runtimeData, skillLevel);
    }

    private float CalcSummonProperty(float raw, int deltaLevel, float grow)
    {
        // Removes the level growth and halves what is left: raw 100, deltaLevel 2 and grow 5 give
        // (100 - 10) * 0.5 = 45.
        return (raw - deltaLevel * grow) * 0.5f;
    }

    public void InitSkill()
    {
        // Only PassiveBuff skills are applied here, as one buff per effect with no caster; while
        // BattleCheck is recording, each buff is logged as self-applied. The auto-skill list and
        // skill pool are built after all buffs exist.
        foreach (SkillData skillData in mRuntimeCard.passiveSkillList)
        {
            if (skillData.condition != ConditionType.PassiveBuff)
            {
                continue;
            }

            foreach (SkillEffectInfo effect in skillData.skillEffect)
            {
                BuffData.CreateFrom(null, this, skillData, effect, false);
                if (BattleCheck.Share().NeedCheck)
                {
                    BattleCheck.Share().AddSkillAddBuffLine(this, this, skillData.id, effect.id);
                }
            }
        }

        GenerateAutoSkillList();
        ResetSkillPool();
    }

    public void ChangeModel(string modelname)
    {
        // The new model is built at the current position and rotation; if creation fails, the
        // current model stays as it is.
        GameObject model = BasePlayer.CreateAnimatedModel(modelname, modelname, get_transform.position, get_transform.eulerAngles, runtimeData.skillList.Count, side, this);
        if (model == null)
        {
            return;
        }

        // The old model is hidden, not destroyed, and kept in mRawModel so ChangeBack can restore
        // it.
        mRawModel = mModelMain;
        mRawModel.gameObject.SetActive(false);

        mModelMain = model.transform;
        mModelMain.name = modelname;
        mModelMain.parent = get_transform;
        mAnimation = model.GetComponent<Animation>();
    }

    public void ChangeBack()
    {
        if (mRawModel == null)
        {
            return;
        }

        // Destroys the replacement model and reactivates the kept one; with no kept model the
        // method does nothing.
        Destroy(mModelMain.gameObject);
        mModelMain = mRawModel;
        mModelMain.gameObject.SetActive(true);
        mAnimation = mModelMain.GetComponent<Animation>();
        mRawModel = null;
    }

    /// <summary>
    /// OnAttack and OnUseSkill both strip OnASDRemove buffs. Matches are gathered first and removed
    /// in a second loop so buffList is not changed while it is being enumerated.
    /// </summary>
    public virtual void OnAttack()
    {
        List<BuffData> removeList = new List<BuffData>();
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (buff.trigger_type == BuffTriggerType.OnASDRemove)
            {
                removeList.Add(buff);
            }
        }

        foreach (BuffData buff in removeList)
        {
            runtimeData.RemoveBuff(buff);
        }
    }

    public virtual void OnUseSkill(SkillData skill)
    {
        List<BuffData> removeList = new List<BuffData>();
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (buff.trigger_type == BuffTriggerType.OnASDRemove)
            {
                removeList.Add(buff);
            }
        }

        foreach (BuffData buff in removeList)
        {
            runtimeData.RemoveBuff(buff);
        }
    }

    /// <summary>
    /// Taking damage strips both OnASDRemove and AfterDoDamageRemove buffs; a buff has one trigger
    /// type, so it enters removeList at most once.
    /// </summary>
    public virtual void OnDamageTrigger(BattlePlayer attacker, int damage)
    {
        List<BuffData> removeList = new List<BuffData>();
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (buff.trigger_type == BuffTriggerType.OnASDRemove)
            {
                removeList.Add(buff);
            }

            if (buff.trigger_type == BuffTriggerType.AfterDoDamageRemove)
            {
                removeList.Add(buff);
            }
        }

        foreach (BuffData buff in removeList)
        {
            runtimeData.RemoveBuff(buff);
        }
    }

    /// <summary>
    /// Dealing damage strips AfterDoDamageRemove buffs only.
    /// </summary>
    public virtual void OnDoDamageTrigger(BattlePlayer target, int damage)
    {
        List<BuffData> removeList = new List<BuffData>();
        foreach (BuffData buff in runtimeData.buffList)
        {
            if (buff.trigger_type == BuffTriggerType.AfterDoDamageRemove)
            {
                removeList.Add(buff);
            }
        }

        foreach (BuffData buff in removeList)
        {
            runtimeData.RemoveBuff(buff);
        }
    }

    /// <summary>
    /// Tests whether a target of the given radius lies in the skill's area. skillPos is the area's
    /// origin, and the attacker's transform gives the facing. A null attacker or skill fails.
    /// </summary>
    public static bool TestInSkillRange(BattlePlayer atk, SkillData skillData, float targetRadius, Vector3 targetPos, Vector3 skillPos)
    {
        if (null == atk || skillData == null)
        {
            return false;
        }

        float range = skillData.skill.attack_range + targetRadius;
        Vector3 offset = targetPos - skillPos;
        float distance = offset.magnitude;
        // A target sitting on the skill position always counts as inside, whatever the shape.
        if (distance < 1e-05 && distance > -1e-05)
        {
            return true;
        }

        // The rectangle test maps the target into the attacker's local space, where it must lie
        // within half the width sideways and in front up to range. Width 2 and range 4 accept
        // local (0.5, 0, 3) but reject (1.5, 0, 3).
        if (skillData.skill.attack_width > 0f)
        {
            float halfWidth = skillData.skill.attack_width / 2f;
            Vector3 local = atk.get_transform.InverseTransformPoint(targetPos);
            if (local.x >= -halfWidth && local.x <= halfWidth && local.z > 0f && local.z <= range)
            {
                return true;
            }
        }
        else if (skillData.skill.angle_range > 0)
        {
            // The cone test needs the target within range and less than half of angle_range from
            // the attacker's forward, so 90 means within 45 degrees either side.
            if (distance <= range)
            {
                float angle = Vector3.Angle(atk.get_transform.forward, offset.normalized);
                if (angle < skillData.skill.angle_range / 2f)
                {
                    return true;
                }
            }
        }
        else if (skillData.objectiv == ObjectivType.Single)
        {
            // Single targets must be inside range and within 10 degrees of the attacker's forward.
            if (distance < range)
            {
                float angle = Vector3.Angle(offset, atk.get_transform.forward);
                return angle <= 10f && angle >= -10f;
            }
        }
        else
        {
            // Any other area is a circle; position-targeted skills size it with explode_range
            // instead of attack_range.
            if (skillData.objectiv == ObjectivType.SinglePosition || skillData.objectiv == ObjectivType.LockPosition)
            {
                range = skillData.skill.explode_range + targetRadius;
            }

            if (distance <= range)
            {
                return true;
            }
        }

        return false;
    }

    public SpriteNumberObject SpriteDialog
    {
        get { return m_spriteDialog; }
    }

    /// <summary>
    /// A skill can be aimed by hand only if every check passes: not Arena, owned by this user, not
    /// auto battle, a player on the Self side, IsFirst true for it, a target type other than None
    /// or All, and no ControlPlayer condition. Even then, only position-targeted skills, Area
    /// skills with an angle or width, and NoTraceShot single-target skills qualify.
    /// </summary>
    public bool CanControlSkill(SkillData skill)
    {
        if (skill == null)
        {
            return false;
        }

        if (BattleStatus.battleType == BattleType.Arena)
        {
            return false;
        }

        if (runtimeData.user_id != GameRuntimeData.userinfo.id)
        {
            return false;
        }

        if (BattleManager.autoBattle2)
        {
            return false;
        }

        if (!runtimeData.isPlayer || runtimeData.side != BasePlayer.WhichSide.Self)
        {
            return false;
        }

        if (!runtimeData.IsFirst(skill))
        {
            return false;
        }

        if (skill.target == TargetType.None || skill.target == TargetType.All)
        {
            return false;
        }

        if (skill.condition == ConditionType.ControlPlayer)
        {
            return false;
        }

        if (skill.objectiv == ObjectivType.SinglePosition || skill.objectiv == ObjectivType.LockPosition)
        {
            return true;
        }

        if (skill.objectiv == ObjectivType.Area && (skill.angle_range > 0f || skill.attack_width > 0f))
        {
            return true;
        }

        if (skill.objectiv == ObjectivType.Single)
        {
            return skill.triger == TrigerType.NoTraceShot;
        }

        return false;
    }

    protected virtual void OnPathRequestSucceeded()
    {
        ToStateMoveForward(true, false);
    }

    protected virtual void OnPathRequestFailed()
    {
        ToStateIdle();
    }

    protected virtual void OnNavigationRequestSucceeded()
    {
        ToStateIdle();
    }

    public virtual void CacheIconRes()
    {
    }

    /// <summary>
    /// Runs only in realtime battles: a unit left in the move-forward state with no path is set
    /// idle.
    /// </summary>
    protected void UpdateRemotePlayer()
    {
        if (!BattleStatus.isRealtime)
        {
            return;
        }

        if (!HasPath() && mCurrent is PlayerStateMoveForward)
        {
            ToStateIdle();
        }
    }

    public void PlayVoice(int voiceID)
    {
        // voiceID indexes the AudioSources found under the unit in GetComponentsInChildren order;
        // negative or too large ids play nothing.
        AudioSource[] sources = get_gameobject.GetComponentsInChildren<AudioSource>();
        if (0 <= voiceID && voiceID < sources.Length)
        {
            sources[voiceID].volume = SystemSettings.Voice_Volume;
            sources[voiceID].Play();
        }
    }

    public void PlaySkillVoice(int skillID)
    {
        // The flag is set before the lookup, so after the first call every later call returns at
        // once, even if that first skill was not found.
        if (skillVoicePlayed)
        {
            return;
        }

        skillVoicePlayed = true;

        // The skill's position among SkillDesc.Keys picks a pair of voices: index 0 gives 4 or 5,
        // 1 gives 6 or 7, and so on up to 3, which gives 10 or 11, since Random.Range on ints
        // excludes the upper bound. Index 4 or more leaves -1, which PlayVoice ignores.
        int index = 0;
        foreach (int id in SkillDesc.Keys)
        {
            if (id == skillID)
            {
                int voiceID = -1;
                switch (index)
                {
                    case 0:
                        voiceID = Random.Range(4, 6);
                        break;
                    case 1:
                        voiceID = Random.Range(6, 8);
                        break;
                    case 2:
                        voiceID = Random.Range(8, 10);
                        break;
                    case 3:
                        voiceID = Random.Range(10, 12);
                        break;
                }

                PlayVoice(voiceID);
                break;
            }

            index++;
        }
    }
}
