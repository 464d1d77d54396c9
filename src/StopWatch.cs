/*
 * Keeps named timers over System.Diagnostics.Stopwatch. Get hands out one shared instance per key,
 * creating it on first request, and a null or empty key returns a single default timer. PrintAll
 * lists each keyed timer's tag and elapsed time, leaving out the default timer.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;

public class StopWatch
{
    private static Dictionary<string, StopWatch> mDictionary = new Dictionary<string, StopWatch>();
    private static StopWatch mStopWatch = new StopWatch();
    private Stopwatch mStopwatch = new Stopwatch();
    private string mTag;

    private StopWatch()
    {
        mTag = "Default";
    }

    private StopWatch(string tag)
    {
        mTag = tag;
    }

    public static StopWatch Get(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return mStopWatch;
        }

        if (mDictionary.ContainsKey(key))
        {
            return mDictionary[key];
        }


        StopWatch stopWatch = new StopWatch(key);
        mDictionary[key] = stopWatch;
        return stopWatch;
    }

    /// <summary>
    /// Drops all keyed timers, so later Get calls create fresh ones, and resets the default timer.
    /// </summary>
    public static void ResetAll()
    {
        mDictionary.Clear();
        mStopWatch.Reset();
    }

    public static string PrintAll()
    {
        StringBuilder sb = new StringBuilder();
        foreach (var v in mDictionary.Values)
        {
            sb.AppendLine(v.ToString());
        }

        return sb.ToString();
    }

    public void Start()
    {
        mStopwatch.Start();
    }

    public void Stop()
    {
        mStopwatch.Stop();
    }

    public void Reset()
    {
        mStopwatch.Reset();
    }

    public override string ToString()
    {
        return mTag + ": " + mStopwatch.Elapsed.ToString();
    }
}
