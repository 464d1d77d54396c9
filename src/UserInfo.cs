/*
 * Extends the server UserInfo so that cooldowns and other time values count down locally between
 * server updates. Setters load local timers, and getters read the timers back instead of the
 * frozen server fields. Skill points are worked out from the skill cooldown, the VIP cap and the
 * per-point cooldown. PvP rank ids come from the stage table, and the law or chaos side comes from
 * the sign of spirit_type.
 */
using Card2pb;

public class UserInfo : Card2pb.UserInfo
{
	public readonly DeltaTimer current_time_colling_delta_timer = new DeltaTimer();

	private readonly CountdownTimer action_point_colling_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer draw_free1_colling_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer draw_free2_colling_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer draw_free4_colling_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer draw_free5_colling_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer skill_point_colling_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer arena_challenge_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer game_reset_countdown_timer = new CountdownTimer();

	private readonly CountdownTimer starfortune_left_time_countdown_timer = new CountdownTimer();

	private int _action_point;

	/// <summary>
	/// Setting the server time also loads the same value into the delta timer that now_server_time
	/// reads.
	/// </summary>
	public new int current_time
	{
		get
		{
			return base.current_time;
		}
		set
		{
			base.current_time = value;
			this.current_time_colling_delta_timer.Seconds = value;
		}
	}

	/// <summary>
	/// Adds the delta timer's Seconds to the stored server time; it reads the global
	/// GameRuntimeData.userinfo, not this instance.
	/// </summary>
	public int now_server_time
	{
		get
		{
			return GameRuntimeData.userinfo.current_time + GameRuntimeData.userinfo.current_time_colling_delta_timer.Seconds;
		}
	}

	public new int skill_point_colling
	{
		get
		{
			return this.skill_point_colling_countdown_timer.Seconds;
		}
		set
		{
			this.skill_point_colling_countdown_timer.Seconds = value;
		}
	}

	public new int daojishi
	{
		get
		{
			return this.game_reset_countdown_timer.Seconds;
		}
		set
		{
			this.game_reset_countdown_timer.Seconds = value;
		}
	}

	/// <summary>
	/// Points still recharging are the remaining cooldown divided by the per-point cooldown,
	/// rounded up: 250 seconds with a cooldown of 100 gives (250 + 99) / 100 = 3, so a VIP cap of
	/// 10 shows 7. The setter writes the base field, which this getter does not read.
	/// </summary>
	public new int skill_point
	{
		get
		{
			int seconds = this.skill_point_colling_countdown_timer.Seconds;
			int vip = GameRuntimeData.userinfo.vip;
			int max_skill_point = GameInfoDatabase.VIPInfo[vip].max_skill_point;
			int skillPointCd = GameInfoDatabase.gameinfoConfig.baseConfig.skillPointCd;
			int num = (seconds + skillPointCd - 1) / skillPointCd;
			return max_skill_point - num;
		}
		set
		{
			base.skill_point = value;
		}
	}

	public new int action_point_colling
	{
		get
		{
			return this.action_point_colling_countdown_timer.Seconds;
		}
		set
		{
			this.action_point_colling_countdown_timer.Seconds = value;
		}
	}

	public new int arena_colling
	{
		get
		{
			// A server value of 0 means no cooldown, so the local timer is cleared and 0 is
			// returned.
			if (base.arena_colling == 0)
			{
				this.arena_challenge_countdown_timer.Seconds = 0;
				return base.arena_colling;
			}
			return this.arena_challenge_countdown_timer.Seconds;
		}
		set
		{
			this.arena_challenge_countdown_timer.Seconds = value;
			base.arena_colling = value;
		}
	}

	public new int starfortune_left_time
	{
		get
		{
			// Zero or negative server values are returned as they are and the timer is cleared;
			// otherwise the live countdown is returned.
			if (base.starfortune_left_time <= 0)
			{
				this.starfortune_left_time_countdown_timer.Seconds = 0;
				return base.starfortune_left_time;
			}
			return this.starfortune_left_time_countdown_timer.Seconds;
		}
		set
		{
			this.starfortune_left_time_countdown_timer.Seconds = value;
			base.starfortune_left_time = value;
		}
	}

	/// <summary>
	/// Backed by a private field, not by the base class.
	/// </summary>
	public int action_point
	{
		get
		{
			return this._action_point;
		}
		set
		{
			this._action_point = value;
		}
	}

	public int draw_free1_colling
	{
		get
		{
			return this.draw_free1_colling_countdown_timer.Seconds;
		}
		set
		{
			this.draw_free1_colling_countdown_timer.Seconds = value;
		}
	}

	public int draw_free2_colling
	{
		get
		{
			return this.draw_free2_colling_countdown_timer.Seconds;
		}
		set
		{
			this.draw_free2_colling_countdown_timer.Seconds = value;
		}
	}

	public int draw_free4_colling
	{
		get
		{
			return this.draw_free4_colling_countdown_timer.Seconds;
		}
		set
		{
			this.draw_free4_colling_countdown_timer.Seconds = value;
		}
	}

	public int draw_free5_colling
	{
		get
		{
			return this.draw_free5_colling_countdown_timer.Seconds;
		}
		set
		{
			this.draw_free5_colling_countdown_timer.Seconds = value;
		}
	}

	public string Get1v1DanDesc()
	{
		return MLString.Text00208;
	}

	public string Get3v3DanDesc()
	{
		return MLString.Text00208;
	}

	public int Get1v1Dan()
	{
		int dan = 0;
		// Takes the first stage whose min_points..max_points range, both ends included, holds the
		// 1v1 points; if none matches, 0 is returned.
		PvpStage pvpStage = GameInfoDatabase.info.pvpStage.Find((PvpStage s) => {
			if (s.min_points <= this.onevsone && this.onevsone <= s.max_points)
			{
				dan = s.id;
				return true;
			}
			return false;
		});
		return dan;
	}

	public int Get3v3Dan()
	{
		int dan = 0;
		PvpStage pvpStage = GameInfoDatabase.info.pvpStage.Find((PvpStage s) => {
			if (s.min_points <= this.threevsthree && this.threevsthree <= s.max_points)
			{
				dan = s.id;
				return true;
			}
			return false;
		});
		return dan;
	}

	public bool IsLaw()
	{
		// A spirit_type of 0 counts as law; only negative values are chaos.
		return this.spirit_type >= 0;
	}

	public bool IsChaos()
	{
		return this.spirit_type < 0;
	}
}
