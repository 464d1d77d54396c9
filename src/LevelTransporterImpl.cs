using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The working portal on a transport point. It leads to next_zone_id (arriving at the given spawn)
/// once switched on (SetOn, when its zone is cleared); the controlled hero stepping into it starts
/// the transport, and the portal it left from is current.
/// </summary>
public class LevelTransporterImpl : Spawn
{
    private const float EnterRadius = 1.5f;

    public static LevelTransporterImpl current;

    public int next_zone_id;
    public TransporterType TransporterType;

    private int mNextSpawn;
    private bool mOn;
    private GameObject mFx;

    public bool IsOn
    {
        get { return mOn; }
    }

    public void Init(int zoneId, List<int> targets, int nextSpawn, TransporterType type)
    {
        zone_id = zoneId;
        next_zone_id = targets != null && targets.Count > 0 ? targets[0] : 0;
        mNextSpawn = nextSpawn;
        TransporterType = type;
    }

    public void SetOn()
    {
        if (mOn)
        {
            return;
        }
        mOn = true;
        string fx = TransporterType == TransporterType.Branch ? "common/fx_transmit_loop_02" : "common/fx_transmit_loop";
        mFx = FXFactory.CreateSimpleFX(transform.position, Vector3.zero, fx, transform);
    }

    void Update()
    {
        if (!mOn || next_zone_id <= 0 || BattleManager.share == null)
        {
            return;
        }
        BattlePlayer leader = BattleManager.share.controllerPlayer;
        if (leader == null || !leader.IsLive() || leader.transporting || leader.czoneid != zone_id)
        {
            return;
        }
        Vector3 d = leader.get_transform.position - transform.position;
        d.y = 0f;
        if (d.magnitude > EnterRadius)
        {
            return;
        }
        mOn = false;
        if (mFx != null)
        {
            Destroy(mFx);
        }
        current = this;
        leader.transporting = true;
        BattleManager.share.TransportPlayer(next_zone_id, mNextSpawn);
    }
}
