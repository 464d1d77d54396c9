/*
 * Measures whole seconds of UTC wall-clock time elapsed since the object was created or Seconds
 * was last assigned, and formats that count as HH:MM:SS.
 */
using UnityEngine;
using System;

public class DeltaTimer
{
    private int seconds;

    private DateTime date = DateTime.UtcNow;

    public int Seconds
    {
        get
        {
            int s = (int)(DateTime.UtcNow - date).TotalSeconds;
            int secs = Math.Max(s, 0);
            return secs;
        }
        set
        {
            seconds = value;
            // Assigning any value restarts the elapsed count from zero.
            date = DateTime.UtcNow;
        }
    }

    public override string ToString()
    {
        return TransformSecToTime(this.Seconds);
    }

    public static string TransformSecToTime(int sec)
    {
        string time;

        // Hours are not wrapped at 24, so 90061 seconds gives "25:01:01"; each part below 10 gets
        // a leading zero.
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
            time = time + "0" + Second.ToString();
        else
            time = time + Second.ToString();


        return time;
    }
}
