/*
 * Holds the stage layout for the current battle. ParseScene reads the server's story data,
 * attaches implementation components to the level's transporters and enemy spawns, builds the list
 * of enemies to spawn and sets the wave, zone and spawn-point limits. The battle flow then reads
 * these values and moves through them with IncreaseWave, IncreaseDeadPlayer and UpdateZoneData,
 * and BattleCheck reads energy_drain when it reports a story battle. A single component is created
 * on demand on its own GameObject.
 */
using System.Collections.Generic;

[UnityEngine.AddComponentMenu("Game/Battle/BattleDataHelper")]
public class BattleDataHelper : UnityEngine.MonoBehaviour {

	private static BattleDataHelper m_instance = null;
	public static BattleDataHelper Instance{
		get{
			if(m_instance==null)
			{
				UnityEngine.GameObject newObj = new UnityEngine.GameObject();
				newObj.name = "BattleDataHelper";
				m_instance = newObj.AddComponent<BattleDataHelper>();
			}
			return m_instance;
		}
	}

    [UnityEngine.SerializeField]
	private int m_enemySpawnCount = 0;

    [UnityEngine.SerializeField]
    private int m_totalEnemies = 0;

	public int maxEnemies{get{return m_totalEnemies;}}

    [UnityEngine.SerializeField]
    protected int m_deadPlayer = 0;
    public int deadPlayer { get { return m_deadPlayer; } }

	public void IncreaseDeadPlayer()
	{
		m_deadPlayer++;
	}
    [UnityEngine.SerializeField]
    protected int m_wave = 0;
	[UnityEngine.SerializeField]
	private int m_maxWave = 0;

    [UnityEngine.SerializeField]
    private int m_zoneID = 1;
    public int zoneID { get { return m_zoneID; } }

    public bool ismainline = true;

    [UnityEngine.SerializeField]
    private int m_maxZone = 1;

    [UnityEngine.SerializeField]
    private int m_playerSpawnID = 1;

	private int m_enemyPVPSpawnID = 1;

    [UnityEngine.SerializeField]
    private int m_transporterID = 1;

    public int realWave
    {
        get { return m_wave; }
    }

	/// <summary>
	/// Clamped to maxWave, so a counter that has run past the last wave still reports the last one,
	/// while realWave gives the raw count; with maxWave 3 and m_wave 4 this returns 3.
	/// </summary>
	public int wave{get{ 
			if(m_wave>m_maxWave)
			{
				return m_maxWave;
			}

			return m_wave; 
			}}

	public void IncreaseWave()
	{
		m_wave++;
	}

	public void ResetWave()
	{
		m_wave=0;
	}

	public int maxWave{get{return m_maxWave;}}

    public int playerSpawnID{ get { return m_playerSpawnID; } }

	public int enemyPVPSpawnID{ get { return m_enemyPVPSpawnID; } }

    public int transporterID{ get { return m_transporterID; } }

    private List<Card2pb.EnemyProperty> m_enemyPropertyList = new List<Card2pb.EnemyProperty>();

    public List<Card2pb.EnemyProperty> enemyPropertyList
    {
        get
        {
            return m_enemyPropertyList;
        }
    }

    public int MaxZone
    {
        get { return m_maxZone; }
    }

    /// <summary>
    /// Taken from the stage data in ParseScene and sent with the battle check; it stays 1 when no
    /// story data arrives.
    /// </summary>
    public float energy_drain = 1.0f;

    public void UpdateZoneData(int nextzone, int nextspawn)
    {
        m_zoneID = nextzone;
        m_playerSpawnID = nextspawn;

        Card2pb.StoryStage stage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
        // For these stages the wave count restarts whenever the zone changes.
        if (stage.battle_type == 2 && stage.is_challenge == (int)ChallengeType.Relay)
        {
            BattleDataHelper.Instance.ResetWave();
        }
    }

    public void ParseScene(Card2pb.BattleCardsPropertyResponse response)
    {
        if (response.storyProperty == null)
        {
            UnityEngine.Debug.LogWarning("response.storyProperty is null");
        }
        else if (response.storyProperty.sceneProperty == null)
        {
            UnityEngine.Debug.LogWarning("response.storyProperty.sceneProperty is null");
        }

        // Without scene data the enemy PvP spawn is set to 2 and nothing else is parsed, so the
        // other fields keep their earlier values.
        if (response.storyProperty == null || response.storyProperty.sceneProperty == null)
        {
            m_enemyPVPSpawnID = 2;
            return;
        }
        energy_drain = response.storyProperty.energy_drain;

		// Only this list is rebuilt; m_totalEnemies, m_maxWave and m_maxZone keep their values and
		// are only raised below.
		m_enemyPropertyList = new List<Card2pb.EnemyProperty>();
		foreach(Card2pb.SceneProperty sceneinfo in response.storyProperty.sceneProperty)
		{
			if(sceneinfo.transmitPoint == null)
				continue;

            foreach (Card2pb.TransmitPoint transpoint in sceneinfo.transmitPoint)
            {
                if (sceneinfo.id <= 0)
                    continue;

                List<int> targets = GenericHelper.ParseStringToIntList(transpoint.scene);
                // In the first zone, a transmit point whose scene list is exactly [0] marks the
                // player's starting zone and spawn point.
                if (sceneinfo.id == BattleStatus.firstzone)
                {
                    if (targets.Count == 1 && targets[0] == 0)
                    {
                        m_zoneID = sceneinfo.id;
                        m_playerSpawnID = transpoint.id;
                    }
                }

                LevelTransporter transporter = LevelManager.share.FindTransporter(sceneinfo.id, transpoint.id);
                if(transporter == null)
				{
					Logger.Out(this.GetType(), LogLevel.ERROR, "can not find transporter "+transpoint.id+" from scene "+sceneinfo.id,null);
					continue;
				}

                LevelTransporterImpl impl = transporter.GetComponent<LevelTransporterImpl>();
                // An implementation that is already attached is kept as is, so Init runs once per
                // transporter.
                if (impl == null)
                {
                    impl = transporter.gameObject.AddComponent<LevelTransporterImpl>();
                    impl.Init(transporter.zone_id, targets, transpoint.point, (TransporterType)transpoint.is_mainline);
                }

                // Looks up the scene's own zone (sceneinfo.id), so the transporter is attached
                // to the zone it belongs to.
                Zone z = LevelManager.share.FindZone(sceneinfo.id);
                if (z == null)
                {
                    UnityEngine.Debug.LogError("can not find zone:" + sceneinfo.id);
                    continue;
                }

                z.transporter_id = transporter.id;
            }

            // Overwritten for each scene, so after the loop it holds the last scene's enemy point
            // count.
            m_enemySpawnCount = sceneinfo.enemyPoint.Count;
			foreach(Card2pb.EnemyPoint enemypoint in sceneinfo.enemyPoint)
			{
				EnemySpawn spawnComp = LevelManager.share.FindEnemySpawn(sceneinfo.id,enemypoint.id);
				if(spawnComp==null)
				{
					UnityEngine.Debug.LogError( string.Format("can not find enemy spawn id ({0}) from zone({1})",enemypoint.id,sceneinfo.id));
					continue;
				}

				EnemySpawnImpl spawnImplComp = spawnComp.GetComponent<EnemySpawnImpl>();
				if(spawnImplComp == null)
				{
					spawnImplComp = spawnComp.gameObject.AddComponent<EnemySpawnImpl>();
					spawnImplComp.Init(spawnComp);
					if(spawnImplComp.IsInit == false)
					{
						UnityEngine.Debug.LogError("the EnemySpawnImpl init failed, then scene id is "+sceneinfo.id+" enemy spawn id is "+enemypoint.id);
					}
				}
				
				foreach(Card2pb.EnemyProperty enemyprotoinfo in enemypoint.enemyProperty)
				{
					// Each unit of count adds one list entry, and once the original is in the
					// list, further entries are copies; with count 3 the list gains the original
					// and two copies, and m_totalEnemies rises by 3.
					for(int i=0;i<enemyprotoinfo.count;i++)
					{
                        if (m_enemyPropertyList.Contains(enemyprotoinfo))
                        {
                            Card2pb.EnemyProperty secondbatch = new Card2pb.EnemyProperty();
                            secondbatch.Copy(enemyprotoinfo);
                            m_enemyPropertyList.Add(secondbatch);
                        }
                        else
                        {
                            m_enemyPropertyList.Add(enemyprotoinfo);
                        }

                        if (enemyprotoinfo.scene > MaxZone)
                        {
                            m_maxZone = enemyprotoinfo.scene;
                        }
						if(enemyprotoinfo.wave>m_maxWave)
						{
							m_maxWave = enemyprotoinfo.wave;
						}
						m_totalEnemies++;
					}
				}
			}
		}

        List<Card2pb.EnemyProperty> listeventEnemies = response.storyProperty.eventEnemyProperty;
        foreach (Card2pb.EnemyProperty eventenemy in listeventEnemies)
        {
        }

        // In PvP the two sides take spawn points 1 and 2 by room ownership, overriding the player
        // spawn id chosen above.
        if (BattleStatus.IsPVPMode())
        {
            if (BattleStatus.IsRoomOwner())
            {
                m_playerSpawnID = 1;
                m_enemyPVPSpawnID = 2;
            }
            else
            {
                m_playerSpawnID = 2;
                m_enemyPVPSpawnID = 1;
            }
        }
	}
}
