/*
 * Holds the static roster for a three-versus-three battle and routes card data between it and the
 * battle system. Init registers each member as unsynced. Sync data then comes from the network
 * (OnNetworkEvent) or direct calls, and goes through UpdateData, which marks the sender synced,
 * keeps the right properties and hands them to BattleStatus as own-side or enemy data. Sync,
 * SyncEnemy and MakeFriendData/SyncFriend build outgoing PVPSyncData messages on "Team_SyncData"
 * from a battle response. Every member is found by UserID through the slots Leader (1), Member1
 * (2) and Member2 (3).
 */
using UnityEngine;
using UnityNet;
using System.Collections.Generic;
using GameProto;
using Card2pb;

public class TeamSyncDataHandler : NetworkHandler
{
    public static Team myTeam;
    public static Team enemyTeam;
    private static bool enemyIsRobot = false;
    /// <summary>
    /// Grows with every enemy property whose card is found, and is emptied only by Clear.
    /// </summary>
    public static List<Card> ennemyCardList = new List<Card>();

    /// <summary>
    /// Created only in Init, so Init must run before IsSync, ShowInfo or any sync marking.
    /// </summary>
    private static Dictionary<Member, bool> syncMap;

    public static bool EnemyIsRobot()
    {
        return enemyIsRobot;
    }

    public static bool IsSync()
    {
        // True only when every registered member has been marked; an empty map also gives true.
        foreach (var isSync in syncMap.Values)
        {
            if (!isSync)
            {
                return false;
            }
        }
        return true;
    }

    public static void ShowInfo()
    {   
        Debug.Log("[My Team]");
        ShowMemberInfo("Leader", myTeam.Leader);
        ShowMemberInfo("Member1", myTeam.Member1);
        ShowMemberInfo("Member2", myTeam.Member2);

        Debug.Log("[Enemy Team]");
        ShowMemberInfo("Leader", enemyTeam.Leader);
        ShowMemberInfo("Member1", enemyTeam.Member1);
        ShowMemberInfo("Member2", enemyTeam.Member2);
    }

    static void ShowMemberInfo(string title, Member member)
    {
        if (member == null)
        {
            return;
        }
        // The indexer needs the member to have been registered by Init.
        string isSync = syncMap[member] ? "sync" : "not";
        Debug.Log(title + ": " + member.UserName + " - " + isSync);
        Debug.Log(string.Format("uid: {0} card_id: {1}", member.UserID, member.CardID));
    }

    public static void Init(Team myTeam, Team enemyTeam)
    {
        BattleStatus.battleInfo = null;
        TeamSyncDataHandler.myTeam = myTeam;
        TeamSyncDataHandler.enemyTeam = enemyTeam;
        // A null enemy team means the opponent is a robot.
        enemyIsRobot = (enemyTeam == null);

        syncMap = new Dictionary<Member, bool>();

        // init syncMap
        AddToMap(myTeam.Leader);
        AddToMap(myTeam.Member1);
        AddToMap(myTeam.Member2);

        if (enemyIsRobot)
        {
            // The robot side gets a placeholder leader with UserID -1; UpdateData later overwrites
            // it with the first enemy sender's id and name.
            enemyTeam = new Team();
            TeamSyncDataHandler.enemyTeam = enemyTeam;
            enemyTeam.Leader = new Member();
            enemyTeam.Leader.UserID = -1;
            // robot has only leader
            AddToMap(enemyTeam.Leader);
        }
        else
        {
            AddToMap(enemyTeam.Leader);
            AddToMap(enemyTeam.Member1);
            AddToMap(enemyTeam.Member2);
        }
    }

    static void AddToMap(Member member)
    {
        if (member == null)
        {
            return;
        }
        syncMap[member] = false;
    }

    // MarkAsSync by userID
    static void MarkAsSync(long userID)
    {
        MarkAsSync(myTeam.Leader, userID);
        MarkAsSync(myTeam.Member1, userID);
        MarkAsSync(myTeam.Member2, userID);
        MarkAsSync(enemyTeam.Leader, userID);
        MarkAsSync(enemyTeam.Member1, userID);
        MarkAsSync(enemyTeam.Member2, userID);
    }

    static void MarkAsSync(Member member, long userID)
    {
        if (member == null)
        {
            return;
        }
        if (member.UserID != userID)
        {
            return;
        }
        syncMap[member] = true;
    }

    public static bool InMyTeam(long userID)
    {
        // Position 0 means not found, so any leader or member slot counts as my team.
        int pos = getTeamPosition(userID, myTeam);
        return pos > 0;
    }

    public static long MyTeamLeaderID()
    {
        if (myTeam == null || myTeam.Leader == null)
        {
            return 0;
        }
        return myTeam.Leader.UserID;
    }

    public static long EnemyTeamLeaderID()
    {
        if (enemyTeam == null || enemyTeam.Leader == null)
        {
            return 0;
        }
        return enemyTeam.Leader.UserID;
    }

    public static bool IsCaptain(long userID)
    {
        int pos = getTeamPosition(userID, myTeam);
        // Position 1 is the leader slot of my team.
        return pos == 1;
    }

    public static bool IsFriend(long userID)
    {
        Member member = getMember(userID, myTeam);
        if (member == null)
        {
            return false;
        }
        return member.IsFriend;
    }

    public static Member getMember(long userID)
    {
        Member member = getMember(userID, myTeam);
        if (member != null)
        {
            return member;
        }
        member = getMember(userID, enemyTeam);
        return member;
    }
        
    /// <summary>
    /// Returns 1 for the leader, 2 for Member1 and 3 for Member2, checked in that order, or 0 when
    /// absent or when team is null.
    /// </summary>
    static int getTeamPosition(long userID, Team team)
    {
        if (team == null)
        {
            return 0;
        }
        if (team.Leader != null && team.Leader.UserID == userID)
        {
            return 1;
        }
        if (team.Member1 != null && team.Member1.UserID == userID)
        {
            return 2;
        }
        if (team.Member2 != null && team.Member2.UserID == userID)
        {
            return 3;
        }
        return 0;
    }

    static Member getMember(long userID, Team team)
    {
        if (team == null)
        {
            return null;
        }
        if (team.Leader != null && team.Leader.UserID == userID)
        {
            return team.Leader;
        }
        if (team.Member1 != null && team.Member1.UserID == userID)
        {
            return team.Member1;
        }
        if (team.Member2 != null && team.Member2.UserID == userID)
        {
            return team.Member2;
        }
        return null;
    }

    public void OnNetworkEvent(NetPacket packet)
    {
        var data = ClientManager.ParseStream<PVPSyncData>(packet);
        if (data == null)
        {
            return;
        }

        List<PlayerProperty> playerProperties = new List<PlayerProperty>();
        // Each buffer holds one serialized PlayerProperty; the reward enemy buffers are handled
        // the same way just below.
        foreach (byte[] propertyBuffer in data.pvpPlayerPropertyData)
        {
            var playerProperty = JPParser.ProtoRuntimeDeserialize<PlayerProperty>(propertyBuffer);
            playerProperties.Add(playerProperty);
        }

        List<EnemyProperty> randomBuffProperties = new List<EnemyProperty>();
        if (null!=data.pvpRewardEnemyData)
        foreach (byte[] randomBuffBuffer in data.pvpRewardEnemyData)
        {
            var enemyProperty = JPParser.ProtoRuntimeDeserialize<EnemyProperty>(randomBuffBuffer);
            randomBuffProperties.Add(enemyProperty);
        }

        // The reward enemy list goes into the summon parameter, and the random buff list is passed
        // as null.
        TeamSyncDataHandler.UpdateData(data.user_id, data.nick_name, playerProperties, randomBuffProperties, null);
    }

    public static void Clear()
    {
        ennemyCardList.Clear();
    }

    public static void UpdateData(long userID, 
                                  string userName, 
                                  List<PlayerProperty> playerProperties, 
                                  List<EnemyProperty> summonProperties,
                                  List<EnemyProperty> randomBuffEnemyProperties)
    {
        bool isMyData = (userID == GameRuntimeData.userinfo.id);
        // Any id not in my team counts as enemy, including ids in neither team.
        bool belongToMyTeam = InMyTeam(userID);
        bool belongToEnemy = !belongToMyTeam;
        bool filterData = false;

        if (enemyIsRobot)
        {
            if (belongToEnemy)
            {
                // enemy is robot, accept the first data
                filterData = true;
                // This renames the placeholder before MarkAsSync and GetTeamPos run, so the sender
                // is found as enemy leader (position 1).
                enemyTeam.Leader.UserID = userID;
                enemyTeam.Leader.UserName = userName;
            }
        }

        MarkAsSync(userID);
        int pos = GetTeamPos(userID);
        int site = GetSite(pos);

        List<PlayerProperty> newPlayerProperties = new List<PlayerProperty>();
        if (null!=playerProperties)
        foreach (PlayerProperty property in playerProperties)
        {
            // For robot data every property is kept as sent. Otherwise only position 1 is kept and
            // moved to the sender's slot. For example, a Member1 sender gets position 2 and site
            // 4.
            if (filterData)
            {
                // accept
            }
            else if (property.position == 1)
            {
                property.position = pos;
                property.site = site;
            }
            else
            {
                continue;
            }

            if (belongToEnemy)
            {
                Card card = GameInfoDatabase.FindCard(property.card_id);
                if (null != card)
                {
                    ennemyCardList.Add(card);
                }
            }
            newPlayerProperties.Add(property);
        }

        // Only the local player's own data carries random buff enemies; teammates' data goes to
        // the same side without them.
        if (isMyData)
        {
            BattleStatus.SyncMyData(newPlayerProperties, summonProperties, randomBuffEnemyProperties);
        }
        else if (belongToMyTeam)
        {
            BattleStatus.SyncMyData(newPlayerProperties, summonProperties, null);
        }
        else
        {
            BattleStatus.SyncEnemyData(newPlayerProperties, summonProperties);
        }
    }

    public static int GetTeamPos(long userID)
    {
        int pos = getTeamPosition(userID, myTeam);
        // My team is searched first, so an id in both teams resolves to its position in my team.
        if (0 == pos)
        {
            pos = getTeamPosition(userID, enemyTeam);
        }
        return pos;
    }

    public static int GetSite(int pos)
    {
        if (pos == 1)
        {
            return 2;
        }
        else if (pos == 2)
        {
            return 4;
        }
        else if (pos == 3)
        {
            return 6;
        }
        // Any position other than 1 to 3, such as 0 for an unknown user, is logged and mapped to
        // site 8.
        Debug.LogError("Invalid pos: " + pos);
        return 8;
    }

    public static void Sync(BattleCardsPropertyResponse response)
    {
        var request = new PVPSyncData();
        request.user_id = GameRuntimeData.userinfo.id;
        request.user_area = GameRuntimeData.AreaId;
        request.user_score = GameRuntimeData.userinfo.threevsthree;
        request.user_level = GameRuntimeData.userinfo.level;
        request.nick_name = GameRuntimeData.userinfo.nickname;
        request.session = GameRuntimeData.Session;

        List<PlayerProperty> properties = new List<PlayerProperty>();
        // Only position 1 properties are sent and turned into cards.
        if (null!=response.myProperty)
        foreach (PlayerProperty property in response.myProperty)
        {
            if (property.position == 1)
            {
                properties.Add(property);

                byte[] buffer = JPParser.ProtoRuntimeSerialize<PlayerProperty>(property);
                request.pvpPlayerPropertyData.Add(buffer);
            }
        }

        //send fito SociatyEnemyProperty despire of the place of the card
        if (response.storyProperty!=null && null!=response.storyProperty.rewardEnemyProperty)
            foreach (EnemyProperty prop in response.storyProperty.rewardEnemyProperty)
            {
                {
                    byte[] buffer = JPParser.ProtoRuntimeSerialize<EnemyProperty>(prop);
                    request.pvpRewardEnemyData.Add(buffer);
                }
            }

        // myServant is filled with this response's servant cards while main cards are converted,
        // and emptied again afterwards, so it is left empty.
        BattleManager.share.myServant.Clear ();
        if (null!=response.myProperty)
        foreach (PlayerProperty property in response.myProperty) {
            if (GameRuntimeData.IsServant(property.position)) {
                BattleCardData battleCardData =new BattleCardData();
                battleCardData.CopyFrom(property, false, false);
                BattleManager.share.myServant[property.position] = battleCardData;
            }
        }

        foreach (PlayerProperty property in properties)
        {
            if (GameRuntimeData.IsServant(property.position))
            {
                continue;
            }

            BattleCardData battleCardData = new BattleCardData();
            battleCardData.CopyFrom(property, false, false);

            CardData carddata = new CardData();
            carddata.id = property.card_id;
            carddata.level = property.level;
            carddata.life = battleCardData.get_life_max();
            carddata.main = true;
            // The first skill triggered on dying becomes the card's revive skill; without one, id
            // and cooldown are both -1.
            SkillData reliveData = battleCardData.skillList.Find(x => x.trigger_type_1 == AiTriggerType.dying);
            if (reliveData != null)
            {
                carddata.relive_skill_id = reliveData.id;
                carddata.relive_skill_cd = reliveData.cd_time;
            }
            else
            {
                carddata.relive_skill_id = -1;
                carddata.relive_skill_cd = -1;
            }
            request.cards.Add(carddata);
        }
        BattleManager.share.myServant.Clear();

        ClientManager.Get.SendStream("Team_SyncData", request);
    }

    public static void SyncEnemy(BattleCardsPropertyResponse response)
    {
        var request = new PVPSyncData();
        request.user_id = response.enemy_id;
        request.user_area = response.enemy_area;
        request.user_score = response.enemy_score;
        // The enemy message carries level 0 and an empty session.
        request.user_level = 0;
        request.nick_name = response.enemy_name;
        request.session = string.Empty;

        // At most three properties with positions 1 to 3 are serialized; the loop stops once three
        // are added.
        foreach (PlayerProperty property in response.playerProperty)
        {
            if (property.position == 1 || property.position == 2 || property.position == 3)
            {
                byte[] buffer = JPParser.ProtoRuntimeSerialize<PlayerProperty>(property);
                request.pvpPlayerPropertyData.Add(buffer);

                if (request.pvpPlayerPropertyData.Count >= 3)
                    break;
            }
        }

        //send fito SociatyEnemyProperty despire of the place of the card
        if (response.storyProperty!=null && null!=response.storyProperty.rewardEnemyProperty)
            foreach (EnemyProperty prop in response.storyProperty.rewardEnemyProperty)
            {
                {
                    byte[] buffer = JPParser.ProtoRuntimeSerialize<EnemyProperty>(prop);
                    request.pvpRewardEnemyData.Add(buffer);
                }
            }


        BattleManager.share.myServant.Clear ();
        foreach (PlayerProperty property in response.playerProperty) {
            if (GameRuntimeData.IsServant(property.position)) {
                BattleCardData battleCardData =new BattleCardData();
                battleCardData.CopyFrom(property, false, false);
                BattleManager.share.myServant[property.position] = battleCardData;
            }
        }

        foreach (PlayerProperty property in response.playerProperty)
        {
            if (GameRuntimeData.IsServant(property.position))
            {
                continue;
            }
            else if (property.position > 3)
            {
                continue;
            }

            BattleCardData battleCardData = new BattleCardData();
            battleCardData.CopyFrom(property, false, false);

            CardData carddata = new CardData();
            carddata.id = property.card_id;
            carddata.level = property.level;
            carddata.life = battleCardData.get_life_max();
            carddata.main = true;

            SkillData reliveData = battleCardData.skillList.Find(x => x.trigger_type_1 == AiTriggerType.dying);
            if (reliveData != null)
            {
                carddata.relive_skill_id = reliveData.id;
                carddata.relive_skill_cd = reliveData.cd_time;
            }
            else
            {
                carddata.relive_skill_id = -1;
                carddata.relive_skill_cd = -1;
            }
            request.cards.Add(carddata);
        }
        BattleManager.share.myServant.Clear();

        ClientManager.Get.SendStream("Team_SyncData", request);
    }


    /// <summary>
    /// Uses the friend's identity with the response's enemy score and properties. It returns the
    /// message instead of sending it; SyncFriend sends it later.
    /// </summary>
    public static PVPSyncData MakeFriendData(Member friend, BattleCardsPropertyResponse response)
    {
        var request = new PVPSyncData();
        request.user_id = friend.UserID;
        request.user_area = friend.AreaID;
        request.user_score = response.enemy_score;
        request.user_level = friend.UserLevel;
        request.nick_name = friend.UserName;
        request.session = string.Empty;

        List<PlayerProperty> properties = new List<PlayerProperty>();
        foreach (PlayerProperty property in response.playerProperty)
        {
            if (property.position == 1)
            {
                // only send my data
                properties.Add(property);
                byte[] buffer = JPParser.ProtoRuntimeSerialize<PlayerProperty>(property);
                request.pvpPlayerPropertyData.Add(buffer);
            }
        }

        //send fito SociatyEnemyProperty despire of the place of the card
        if (response.storyProperty!=null && null!=response.storyProperty.rewardEnemyProperty)
            foreach (EnemyProperty prop in response.storyProperty.rewardEnemyProperty)
            {
                {
                    byte[] buffer = JPParser.ProtoRuntimeSerialize<EnemyProperty>(prop);
                    request.pvpRewardEnemyData.Add(buffer);
                }
            }


        BattleManager.share.myServant.Clear ();
        foreach (PlayerProperty property in response.playerProperty) {
            if (GameRuntimeData.IsServant(property.position)) {
                BattleCardData battleCardData =new BattleCardData();
                battleCardData.CopyFrom(property, false, false);
                BattleManager.share.myServant[property.position] = battleCardData;
            }
        }

        foreach (PlayerProperty property in properties)
        {
            if (GameRuntimeData.IsServant(property.position))
            {
                continue;
            }

            BattleCardData battleCardData = new BattleCardData();
            battleCardData.CopyFrom(property, false, false);

            CardData carddata = new CardData();
            carddata.id = property.card_id;
            carddata.level = property.level;
            carddata.life = battleCardData.get_life_max();
            carddata.main = true;

            SkillData reliveData = battleCardData.skillList.Find(x => x.trigger_type_1 == AiTriggerType.dying);
            if (reliveData != null)
            {
                carddata.relive_skill_id = reliveData.id;
                carddata.relive_skill_cd = reliveData.cd_time;
            }
            else
            {
                carddata.relive_skill_id = -1;
                carddata.relive_skill_cd = -1;
            }
            request.cards.Add(carddata);
        }
        BattleManager.share.myServant.Clear();

        return request;
    }

    public static void SyncFriend(PVPSyncData syncData)
    {
        // Sends an already built message unchanged, usually one made by MakeFriendData.
        ClientManager.Get.SendStream("Team_SyncData", syncData);
    }
}
