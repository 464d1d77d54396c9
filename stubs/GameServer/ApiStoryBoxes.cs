// Stand-in for the game server's boxes of the story map. A chapter's star boxes
// (Story/receiveChapterReward: GetOperRewardRequest id the chapter, reward_key the box 1-3) open once
// the chapter's stars reach the box's starnum; box n of chapter c holds the reward pack c*10+n; the
// boxes opened are kept in userStoryChapterReward. The magic box (Story/getBox, askHelpBox,
// receiveBoxReward): a box
// (base.json magicBox) is found on the first clear of a stage with a boss by a player who holds
// none and has a friend to ask; it waits in UserInfo.boxinfo (time found, friends who helped). The
// friends asked open it at once, up to the box's helper_num; a box opened by enough friends gives
// its own_reward_id; one left past its duration is gone. An empty BoxInfo (box_id 0) is no box.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	static void RegisterStoryBoxes()
	{
		On("Story/receiveChapterReward", c =>
		{
			Player p = c.P;
			GetOperRewardRequest q = c.Req<GetOperRewardRequest>();
			StoryChapter ch = Tables.Story.storyChapter.Find(x => x.id == q.id);
			if (ch == null || q.reward_key < 1 || q.reward_key > 3)
				throw new Refuse("no such box");
			int need = q.reward_key == 1 ? ch.starnum1 : q.reward_key == 2 ? ch.starnum2 : ch.starnum3;
			if (ChapterStars(p, ch.id) < need)
				throw new Refuse("not enough stars");
			UserStoryChapterReward opened;
			if (!p.D.userStoryChapterReward.TryGetValue(ch.id, out opened))
				p.D.userStoryChapterReward[ch.id] = opened = new UserStoryChapterReward();
			if (opened.box.Contains(q.reward_key))
				throw new Refuse("already opened");
			opened.box.Add(q.reward_key);
			List<RandRewardDetail> got = Player.RewardDetails(ch.id * 10 + q.reward_key);
			p.Give(got);
			return new GetOperRewardResponse { status = true, reward = RewardUtils.Convert(got) };
		});
		// the box as it stands now (the client reads it from the attached user info)
		On("Story/getBox", c =>
		{
			HeldBox(c.P);
			return new PublicResponse { status = true };
		});
		On("Story/askHelpBox", c =>
		{
			Player p = c.P;
			MagicBox mb = HeldBox(p);
			if (mb == null)
				throw new Refuse("no box");
			BoxInfo b = p.U.boxinfo;
			b.is_help = 1;
			b.player_count = Math.Min(mb.helper_num, Math.Max(b.player_count, p.Friends.Count));
			return new PublicResponse { status = true };
		});
		On("Story/receiveBoxReward", c =>
		{
			Player p = c.P;
			MagicBox mb = HeldBox(p);
			if (mb == null || p.U.boxinfo.player_count < mb.helper_num)
				throw new Refuse("box not open");
			p.U.boxinfo = new BoxInfo();
			List<RandRewardDetail> got = Player.RewardDetails(mb.own_reward_id);
			p.Give(got);
			return new receiveBoxRewardResponse { reward = RewardUtils.Convert(got) };
		});
	}

	/// <summary>
	/// After a won stage: a stage with a boss cleared for the first time finds a box.
	/// </summary>
	public static void FindBox(Player p, StoryStage stage, bool first)
	{
		if (!first || stage.boss_reward_id <= 0 || p.Friends.Count == 0 || HeldBox(p) != null
			|| Tables.Base.magicBox.Count == 0)
			return;
		MagicBox mb = Tables.Base.magicBox[0];
		p.U.boxinfo = new BoxInfo
		{
			box_id = mb.id, icon = "magic_box", time = (int)World.Now,
			desc2 = "You found a magic box! Ask your friends to help open it."
		};
	}

	// the chapter's stars as its map counts them: normal, guard, boss and hero stages of difficulty
	// 0 or 1, up to 3 each
	static int ChapterStars(Player p, int chapterId)
	{
		int stars = 0;
		foreach (StoryStage s in Tables.Story.storyStage)
		{
			UserStory done;
			if (s.chapter_id == chapterId && s.difficulty <= 1 && s.battle_type >= (int)global::StageType.normal_
				&& s.battle_type <= (int)global::StageType.hero_ && p.D.userStory.TryGetValue(s.id, out done))
				stars += Math.Min(done.score, 3);
		}
		return stars;
	}

	// the player's box while it lasts (null when none)
	static MagicBox HeldBox(Player p)
	{
		BoxInfo b = p.U.boxinfo;
		if (b == null || b.box_id <= 0)
			return null;
		MagicBox mb = Tables.Base.magicBox.Find(m => m.id == b.box_id);
		if (mb == null || World.Now - b.time >= mb.duration)
		{
			p.U.boxinfo = new BoxInfo();
			return null;
		}
		return mb;
	}
}
