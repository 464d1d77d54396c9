using System;

/// <summary>
/// Conversions between Unix seconds (the server's times) and local DateTime, and the countdown
/// texts shown against the server's clock.
/// </summary>
public class MyTime
{
	/// <summary>
	/// Set by GetRefreshTime for the one call that passes a refresh time.
	/// </summary>
	public static bool bNeedToRefresh;

	private static DateTime sNextRefresh = DateTime.MinValue;

	public static DateTime ConvertUnixTimeToDateTime(long unixTime)
	{
		return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime;
	}

	public static int ConvertDateTimeToUnixTime(DateTime time)
	{
		return (int)new DateTimeOffset(time).ToUnixTimeSeconds();
	}

	private static DateTime ServerNow()
	{
		if (GameRuntimeData.userinfo != null && GameRuntimeData.userinfo.now_server_time > 0)
		{
			return ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
		}
		return DateTime.Now;
	}

	private static string FormatSpan(TimeSpan span)
	{
		if (span < TimeSpan.Zero)
		{
			span = TimeSpan.Zero;
		}
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds);
	}

	/// <summary>
	/// Time left until endTime (Unix seconds) on the server's clock, as hh:mm:ss.
	/// </summary>
	public static string GetRemainingTime(long endTime)
	{
		return FormatSpan(ConvertUnixTimeToDateTime(endTime) - ServerNow());
	}

	/// <summary>
	/// The server's clock of the given Unix time, as HH:mm.
	/// </summary>
	public static string GetServerTime(long serverTime)
	{
		return ConvertUnixTimeToDateTime(serverTime).ToString("HH:mm");
	}

	/// <summary>
	/// Countdown to the next daily refresh at hour firstHour or secondHour (plus delaySeconds, so
	/// the server has refreshed first). bNeedToRefresh is true when a refresh time has passed since
	/// the previous call.
	/// </summary>
	public static string GetRefreshTime(int firstHour, int secondHour, int delaySeconds)
	{
		DateTime now = ServerNow();
		DateTime next = DateTime.MaxValue;
		for (int day = 0; day < 2; day++)
		{
			foreach (int hour in new int[] { firstHour, secondHour })
			{
				DateTime t = now.Date.AddDays(day).AddHours(hour).AddSeconds(delaySeconds);
				if (t > now && t < next)
				{
					next = t;
				}
			}
		}
		bNeedToRefresh = sNextRefresh != DateTime.MinValue && next != sNextRefresh;
		sNextRefresh = next;
		return FormatSpan(next - now);
	}
}
