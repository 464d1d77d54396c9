using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The zones of the loaded battle map (share) and the markers in them: transport points with their
/// portals, and enemy spawn points. A zone's markers take the zone's id when the zone is added.
/// </summary>
public class LevelManager
{
    private static LevelManager mShare;

    private Dictionary<int, Zone> mZones = new Dictionary<int, Zone>();

    public static LevelManager share
    {
        get
        {
            if (mShare == null)
            {
                mShare = new LevelManager();
            }
            return mShare;
        }
    }

    /// <summary>
    /// Starts a new map: zones of an earlier battle are forgotten.
    /// </summary>
    public void Init()
    {
        mZones.Clear();
        LevelTransporterImpl.current = null;
    }

    public void AddZone(Zone zone)
    {
        if (zone == null)
        {
            return;
        }
        mZones[zone.id] = zone;
        foreach (Spawn spawn in zone.GetComponentsInChildren<Spawn>(true))
        {
            spawn.zone_id = zone.id;
        }
    }

    public Zone FindZone(int zoneId)
    {
        Zone zone;
        mZones.TryGetValue(zoneId, out zone);
        return zone != null ? zone : null;
    }

    public LevelTransporter FindTransporter(int zoneId, int id)
    {
        return Find<LevelTransporter>(zoneId, s => s.id == id);
    }

    public LevelTransporterImpl FindTransporter(int zoneId, TransporterType type)
    {
        return Find<LevelTransporterImpl>(zoneId, s => s.TransporterType == type);
    }

    public List<LevelTransporterImpl> FindTransporters(int zoneId)
    {
        List<LevelTransporterImpl> list = new List<LevelTransporterImpl>();
        Zone zone = FindZone(zoneId);
        if (zone != null)
        {
            list.AddRange(zone.GetComponentsInChildren<LevelTransporterImpl>(true));
        }
        return list;
    }

    public EnemySpawn FindEnemySpawn(int zoneId, int id)
    {
        return Find<EnemySpawn>(zoneId, s => s.id == id);
    }

    public EnemySpawn FindEnemySpawnByName(int zoneId, string name)
    {
        return Find<EnemySpawn>(zoneId, s => s.name == name);
    }

    private T Find<T>(int zoneId, System.Predicate<T> match) where T : Component
    {
        Zone zone = FindZone(zoneId);
        if (zone == null)
        {
            return null;
        }
        foreach (T item in zone.GetComponentsInChildren<T>(true))
        {
            if (match(item))
            {
                return item;
            }
        }
        return null;
    }
}
