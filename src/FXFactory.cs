/*
 * Spawns visual effects for battle: simple one-off prefab instances, pooled effects from CacheMgr
 * anchored to a player's tag points, and queued floating buff text. Static helpers run without an
 * instance, while the coroutine-based and text-queue methods need a live component, normally the
 * lazily created Share object, whose Update drains the per-player text queues. Each spawning entry
 * point checks the debug fx switch, ContentTester.KillFX, or both, and returns nothing when
 * effects are off. For player effects the prefab's SkillEffectDelay tag picks the anchor and its
 * timeToDeath sets the pooled lifetime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class FXFactory : MonoBehaviour
{
    /// <summary>
    /// Singleton instance; its host GameObject is made on first access to Share and also serves as
    /// the default parent for simple effects.
    /// </summary>
    protected static FXFactory _share;

    /// <summary>
    /// Lazily creates a GameObject named FXFactory carrying this component, so instance methods,
    /// coroutines and Update run on it.
    /// </summary>
    public static FXFactory Share
    {
        get
        {
            if (_share == null)
            {
                var go = new GameObject("FXFactory");
                _share = go.AddComponent<FXFactory>();
            }
            return _share;
        }
    }

    /// <summary>
    /// Loads the prefab by name and instantiates it at pos; returns null when effects are disabled
    /// or the prefab is missing, so callers must null-check. With a parent, the parent's world
    /// euler angles replace rot. A positive destroy adds an AutoDestroy timer; the default -1
    /// leaves the instance alive.
    /// </summary>
    public static GameObject CreateSimpleFX(Vector3 pos, Vector3 rot, string fxname, Transform parent = null, float destroy = -1f)
    {
        if (!DebugSetting.Get().fx) return null;
        var fxprefab = ResManager.LoadFXRes(fxname);
        if (fxprefab == null) return null;
        if (parent != null)
        {
            rot = parent.eulerAngles;
        }
        var fx = UnityEngine.Object.Instantiate(fxprefab, pos, Quaternion.Euler(rot));

        // Two named effects have a child texture swapped for the current language; other languages
        // keep the prefab's own texture.
        if (fxname == "common/fx_transmit_loop_02")
        {
            var obj = fx.transform.Find("star_b");
            if (obj != null&& Config.Get().Language == LanguageType.tc)
            {
                obj.GetComponent<Renderer>().material.mainTexture = ResManager.LoadTexture("main_language/zhixian_word");
            }
        }
        if(fxname == "select/fx_enemy2"){
            var obj = fx.transform.Find("jh");
            if (obj != null)
            {
                if(Config.Get().Language == LanguageType.en){
                    obj.GetComponent<Renderer>().material.mainTexture = ResManager.LoadTexture("main_language/uistatus_jh");
                }else if(Config.Get().Language == LanguageType.ge){
                    obj.GetComponent<Renderer>().material.mainTexture = ResManager.LoadTexture("main_language/uistatus_jh_ge");
                }else if(Config.Get().Language == LanguageType.fr){
                    obj.GetComponent<Renderer>().material.mainTexture = ResManager.LoadTexture("main_language/uistatus_jh_fr");
                }
            }
        }


        // The existing AutoDestroy check keeps a prefab's own timer instead of adding a second
        // component.
        if (destroy > 0 && fx.GetComponent<AutoDestroy>() == null)
        {
            var at = fx.AddComponent<AutoDestroy>();
            at.time_to_dead = destroy;
        }

        fx.name = fxname;
        // Without a parent the instance is grouped under the Share object, creating that object if
        // needed.
        fx.transform.parent = parent ?? Share.transform;

        return fx;
    }

    /// <summary>
    /// Reads the SkillEffectDelay from the prefab asset itself, not an instance, falling back to
    /// its children; null when the prefab or the component is missing.
    /// </summary>
    public static SkillEffectDelay GetEffectDelay(string fxname)
    {
        var fxprefab = ResManager.LoadFXRes(fxname);
        if (fxprefab == null) return null;
        var delay = fxprefab.GetComponent<SkillEffectDelay>();
        if (delay == null)
        {
            delay = fxprefab.GetComponentInChildren<SkillEffectDelay>();
        }
        return delay;
    }

    /// <summary>
    /// Spawns a pooled buff effect at the player's position and rotation, attached to the anchor
    /// chosen by GetTag with zero offset and the given lifetime; null when effects are off, the
    /// player is null or the prefab is unknown.
    /// </summary>
    public static CachedObject CreateBuffFX(BattlePlayer p, string fxname, float destroytime)
    {
        if (!DebugSetting.Get().fx) return null;

        if (p == null) return null;

        var prefab = CacheMgr.Inst.GetPrefab(fxname);
        if (prefab == null) return null;

        var rot = p.get_transform.eulerAngles;
        var pos = p.get_transform.position;

        Transform tag = null;
        Vector3 offset = Vector3.zero;
        tag = FXFactory.GetTag(prefab, p);

        var cache = CacheMgr.Inst.CreateAsset(fxname, pos, rot, offset, tag, destroytime);
        return cache;
    }

    /// <summary>
    /// Maps the prefab's SkillEffectDelay tag to a player anchor, for example "hit_" gives hitTag
    /// and "Dummy01" the main model. No SkillEffectDelay or an unmatched tag yields null, which
    /// CreateBuffFX passes on as the attach target.
    /// </summary>
    public static Transform GetTag(GameObject prefab, BattlePlayer player)
    {
        var delay = prefab.GetComponent<SkillEffectDelay>();
        Transform tag = null;
        if (delay != null)
        {
            if (delay.tag.CompareTo("atk_") == 0)
            {
                tag = player.atkTag;
            }
            else if (delay.tag.CompareTo("hit_") == 0)
            {
                tag = player.hitTag;
            }
            else if (delay.tag.CompareTo("st_") == 0)
            {
                tag = player.stTag;
            }
            else if (delay.tag.CompareTo("wl_") == 0)
            {
                tag = player.wlTag;
            }
            else if (delay.tag.CompareTo("wr_") == 0)
            {
                tag = player.wrTag;
            }
            else if (delay.tag.CompareTo("Dummy01") == 0)
            {
                tag = player.modelMain;
            }
        }

        return tag;
    }

    /// <summary>
    /// Per-player queues of hidden buff text; Update reveals at most one entry per player each time
    /// the interval passes.
    /// </summary>
    Dictionary<BattlePlayer, List<SpriteNumberObject>> m_queueSprite = new Dictionary<BattlePlayer, List<SpriteNumberObject>>();
    /// <summary>
    /// Scratch list of keys to drop, since a dictionary cannot be changed while it is being
    /// enumerated.
    /// </summary>
    List<BattlePlayer> removeList = new List<BattlePlayer>();

    /// <summary>
    /// Time base for the reveal interval: m_curTime accumulates frame time and m_lastTime records
    /// the last reveal; both go back to zero when no queue is left.
    /// </summary>
    float m_lastTime = 0;
    float m_curTime = 0;
    /// <summary>
    /// Creates the text hidden, 0.4 above the player's stPos_, and queues it for that player so
    /// several buffs applied at once appear one after another instead of overlapping.
    /// </summary>
    public void CreateBuffTextFX(BattlePlayer p, string txtfx)
    {
        if (ContentTester.KillFX())
            return;

        var pos = p.stPos_;
        pos.y += 0.4f;
        var sp = SpriteNumberObject.CreateForSpriteWithoutAutoDestroy(BattleManager.share.uiLifeBarPanel, txtfx, pos, BattleCamera.share.get_transform.eulerAngles, 3f);
        if (null != sp)
        {
            sp.gameObject.SetActive(false);
            if (null != sp.panelobj)
            {
                sp.panelobj.SetActive(false);
            }

            // A missing or null list is replaced with a new one holding this text.
            if (m_queueSprite.ContainsKey(p) && m_queueSprite[p] != null)
            {
                m_queueSprite[p].Add(sp);
            }
            else
            {
                m_queueSprite[p] = new List<SpriteNumberObject>();
                m_queueSprite[p].Add(sp);
            }
        }
    }

    void Update()
    {
        if (m_queueSprite != null && m_queueSprite.Count > 0)
        {
            m_curTime += Time.deltaTime;
            // A reveal happens once more than 0.2 s has built up since the last one; at 60 fps
            // that is about 13 frames. After a reset the first text also waits this long.
            if (m_curTime - m_lastTime > 0.2f)
            {
                foreach (var item in m_queueSprite)
                {
                    if (null == item.Key)
                    {
                        continue;
                    }

                    var temp = item.Value;
                    if (null == temp)
                    {
                        continue;
                    }

                    if (temp.Count == 0)
                    {
                        continue;
                    }

                    // Dequeues the oldest text; a null entry is still consumed so it does not
                    // block the queue.
                    var sp = temp[0];
                    temp.RemoveAt(0);
                    if (null != sp)
                    {
                        // The position is read again at reveal time because the player may have
                        // moved since the text was queued.
                        var pos = item.Key.stPos_;
                        pos.y += 0.4f;

                        sp.gameObject.SetActive(true);
                        sp.transform.position = pos;
                        if (null != sp.panelobj)
                        {
                            sp.panelobj.SetActive(true);
                            sp.panelobj.transform.position = pos;
                            // Hidden text lives from reveal, not from creation: both the panel and
                            // the text object are destroyed 3 s after being shown.
                            GameObject.Destroy(sp.panelobj, 3f);
                        }

                        GameObject.Destroy(sp.gameObject, 3f);
                    }

                    // The reveal time is recorded only when some queue actually had an entry.
                    m_lastTime = m_curTime;
                }
            }

            // Second pass marks players whose key compares null or whose queue is now empty; they
            // are removed after the loop.
            foreach (var item in m_queueSprite)
            {
                if (null == item.Key)
                {
                    removeList.Add(item.Key);
                    continue;
                }

                if (null == item.Value || item.Value.Count == 0)
                {
                    removeList.Add(item.Key);
                    continue;
                }
            }
            foreach (var key in removeList)
            {
                m_queueSprite.Remove(key);
            }

            removeList.Clear();
        }
        else
        {
            // With nothing queued the clock restarts, so the counters do not keep growing between
            // bursts.
            m_curTime = 0;
            m_lastTime = 0;
        }
    }

    /// <summary>
    /// Fire-and-forget variant: runs CreateCharacterFX as a coroutine on this instance, which
    /// spawns the effect after delaytime seconds.
    /// </summary>
    public void CreateCachedPlayerFX(BattlePlayer p, string fxname, string audio, float delaytime, bool isChild, bool firstskill)
    {
        if (ContentTester.KillFX())
            return;

        if (!DebugSetting.Get().fx) return;

        StartCoroutine(CreateCharacterFX(p, fxname, audio, delaytime, isChild, firstskill));
    }

    /// <summary>
    /// Spawns a pooled skill effect on the player at once and returns it, or null when effects are
    /// off or the prefab or its SkillEffectDelay is missing. Audio plays at the player's position
    /// when given.
    /// </summary>
    public CachedObject CreateCachedPlayerFX(BattlePlayer p, string fxname, string audio, bool isChild, bool firstskill)
    {
        if (ContentTester.KillFX())
            return null;

        if (!DebugSetting.Get().fx) return null;

        var prefab = CacheMgr.Inst.GetPrefab(fxname);
        if (prefab == null)
        {
            Debug.LogError("can not find prefab " + fxname);
            return null;
        }

        if (!string.IsNullOrEmpty(audio))
        {
            SoundPlayer3D.Create(audio, p.get_transform.position);
        }

        var offset = Vector3.zero;
        var rot= p.get_transform.eulerAngles;
        
        var pos = p.get_transform.position;
        // A missing SkillEffectDelay is logged and no effect is created, since the later
        // delay.timeToDeath read needs it.
        var delay = prefab.GetComponent<SkillEffectDelay>();
        if (delay == null)
        {
            Debug.LogError("can not find SkillEffectDelay script from " + fxname);
            return null;
        }
        // The anchor's local position becomes the spawn offset; "Dummy01" and unmatched tags keep
        // a zero offset.
        if (delay != null)
        {
            if (delay.tag.CompareTo("atk_") == 0)
            {
                offset = p.atkTag.localPosition;
            }
            else if (delay.tag.CompareTo("hit_") == 0)
            {
                offset = p.hitTag.localPosition;
            }
            else if (delay.tag.CompareTo("st_") == 0)
            {
                offset = p.stTag.localPosition;
            }
            else if (delay.tag.CompareTo("wl_") == 0)
            {
                offset = p.wlTag.localPosition;
            }
            else if (delay.tag.CompareTo("wr_") == 0)
            {
                offset = p.wrTag.localPosition;
            }
            else if (delay.tag.CompareTo("Dummy01") == 0)
            {
            }
        }

        CachedObject cache = null;
        // With isChild the effect is parented to the player's transform and follows it; otherwise
        // it stays in world space at the captured position.
        if (isChild && p != null)
        {
            cache = CacheMgr.Inst.CreateAsset(fxname, pos, rot, offset, p.get_transform, delay.timeToDeath);
        }
        else
        {
            cache = CacheMgr.Inst.CreateAsset(fxname, pos, rot, offset, null, delay.timeToDeath);
        }
        
        // Root motion is turned off on every animator of the pooled effect so its animations do
        // not carry the effect away from where it was placed.
        for(int i = 0; i < cache.Animators.Length; ++ i )
        {
           cache.Animators[i].applyRootMotion = false;
        }

        // For a first skill the camera is pointed at the spawned effect.
        if (firstskill)
        {
            BattleCamera.share.SetShowCamera(cache.Asset);
        }

        return cache;
    }

    /// <summary>
    /// Schedules a world-position effect after delaytime; autodestroy is passed to CacheMgr as the
    /// lifetime.
    /// </summary>
    public void CreateCachedFX(Vector3 pos, string fxname, string audio, float delaytime, float autodestroy = 0f, bool firstskill = false)
    {
        if (ContentTester.KillFX())
            return;

        if (!DebugSetting.Get().fx) return;

        StartCoroutine(CreateCacheFX(pos, fxname, audio, delaytime, autodestroy, firstskill));
    }

    /// <summary>
    /// Position, rotation and anchor offset are read before the wait, so without isChild the effect
    /// appears where the player stood when it was requested, not where the player is after
    /// delaytime. A missing prefab or SkillEffectDelay logs an error and ends the coroutine before
    /// any wait.
    /// </summary>
    private IEnumerator CreateCharacterFX(BattlePlayer p, string fxname, string audio, float delaytime, bool isChild, bool firstskill = false)
    {
        if (ContentTester.KillFX())
            yield break;

        var prefab = CacheMgr.Inst.GetPrefab(fxname);
        if (prefab == null)
        {
            Debug.LogError("can not find prefab " + fxname);
            yield break;
        }
        
        SoundPlayer3D.Create(audio, p.get_transform.position);

        var offset = Vector3.zero;
        Vector3 rot;
        rot = p.get_transform.eulerAngles;

        var pos = p.get_transform.position;
        var delay = prefab.GetComponent<SkillEffectDelay>();
        if (delay == null)
        {
            Debug.LogError("can not find SkillEffectDelay script from " + fxname);
            yield break;
        }
        if (delay != null)
        {
            if (delay.tag.CompareTo("atk_") == 0)
            {
                offset = p.atkTag.localPosition;
            }
            else if (delay.tag.CompareTo("hit_") == 0)
            {
                offset = p.hitTag.localPosition;
            }
            else if (delay.tag.CompareTo("st_") == 0)
            {
                offset = p.stTag.localPosition;
            }
            else if (delay.tag.CompareTo("wl_") == 0)
            {
                offset = p.wlTag.localPosition;
            }
            else if (delay.tag.CompareTo("wr_") == 0)
            {
                offset = p.wrTag.localPosition;
            }
            else if (delay.tag.CompareTo("Dummy01") == 0)
            {
            }
        }
        
        // Only the effect is delayed; the sound already played at request time.
        yield return new WaitForSeconds(delaytime);

        CachedObject co = null;
        if (isChild && p != null)
        {
            co = CacheMgr.Inst.CreateAsset(fxname, pos, rot, offset, p.get_transform, delay.timeToDeath);
        }
        else
        {
            co = CacheMgr.Inst.CreateAsset(fxname, pos, rot, offset, null, delay.timeToDeath);
        }

        if (firstskill)
        {
            BattleCamera.share.SetShowCamera(co.Asset);
        }
    }

    /// <summary>
    /// Plays the sound at once, then spawns the effect with zero rotation at tarpos after
    /// delaytime. A missing prefab only warns and ends before the wait, although the sound has
    /// already started.
    /// </summary>
    IEnumerator CreateCacheFX(Vector3 tarpos, string fxname, string audio, float delaytime, float autodestroy, bool firstskill)
    {
        if (ContentTester.KillFX())
            yield break;

        SoundPlayer3D.Create(audio, tarpos);

        var offset = Vector3.zero;
        Vector3 rot = default(Vector3);
        GameObject fxprefab = CacheMgr.Inst.GetPrefab(fxname);
        if (fxprefab == null)
        {
            Debug.LogWarning("can not find prefab " + fxname);
            yield break;
        }

        yield return new WaitForSeconds(delaytime);

        var co = CacheMgr.Inst.CreateAsset(fxname, tarpos, rot, offset, null, autodestroy);
        
        if (firstskill)
        {
            BattleCamera.share.SetShowCamera(co.Asset);
        }
    }

    public static void AttachCameraEffects(GameObject go)
    {
    }
}
