/*
 * Turns clock hands each frame to the server time from the user info, or to the local clock when
 * none is loaded.
 */
using UnityEngine;

public class ui_clock_animation : MonoBehaviour
{
    public Transform hours;
    public Transform minutes;

    /// <summary>
    /// 30 degrees per hour on a 24-hour value, so 15:00 points like 3:00; minutes use 6 degrees and
    /// move in whole-minute steps.
    /// </summary>
    private const float hoursToDegrees = 30f;
    private const float minutesToDegrees = 6f;

	void Update()
	{
        System.DateTime time;
        if (GameRuntimeData.userinfo != null)
        {
            time = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        }
        else
        {
            time = System.DateTime.Now;
        }

        // hours
        hours.localRotation = Quaternion.Euler(0, 0, time.Hour * -hoursToDegrees);
        // minutes
        minutes.localRotation = Quaternion.Euler(0, 0, time.Minute * -minutesToDegrees);
	}
}
