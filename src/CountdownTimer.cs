/*
 * Counts down from a number of seconds assigned through Seconds, measured against UTC wall-clock
 * time since that assignment, and formats what remains as an HH:MM:SS string, optionally scaled by
 * a speed factor.
 */
using UnityEngine;
using System;

public class CountdownTimer
{
    private int seconds;

    private DateTime date = DateTime.UtcNow;

    public int Seconds
    {
        get
        {
            // Remaining time is the set value minus whole elapsed seconds, floored at zero, so a
            // timer set to 10 reads 7 after 3.4 seconds.
            int s = seconds - (int)(DateTime.UtcNow - date).TotalSeconds;
            int secs = Math.Max(s, 0);
            return secs;
        }
        set
        {
            seconds = value;
            date = DateTime.UtcNow;
        }
    }


    public override string ToString()
    {
        return TransformSecToTime(this.Seconds);
    }

    public string ToString(float speedUp)
    {
        int second = (int)(this.Seconds * speedUp);
        string content = TransformSecToTime(second);

        return content;
    }

    public static string TransformSecToTime(int sec)
    {
        string time;

		int Hour = sec / 3600;
		if (Hour < 10)
			time = "0" + Hour.ToString() + ":";
		else
			time = Hour.ToString() + ":";

		int Minute = (sec % 3600) / 60;
		if (Minute < 10)
			time = time + "0" + Minute.ToString() + ":";
		else
			time = time + Minute.ToString() + ":";

		int Second = sec % 60;
		if (Second < 10)
			time = time + "0" + Second.ToString() ;
		else 
			time = time + Second.ToString() ; 
		

		 return time;      
    }
}
