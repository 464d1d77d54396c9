/*
 * Handles the server step after a won PvE-style battle and picks the next result screen. OnEnter
 * snapshots level and experience of the cards in positions 1 to 5. The coroutine adds guide-gated
 * extra rewards for stages 1103 and 1201, then sends a bounty task clear, sends a stage clear, or
 * sends nothing for friend battles. The callbacks fill the public reward and activity lists
 * reachable through share. Victory compares current card levels with the snapshot to play level-up
 * effects before switching to the PvE show child, while bounty task clears go to the mission
 * reward screen instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;
// ReSharper disable InconsistentNaming

public class VictoryInitPvE : SceneState
{
	protected static VictoryInitPvE mShare = null;
    /// <summary>
    /// Card id to level and experience before the battle. It is rebuilt on each entry and used by
    /// Victory to spot level-ups.
    /// </summary>
    private Dictionary<int, CardLevel> mapCardLevel = null;

    /// <summary>
    /// Ids from the reply's double_reward after filtering in PVERequestCallback; cleared on every
    /// reply.
    /// </summary>
    public List<int> doublehuodongitemlist = new List<int>();
    /// <summary>
    /// Ids copied from the reply's act list; cleared on every reply.
    /// </summary>
    public List<int> specialhuoodngitemlist = new List<int>();
    public List<RandRewardDetail> pverewardlist = new List<RandRewardDetail>();

    /// <summary>
    /// Static, so it outlives this instance. InitMissionReward clears and refills it from each
    /// stage clear reply.
    /// </summary>
    public static List<RandRewardDetail> RewardMissionDetailList = new List<RandRewardDetail>();
    public Dictionary<int, CardLevel> MapCardLevel{get{ return mapCardLevel;}}

    public VictoryInitPvE() { }

    public override void OnEnter()
    {
        mShare = this;

        mapCardLevel = new Dictionary<int, CardLevel>();
        // Positions run from 1 to 5 inclusive; empty positions and servants are skipped.
        for (int i = 1; i <= 5; ++i)
        {
            var userCardPosition = GameRuntimeData.FindWithPosition(i, BattleStatus.TestType);
            if (null == userCardPosition) { continue; }
            if (GameRuntimeData.IsServant(i)) { continue; }

            int userCard_id = userCardPosition.id;
            UserCardData userCard1 = GameRuntimeData.FindUserCard(userCard_id);
	        // CardLevel is a struct here, since its fields are set on an unassigned local.
	        CardLevel cl;
	        cl.Level = userCard1.level;
	        cl.Exp = userCard1.exp;
	        // Add throws on a repeated card id, so each card is expected at one position only.
	        MapCardLevel.Add(userCard_id, cl);
        }

        GenericHelper.CreateUIEffects("uistatus_win", 3f);
        StartCoroutine(ShowVictoryEffect());
    }

	private IEnumerator ShowVictoryEffect()
	{
        yield return new WaitForSeconds(0.5f);

        // Stage 1103 rule: while that guide group is unfinished, the extra rewards are merged in
        // when the rune total is below 12. For example 5 plus 4 runes makes 9, so the extras are
        // added; a total of 12 gets none. The extra list is cleared on this stage either way.
        if (GameRuntimeData.currentStage == 1103)
        {
            if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_4thChuangguan_ClickStage3))
            {
                int mateiralcount = 0;
                for (int i = 0; i < BattleManager.share.getRewardDetails.Count; i++)
                {
                    if (BattleManager.share.getRewardDetails[i].type == (int)RewardType.Rune)
                    {
                        mateiralcount += BattleManager.share.getRewardDetails[i].object_num;
                    }
                }

                if (mateiralcount < 12)
                {
                    for (int i = 0; i < BattleStatus.extRewardList.Count; i++)
                    {
                        RewardUtils.AddReward(BattleManager.share.getRewardDetails, BattleStatus.extRewardList[i]);
                    }
                }
            }
            BattleStatus.extRewardList.Clear();
        }

        if (GameRuntimeData.currentStage == 1201)
        {
            // Stage 1201 rule: if no card part is among the rewards, the extras are appended as
            // separate entries rather than merged through AddReward.
            if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_composehero_stone))
            {
                bool hasGem = false;
                for (int i = 0; i < BattleManager.share.getRewardDetails.Count; i++)
                {
                    if (BattleManager.share.getRewardDetails[i].type == (int)RewardType.CardPart)
                    {
                        hasGem = true;
                        break;
                    }
                }

                if (!hasGem)
                {
                    for (int i = 0; i < BattleStatus.extRewardList.Count; i++)
                    {
                        BattleManager.share.getRewardDetails.Add(BattleStatus.extRewardList[i]);
                    }
                }
            }
            BattleStatus.extRewardList.Clear();
        }

        // Bounty task clears send a count of 1 for the current mission reward id. The reply body
        // is not read: the activity lists are cleared and the mission reward screen follows after
        // 0.5 seconds.
        if (BattleStatus.battleType == BattleType.RewardMission)
        {
            StoryCleanRequest request = new StoryCleanRequest();
            request.count = 1;
            request.story_id = GameRuntimeData.currentMissionRewardId;
            WWWRequest wr = WWWRequestHelper.SendRequest2<StoryCleanRequest, StoryCleanResponse>(
            WWWURL.crossBountyTask,
            request,
            (response) =>
            {
                StopAllCoroutines();
                doublehuodongitemlist.Clear();
                specialhuoodngitemlist.Clear();
                StartCoroutine(ToMissionReward());
            },
            false,
            true,
            100f
            );

            yield return new WaitForSeconds(1f);

            if (wr != null && wr.state == WWWRequest.State.Started)
            {
                TStateNetworkWaiting.Create(wr);
            }

        }
        else if (BattleStatus.battleType == BattleType.Friend)
        {
            StartCoroutine(Victory());
        }
        else
        {
            // Whole seconds of play, truncated. The rest of the request is built the same way as
            // in VictoryInitDreamBoss.
            int totalSeconds = (int)(BattleManager.share.getPlayTime).TotalSeconds;

            CrossStoryRequest request = new CrossStoryRequest();
            BattleManager.share.getReward = RewardUtils.Convert(BattleManager.share.getRewardDetails);
            request.reward = BattleManager.share.getReward;
            request.time = totalSeconds;
            request.score = BattleManager.share.starConditionHelper.GetStarNum();
            BattleManager.share.starConditionHelper.GetStars(request.star_condition);

            request.story_id = GameRuntimeData.currentStage;
            request.answer.Clear();
            request.answer.Add(DialogManager.answer);

            WWWRequest wr = WWWRequestHelper.SendRequest2<CrossStoryRequest, CrossStoryResponse>(WWWURL.cross, request, PVERequestCallback, false, true, 100f);

            // The waiting indicator appears only if the reply is still pending after a second; the
            // callbacks stop this coroutine to prevent a late one.
            yield return new WaitForSeconds(1f);

            if (wr != null && wr.state == WWWRequest.State.Started)
            {
                TStateNetworkWaiting.Create(wr);
            }
        }

	}

    /// <summary>
    /// Clears the static list first, so a null reply leaves it empty.
    /// </summary>
    private void InitMissionReward(CrossStoryResponse response)
    {
        RewardMissionDetailList.Clear();
        if (response == null) return;
        RewardMissionDetailList = RewardUtils.Convert(response.bountyTaskReward);
    }

    private void PVERequestCallback(CrossStoryResponse response)
    {
        // Stops the pending wait before anything else so no waiting indicator appears late.
        StopAllCoroutines();

        InitMissionReward(response);
        doublehuodongitemlist.Clear();
        specialhuoodngitemlist.Clear();

        // Dream boss battles quit straight to the default scene once the mission rewards are
        // stored, without reading the reply's rewards.
        if (BattleStatus.battleType == BattleType.DreamBoss)
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
            return;
        }
        // A null reply still reaches Victory, with empty activity lists and pverewardlist left as
        // it was.
        if (response == null)
        {
            StartCoroutine(Victory());
            return;
        }
        if (response.reward != null && response.reward.Count > 0)
        {
            pverewardlist = RewardUtils.Convert(response.reward[0]);
        }
        if (response.double_reward != null && response.double_reward.Count > 0)
        {
            // Id 10 is kept only when the current stage's battle_type is 4; other ids are always
            // kept. For example, ids 3 and 10 on a stage with battle_type 2 leave just 3.
            foreach (int id in response.double_reward)
            {
                Card2pb.StoryStage stage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
                if (id == 10 && stage.battle_type != 4) continue;
                doublehuodongitemlist.Add(id);
            }

        }
        if (response.act != null && response.act.Count > 0)
        {
            foreach (int id in response.act)
            {
                specialhuoodngitemlist.Add(id);
            }
        }
        StartCoroutine(Victory());
    }


	/// <summary>
	/// Compares each non-servant card's current level with the snapshot from OnEnter, skipping
	/// cards missing from user data or from the snapshot. For example, a snapshot level of 10
	/// against a current level of 11 plays the level-up effect on that card's battle player.
	/// </summary>
	IEnumerator Victory()
	{
		bool levelUp = false;

        List<Card2pb.PlayerProperty> playerdataList = BattleManager.share.battleConfig.myProperty;
        List<BattlePlayer> playerlist = BattleManager.share.playerlist;
	    for (int i = 0; i < playerdataList.Count; ++i)
	    {
            if (GameRuntimeData.IsServant(playerdataList[i].position)) { continue; }
            int userCard_id = playerdataList[i].userCard_id;

	        int id = userCard_id;
	        UserCardData userCard = GameRuntimeData.FindUserCard(id);
	        if (null == userCard) { continue; }

	        if (!MapCardLevel.ContainsKey(id)) { continue; }
	        CardLevel mapCardLevel = MapCardLevel[id];
	        int Level = mapCardLevel.Level;

	        if (Level < userCard.level)
	        {
	            // The effect is placed at the player's local position and rotation. With no
	            // matching player there is no effect, but the card still counts as a level-up.
	            BattlePlayer canplayer = playerlist.Find(p => p.card.userCard_id == userCard_id);
	            if (canplayer)
	            {
	                FXFactory.CreateSimpleFX
	                    (
	                        canplayer.get_transform.localPosition,
	                        canplayer.get_transform.eulerAngles,
	                        "status/fx_level_up"
	                    );
	            }

	            levelUp = true;
	        }
	    }

		// Pauses 1.5 seconds only when some card levelled up, so the effect can be seen before the
		// result screen.
		if(levelUp)
		{
			yield return new WaitForSeconds(1.5f);
		}

		StateBattleVictory.share.ToVictoryShowPvE();
	}

    private IEnumerator ToMissionReward()
    {
        yield return new WaitForSeconds(0.5f);
        StateBattleVictory.share.ToVictoryShowMissionReward();

    }

    /// <summary>
    /// True when any entry is a card reward with a positive count; a null or empty list gives
    /// false.
    /// </summary>
    private bool IsShowCard(List<RandRewardDetail> list)
    {
        if (list == null) return false;
        foreach (var item in list)
        {
            if (item.type == (int)RewardType.Card && item.object_num > 0) return true;
        }
        return false;

    }
	public override void OnUpdate()
	{
	}

	public override void OnLeave()
	{
		base.OnLeave();
	}

    public static VictoryInitPvE share { get { return mShare; } } 
}
