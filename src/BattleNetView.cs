/*
 * Queue encodes each action as one entry: a tag byte and its fields, keyed by the unit's user and
 * card ids. End batches the frame's entries into a BattleUpdate with a rising index and a hash.
 * OnNetworkEvent decodes each entry and Apply dispatches on the tag. The read order in Apply must
 * match the write order of the matching Update method. The pending list and the index are static
 * and shared by all callers.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityNet;

/// <summary>
/// Network view of a real-time battle. Units this client owns (CheckValid: its own heroes and
/// their summons, in 3v3 those whose ControllerID is its user, as the captain's for the robot team
/// and invited friends; units of no user belong to the host, the lowest user id of our side) report
/// their actions here; End sends them once a frame as one "updateBattle" packet (BattleUpdate).
/// The match server relays every packet to every client, the sender included. On arrival, moves,
/// attacks, skills and triggers are played by the units other clients own, and moves by the owner's
/// too (a real-time move is only sent); damage, heal and death are applied on every client, since
/// life changes only this way. The owner of a unit that takes a lethal hit reports its death.
/// </summary>
public class BattleNetView : NetworkHandler
{
    /// <summary>
    /// Each value is written as the first byte of an entry and cast back in OnNetworkEvent, so
    /// sender and receiver rely on the same numbers.
    /// </summary>
    private enum Action : byte
    {
        Move = 1,
        Attack = 2,
        Skill = 3,
        Damage = 4,
        Recover = 5,
        Death = 6,
        TriggerSkill = 7,
        CreateRandomBuff = 8,
        TriggerRandomBuff = 9,
    }

    /// <summary>
    /// Entries build up here from every Update call until End sends them and clears the list.
    /// </summary>
    private static List<BattleUpdate.CardUpdate> mPending = new List<BattleUpdate.CardUpdate>();
    /// <summary>
    /// Only End changes it, adding one per packet sent.
    /// </summary>
    private static int mIndex;

    public static bool CheckValid(BattlePlayer p)
    {
        if (p == null || p.runtimeData == null || GameRuntimeData.userinfo == null)
        {
            return false;
        }
        long me = GameRuntimeData.userinfo.id;
        BattleCardData data = p.runtimeData;
        // A summon, whose owner is another unit, is controlled wherever its owner is, following
        // the owner chain.
        if (data.owner != null && data.owner != p)
        {
            return CheckValid(data.owner);
        }
        if (data.user_id != 0)
        {
            // In 3v3 the captain drives the robot team and his invited friends (ControllerID).
            bool team = BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength;
            return (team ? data.ControllerID : data.user_id) == me;
        }
        // Units with a user id of 0 are driven by the host client.
        return IsHost(me);
    }

    public static void UpdateMovement(BattlePlayer p, Vector3 pos, bool stop)
    {
        // A move carries the position, the unit's current move speed and the stop flag, in that
        // order.
        Queue(p, Action.Move, w =>
        {
            WriteVector(w, pos);
            w.Write(p.runtimeData.get_move_speed());
            w.Write(stop);
        });
    }

    public static void UpdateAttack(BattlePlayer p)
    {
        // An attack carries only the locked target's ids, or zeros when nothing is locked.
        Queue(p, Action.Attack, w => WriteUnit(w, p.LockTarget));
    }

    public static void UpdateSkill(BattlePlayer p)
    {
        // With no current skill there is nothing to send.
        if (p.currentSkill == null)
        {
            return;
        }
        // The target is the skill state's net target when one is set, otherwise the locked target.
        // The area is the skill area while a skill state exists, otherwise the unit's own
        // position.
        BattlePlayer target = p.stateskill2 != null && p.stateskill2.NetSkillTarget != null ? p.stateskill2.NetSkillTarget : p.LockTarget;
        Vector3 area = p.stateskill2 != null ? p.skill_area() : p.get_transform.position;
        Queue(p, Action.Skill, w =>
        {
            w.Write(p.currentSkill.id);
            WriteUnit(w, target);
            WriteVector(w, area);
        });
    }

    public static void UpdateDamage(BattlePlayer attacker, BattlePlayer target, int damage, bool crit, SkillData skill, bool isremote)
    {
        // The entry is keyed by the unit that was hit, so receivers apply the damage to that unit;
        // the attacker travels in the payload.
        Queue(target, Action.Damage, w =>
        {
            WriteUnit(w, attacker);
            w.Write(damage);
            w.Write(skill != null ? skill.id : 0);
            w.Write(crit);
        });
    }

    public static void UpdateRecover(BattlePlayer p, int recover)
    {
        Queue(p, Action.Recover, w => w.Write(recover));
    }

    public static void UpdateTriggerSkill(BattlePlayer p, BattlePlayer target, int skillId, string fileName)
    {
        Queue(p, Action.TriggerSkill, w =>
        {
            WriteUnit(w, target);
            w.Write(skillId);
            // A null name is written as empty, because BinaryWriter.Write throws on a null string.
            w.Write(fileName ?? string.Empty);
        });
    }

    public static void CreateRandomBuff(int buffNo, Vector3 pos)
    {
        // There is no unit, so the entry's ids stay 0 and the receiver finds none. That is why
        // Apply handles this tag before its null check.
        Queue(null, Action.CreateRandomBuff, w =>
        {
            w.Write(buffNo);
            WriteVector(w, pos);
        });
    }

    public static void TriggerRandomBuff(BattlePlayer player, ConsumerItem item)
    {
        // The item is identified by its buid; the receiver looks it up in the enemy list.
        Queue(player, Action.TriggerRandomBuff, w => w.Write(item.buid));
    }

    /// <summary>
    /// Sends what this frame queued, as one packet.
    /// </summary>
    public static void End()
    {
        // Frames with nothing queued send no packet and use no index.
        if (mPending.Count == 0)
        {
            return;
        }
        BattleUpdate update = new BattleUpdate();
        // The index is raised before use, so the first packet carries 1.
        update.index = ++mIndex;
        update.cards.AddRange(mPending);
        // The list is cleared before the send, so if there is no client the frame's entries are
        // lost.
        mPending.Clear();
        // The hash is taken over the filled update together with the session and the index.
        update.hash = BattleStatus.PVPGenerateHash(update, GameRuntimeData.Session, update.index);
        if (ClientManager.Get != null)
        {
            ClientManager.Get.SendStream<BattleUpdate>(Header.updateBattle, update, null);
        }
    }

    public void OnNetworkEvent(NetPacket packet)
    {
        BattleUpdate update = ClientManager.ParseStream<BattleUpdate>(packet);
        if (update == null || BattleManager.share == null)
        {
            return;
        }
        foreach (BattleUpdate.CardUpdate card in update.cards)
        {
            // An entry without bytes has no tag to read.
            if (card.data == null || card.data.Length == 0)
            {
                continue;
            }
            using (BinaryReader r = new BinaryReader(new MemoryStream(card.data)))
            {
                Action action = (Action)r.ReadByte();
                // p is null when the card id is 0 or no unit on either side matches.
                BattlePlayer p = Find(card.user_id, card.card_id);
                Apply(action, p, r);
            }
        }
    }

    private static void Apply(Action action, BattlePlayer p, BinaryReader r)
    {
        switch (action)
        {
            case Action.CreateRandomBuff:
                {
                    int buffNo = r.ReadInt32();
                    Vector3 pos = ReadVector(r);
                    if (StateBattleMain.share != null)
                    {
                        StateBattleMain.share.CreateRandomBuff(buffNo, pos);
                    }
                    return;
                }
            case Action.TriggerRandomBuff:
                {
                    int buid = r.ReadInt32();
                    // The cast yields null when the matching unit is not a ConsumerItem, and then
                    // nothing is triggered.
                    ConsumerItem item = BattleManager.share.enemylist.Find(x => x != null && x.buid == buid) as ConsumerItem;
                    if (item != null && p != null)
                    {
                        item.TriggerRandomBuff(p);
                    }
                    return;
                }
        }
        // Every action from here on needs the unit it was sent for.
        if (p == null)
        {
            return;
        }
        switch (action)
        {
            case Action.Damage:
                ApplyDamage(p, r);
                return;
            case Action.Recover:
                // Recover carries only the amount.
                p.SetRemoteRecover(r.ReadInt32());
                return;
            case Action.Death:
                ApplyDeath(p, r);
                return;
        }
        // The owner has already played its own unit's action, but a move: in real time a unit's
        // move is only sent (SetAIDestination, ToStateMoveForward), and its owner walks it as the
        // move comes back.
        if (CheckValid(p) && action != Action.Move)
        {
            // The bytes are left unread here; the reader is discarded with the entry.
            return;
        }
        switch (action)
        {
            case Action.Move:
                {
                    // The fields are read in UpdateMovement's order: position, speed, stop.
                    Vector3 pos = ReadVector(r);
                    float speed = r.ReadSingle();
                    bool stop = r.ReadBoolean();
                    // A stop halts the unit and idles it. Otherwise it walks toward the sent
                    // position at the sent speed, not its local speed.
                    if (stop)
                    {
                        p.StopMovement();
                        p.ToStateIdle();
                    }
                    else
                    {
                        p.SetAIDestination(pos, speed, -1, false, true);
                        p.ToStateMoveForward(false, true);
                    }
                    break;
                }
            case Action.Attack:
                // An unknown target is set as null.
                p.LockTarget = ReadUnit(r);
                p.ToStateAttack(false);
                break;
            case Action.Skill:
                {
                    // The fields are read in UpdateSkill's order: skill id, target, area. A skill
                    // the unit does not have ends the step with no state change.
                    SkillData skill = p.FindSkill(r.ReadInt32());
                    BattlePlayer target = ReadUnit(r);
                    Vector3 area = ReadVector(r);
                    if (skill == null)
                    {
                        break;
                    }
                    p.runtimeData.SetSkill(skill);
                    // A missing target keeps the current lock, but the net skill target is still
                    // set, to null.
                    if (target != null)
                    {
                        p.LockTarget = target;
                    }
                    p.SetNetSkillTarget(target);
                    p.SetSkillArea(area);
                    p.NetToStateSkill();
                    break;
                }
            case Action.TriggerSkill:
                {
                    // The fields are read in UpdateTriggerSkill's order: target, skill id, file
                    // name.
                    BattlePlayer target = ReadUnit(r);
                    SkillData skill = p.FindSkill(r.ReadInt32());
                    string fileName = r.ReadString();
                    p.TriggerTriggerSkill(target, skill, fileName, false);
                    break;
                }
        }
    }

    private static void ApplyDamage(BattlePlayer p, BinaryReader r)
    {
        BattlePlayer attacker = ReadUnit(r);
        int damage = r.ReadInt32();
        int skillId = r.ReadInt32();
        bool crit = r.ReadBoolean();
        // All fields are read before the liveness check. Damage to a dead unit is ignored.
        if (!p.IsLive())
        {
            return;
        }
        // Lethality is judged before RemoteDamage changes life. At 120 life, 120 or 150 damage is
        // lethal and 119 is not.
        bool lethal = damage >= p.runtimeData.LIFE;
        long attackerCard = attacker != null ? attacker.card.card_id : 0;
        long attackerUser = attacker != null ? attacker.runtimeData.user_id : 0;
        p.RemoteDamage(attackerCard, attackerUser, damage, skillId, crit);
        // Only a client that controls the unit reports its death; the Death entry goes out with
        // the next End.
        if (lethal && CheckValid(p))
        {
            Queue(p, Action.Death, w =>
            {
                WriteUnit(w, attacker);
                w.Write(damage);
                w.Write(skillId);
            });
        }
    }

    private static void ApplyDeath(BattlePlayer p, BinaryReader r)
    {
        BattlePlayer attacker = ReadUnit(r);
        int damage = r.ReadInt32();
        int skillId = r.ReadInt32();
        // A unit already dead or going home ignores a repeated Death.
        if (p.currentState is PlayerStateDeath || p.currentState is PlayerStateGoHome)
        {
            return;
        }
        // Life is zeroed before RemoteDeath runs, whatever damage the local copy had applied.
        p.runtimeData.SetLife(0);
        long attackerCard = attacker != null ? attacker.card.card_id : 0;
        long attackerUser = attacker != null ? attacker.runtimeData.user_id : 0;
        p.RemoteDeath(attackerCard, attackerUser, damage, skillId);
        bool team = BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength;
        // In 3v3, a top-level unit with a player card is sent home, and its attacker is credited
        // with that.
        if (team && p.runtimeData.owner == null && p.runtimeData.playerCard != null)
        {
            p.RemoteGoHome();
            if (attacker != null)
            {
                attacker.RemoteLetOneGoHome();
            }
        }
    }

    private static void Queue(BattlePlayer p, Action action, System.Action<BinaryWriter> write)
    {
        // Outside real-time battles every Update call ends here, so nothing is queued or sent.
        if (!BattleStatus.isRealtime)
        {
            return;
        }
        MemoryStream ms = new MemoryStream();
        // The writer closes the stream, but MemoryStream.ToArray still works after closing.
        using (BinaryWriter w = new BinaryWriter(ms))
        {
            w.Write((byte)action);
            write(w);
        }
        BattleUpdate.CardUpdate card = new BattleUpdate.CardUpdate();
        // Without a unit both ids stay 0.
        if (p != null)
        {
            card.user_id = p.runtimeData.user_id;
            card.card_id = p.card.card_id;
        }
        card.data = ms.ToArray();
        mPending.Add(card);
    }

    private static bool IsHost(long me)
    {
        if (BattleManager.share == null)
        {
            return false;
        }
        // The host is the lowest positive user id on our side. For ids 7, 3 and 0 it is 3, so only
        // user 3 drives the unowned units. With no positive id, every client counts as host.
        long host = 0;
        foreach (BattlePlayer p in BattleManager.share.playerlist)
        {
            if (p == null || p.runtimeData == null)
            {
                continue;
            }
            long id = p.runtimeData.user_id;
            if (id > 0 && (host == 0 || id < host))
            {
                host = id;
            }
        }
        return host == 0 || host == me;
    }

    private static BattlePlayer Find(long userId, long cardId)
    {
        // A card id of 0 is what WriteUnit writes for no unit.
        if (cardId == 0)
        {
            return null;
        }
        BattleManager bm = BattleManager.share;
        // Both ids must match. Own units are searched before enemies.
        BattlePlayer p = bm.playerlist.Find(x => x != null && x.card.card_id == cardId && x.runtimeData.user_id == userId);
        if (p == null)
        {
            p = bm.enemylist.Find(x => x != null && x.card.card_id == cardId && x.runtimeData.user_id == userId);
        }
        return p;
    }

    private static void WriteUnit(BinaryWriter w, BattlePlayer p)
    {
        // No unit is written as two zero longs, and ReadUnit turns them back into null.
        w.Write(p != null ? p.runtimeData.user_id : 0L);
        w.Write(p != null ? p.card.card_id : 0L);
    }

    private static BattlePlayer ReadUnit(BinaryReader r)
    {
        long user = r.ReadInt64();
        long card = r.ReadInt64();
        return Find(user, card);
    }

    private static void WriteVector(BinaryWriter w, Vector3 v)
    {
        // x, y and z are written as three floats, and ReadVector reads them back in the same
        // order.
        w.Write(v.x);
        w.Write(v.y);
        w.Write(v.z);
    }

    private static Vector3 ReadVector(BinaryReader r)
    {
        return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
    }
}
