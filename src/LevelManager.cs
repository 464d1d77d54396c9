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
    /// Starts a battle on the map just loaded (the loader has added its zones already): zones of an
    /// earlier battle, destroyed with their scene, are forgotten.
    /// </summary>
    public void Init()
    {
        List<int> gone = new List<int>();
        foreach (KeyValuePair<int, Zone> kv in mZones)
        {
            if (kv.Value == null)
            {
                gone.Add(kv.Key);
            }
        }
        foreach (int id in gone)
        {
            mZones.Remove(id);
        }
        LevelTransporterImpl.current = null;
    }

    /// <summary>
    /// A zone without an id of its own (the map of a battle without scene data, e.g. PvP, loaded as a
    /// blank scene of the engine stand-in) takes the first id free, so a one-zone map is zone 1.
    /// </summary>
    public void AddZone(Zone zone)
    {
        if (zone == null)
        {
            return;
        }
        if (zone.id <= 0)
        {
            int id = 1;
            while (FindZone(id) != null && FindZone(id) != zone)
            {
                id++;
            }
            zone.id = id;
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
        return Find<LevelTransporter>(zoneId, s => s.id == id) ?? Marker<LevelTransporter>(zoneId, id);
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
        return Find<EnemySpawn>(zoneId, s => s.id == id) ?? Marker<EnemySpawn>(zoneId, id);
    }

    public EnemySpawn FindEnemySpawnByName(int zoneId, string name)
    {
        EnemySpawn spawn = Find<EnemySpawn>(zoneId, s => s.name == name);
        if (spawn == null && FindZone(zoneId) != null)
        {
            Transform t = FindZone(zoneId).transform.Find(name);
            spawn = t != null ? t.GetComponent<EnemySpawn>() : null;
        }
        return spawn;
    }

    /// <summary>
    /// A marker the zone's scene lacks. A scene without its data (a blank scene of the engine
    /// stand-in) makes a missing child on Find, and that child the marker asked for (named after
    /// its type and id, at the zone's origin); a real scene makes nothing, so it stays null.
    /// </summary>
    private T Marker<T>(int zoneId, int id) where T : Spawn
    {
        Zone zone = FindZone(zoneId);
        Transform t = zone != null ? zone.transform.Find(typeof(T).Name + "_" + id) : null;
        T marker = t != null ? t.GetComponent<T>() : null;
        if (marker != null)
        {
            marker.id = id;
            marker.zone_id = zoneId;
        }
        return marker;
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
