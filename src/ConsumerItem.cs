/*
 * Collectible items (coins, speed boosts, extra time, random buffs) that sit on the enemy side
 * with NPC AI and are picked up by touch. Setup positions the item, builds the model and a reduced
 * state set, and adds a ground indicator for boss or elite types. OnUpdate times out coins after 7
 * seconds and RandBuff items after 8. OnTriggerEnter does the pickup when a Self-side player
 * enters; RandBuff_Pvp items go through TriggerRandomBuff, directly or through BattleNetView in
 * realtime battles. Damage is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConsumerItem : BattlePlayer {

	public enum ConsumerType {
		Coin,
		SpeedUP,
        TimeUp,
        RandBuff,
        RandBuff_Pvp
	}
	
	public ConsumerType ctype;

    /// <summary>
    /// Only init, idle, victory and a tower-style death state are attached; there is no move or
    /// attack state.
    /// </summary>
    public override void AddStates()
    {
        mStateInit = PlayerState.AttachPlayerState<PlayerStateInit>(get_gameobject, this);
        mStateIdle = PlayerState.AttachPlayerState<PlayerStateIdle>(get_gameobject, this);
        mStateVictory = PlayerState.AttachPlayerState<PlayerStateVictory>(get_gameobject, this);
        mStateDeath = PlayerState.AttachPlayerState<TowerStateDeath>(get_gameobject, this);

        ChangePlayerState(mStateInit);
    }


    private float lifetime = 0f;

    public override void Init(BattleCardData card)
    {
        base.Init(card);

        m_selectTargetHelper.changeSelectionTime = 2.0f;

        lifetime = 0.0f;
    }

    protected override void Setup()
	{
		m_isblock = false;
		
		// stop ai
		runtimeData.ai_type = (int)EnemyAIType.NPC;

        this.czoneid = BattleDataHelper.Instance.zoneID;

		buid = BattleManager.share.GetBUID ();
		
		runtimeData.side = WhichSide.Enemy;

		SetupPositionFromSpawn ();
		
		CreateModel ();
		
		AddStates ();
        
        if (this.runtimeData.enemyType == BattleCardData.EnemyType.Boss)
        {
            string assetname = "select/fx_enemy_s1";

            // Bosses whose bounds reach more than 1.5 on z get the larger indicator.
            if (bounds.extents.z > 1.5f)
            {
                assetname = "select/fx_enemy_s2";
            }

            CreateIndicator(assetname);
        }
        else if(this.runtimeData.enemyType == BattleCardData.EnemyType.Elite)
        {
            string assetname = "select/fx_enemy_j1";
            CreateIndicator(assetname);
        }
	}


    protected void CreateIndicator(string assetname)
    {
        Vector3 position = this.modelMain.position;
        // The indicator is raised 0.01 above the model so it draws just above the ground.
        position.y += 0.01f;

        GameObject go = FXFactory.CreateSimpleFX(position, Vector3.zero, assetname, this.get_transform, -1f);
        if (go)
        {
            this._indicator = go.transform;
            this._indicator.parent = this.get_transform;
            this._indicator.gameObject.SetActive(true);
        }
    }

    public override void ShowUP(bool flag)
    {
        base.ShowUP(flag);

        // Only boss indicators follow ShowUP; elite indicators keep their state.
        if (runtimeData.isBoss && this._indicator)
        {
            this._indicator.gameObject.SetActive(flag);
        }
    }

    private Transform _indicator;

	public override void OnUpdate()
	{
        if (asfiner != null)
        {
            asfiner.UpdateTime();
        }

        UpdateGravity ();

        // Coins are destroyed outright after 7 seconds, while RandBuff items go through the death
        // state after 8; other types never time out.
        if (this.ctype == ConsumerType.Coin)
        {
            lifetime += Time.deltaTime;
            if (lifetime > 7.0f)
            {
                DestroyMe(false);
            }
        }

        //增加时效性。      
        if (ctype == ConsumerType.RandBuff)
        {
            lifetime += Time.deltaTime;
            if (lifetime > 8.0f)
            { 
               ToStateDeath();
            }
        }
		
	}
	
	/// <summary>
	/// Returns when AI is disabled and does nothing otherwise either, so the item never acts.
	/// </summary>
	public override void AILoop ()
	{
        if (!BattleStatus.AiEnable) 
		{
			return;
		}
		

	}

    /// <summary>
    /// Empty, so damage never reaches the item.
    /// </summary>
    public override void SetDamage (BattlePlayer attacker, BattleCardData attackerdata, int damage, bool iscrit, SkillData isskill
        , bool isRemote, BattleLine line = null)
	{
	}
	
	protected override void SetupPositionFromSpawn ()
    {
        // Items with no_spawn use spawn_pos, are named coin and are moved to the battle layer.
        if (runtimeData.no_spawn)
        {
            this.get_transform.position = this.runtimeData.spawn_pos;

            UpdateGravity();
            name = "coin";
            GenericHelper.SetLayer(get_gameobject, "battle", false);
            return;
        }

        base.SetupPositionFromSpawn();
	}
		

	//碰撞检测	
	void OnTriggerEnter (Collider other) 
    {
        // Life 0 marks the item as taken, so a second collider entering does nothing.
        if (this.runtimeData.LIFE == 0)
            return;

        BattlePlayer player = other.GetComponent<BattlePlayer>();
        if (null != player && player.side == BasePlayer.WhichSide.Self)
        {
            runtimeData.SetLife(0);
            CheckDeathEvent();

			// RandBuff_Pvp items skip the death state here; TriggerRandomBuff enters it when it
			// runs.
			if (this.ctype != ConsumerType.RandBuff_Pvp) 
			{
				ToStateDeath ();
			}
            //播放音乐.....
            if (ctype == ConsumerItem.ConsumerType.Coin)
            {
                // Random.Range on ints excludes the top, so a coin gives 1200 to 1399.
                int moneyNum = UnityEngine.Random.Range(1200, 1400);
                StateBattleMain.share.AddMoney(moneyNum);
                SoundPlayer2D.share.Stop();
                SoundPlayer2D.share.PlayEffect("btsound029");
            }
            else if (ctype == ConsumerType.TimeUp)
            {
                if (BattleUIMain.share != null)
                {
                    BattleUIMain.share.crosstime += 10;
                }
                SoundPlayer2D.share.Stop();
                SoundPlayer2D.share.PlayEffect("sst017");
            }
            else if (ctype == ConsumerType.SpeedUP)
            {
                if (runtimeData.skillList != null && runtimeData.skillList.Count > 0 
                    && runtimeData.skillList[0].skillEffect != null && runtimeData.skillList[0].skillEffect.Count > 0)
                {
                    // The first effect of the first skill is applied as a buff to the player who
                    // picked the item up.
                    ActionProfile.CreateBuff(this, player, this.runtimeData.skillList[0], this.runtimeData.skillList[0].skillEffect[0]);
                }
                SoundPlayer2D.share.Stop();
                SoundPlayer2D.share.PlayEffect("sst017");
            }else if(ctype == ConsumerType.RandBuff)
            {
                if (runtimeData.skillList != null && runtimeData.skillList.Count > 0
                && runtimeData.skillList[0].skillEffect != null && runtimeData.skillList[0].skillEffect.Count > 0)
                {
                    SkillData skillData = runtimeData.skillList[0];
                    SkillEffectInfo effect = skillData.skillEffect[0];                    

                    ActionProfile.CreateBuff(this, player, skillData, effect);                  
                  
                    GameObject battleUIPrefab = ResManager.LoadRes<GameObject>(effect.rand_buff_fx);
                    if (battleUIPrefab != null)
                    {
                        NGUITools.AddChild(StateManager.share.ngui_2d_root, battleUIPrefab);
                    }
                }
                SoundPlayer2D.share.Stop();
                SoundPlayer2D.share.PlayEffect("sst017");
            }
            else if (ctype == ConsumerType.RandBuff_Pvp)
            {
				// In realtime battles the pickup is handed to BattleNetView; otherwise the buff is
				// applied locally.
				if (BattleStatus.isRealtime) {
					BattleNetView.TriggerRandomBuff (player, this);
				} 
				else 
				{
					TriggerRandomBuff (player);
				}
            }
		
        }
	}

    /// <summary>
    /// Kills the item first, then buffs a whole side: the player list if target belongs to the
    /// local user, the enemy list otherwise. Missing skill, effect or target data stop it after the
    /// item has died, with no buff, effect or sound.
    /// </summary>
    public void TriggerRandomBuff(BattlePlayer target)
    {
		this.ToStateDeath ();
        if (runtimeData == null || runtimeData.skillList == null || runtimeData.skillList.Count == 0)
        {
            return;
        }

        SkillData skillData = runtimeData.skillList[0];
        if (skillData == null || skillData.skillEffect == null || skillData.skillEffect.Count == 0)
        {
            return;
        }

        SkillEffectInfo effect = skillData.skillEffect[0];

        if (target == null || target.runtimeData == null)
        {
            return;
        }

        List<BattlePlayer> ListAll = BattleManager.share.enemylist;
        if (target.runtimeData.user_id == GameRuntimeData.userinfo.id)
        {
            ListAll = BattleManager.share.playerlist;
        }

        foreach (BattlePlayer player in ListAll)
        {
            ActionProfile.CreateBuff(this, player, skillData, effect);
        }            

        {
            GameObject battleUIPrefab = ResManager.LoadRes<GameObject>(effect.rand_buff_fx);
            if (battleUIPrefab != null)
            {
                NGUITools.AddChild(StateManager.share.ngui_2d_root, battleUIPrefab);
            }

            SoundPlayer2D.share.Stop();
            SoundPlayer2D.share.PlayEffect("sst017");			
        }
    }
}
