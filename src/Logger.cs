/*
 * Writes messages to the Unity console through two static Out overloads, one of which prefixes the
 * caller type's name and the level. Each call reads Config's DebugLevel, drops messages whose
 * level is greater than it, truncates long text, and picks Log, LogWarning or LogError by level.
 * Any exception while doing so is logged itself instead of propagating.
 */
using UnityEngine;
using System;

[AddComponentMenu("Game/Common/Logger")]
public class Logger : MonoBehaviour
{
    /// <summary>
    /// Longer messages are cut to this many characters before output.
    /// </summary>
    private const int LogMaxLength = 40000;

    public Logger()
    {

    }

    public static bool IsDebug()
    {
        // Returns true whatever Config holds.
        return true;
    }
    public static void Out(Type clsType, LogLevel logLevel, string log, string color = null)
    {
        if (string.IsNullOrEmpty(log))
            return;
        try
        {
            LogLevel level = (LogLevel)Config.Get().DebugLevel;
            if (logLevel > level)
            {
                return;
            }
            if (log.Length > LogMaxLength)
            {
                log = log.Substring(0, LogMaxLength);
            }

            var finalLog = clsType.Name + "-" + logLevel + ":" + log;
            // Thresholds are tested from DEBUG through WARNING to ERROR, and the first one the
            // level reaches chooses the call; a level below all three goes to Debug.Log.
            if (logLevel >= LogLevel.DEBUG)
            {
                Debug.Log(finalLog);
            }
            else
            {
                if (logLevel >= LogLevel.WARNING)
                {
                    Debug.LogWarning(finalLog);
                }
                else
                {
                    if (logLevel >= LogLevel.ERROR)
                    {
                        Debug.LogError(finalLog);
                    }
                    else
                    {
                        Debug.Log(finalLog);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    public static void Out(string log, LogLevel logLevel = LogLevel.DEBUG, string color = null)
    {
        if (string.IsNullOrEmpty(log))
            return;
        try
        {
            LogLevel level = (LogLevel)Config.Get().DebugLevel;
            if (logLevel > level)
            {
                return;
            }
            if (log.Length > LogMaxLength)
            {
                log = log.Substring(0, LogMaxLength);
            }
            // Same filtering and routing as the other overload, but the text is printed without
            // the type and level prefix.
            var finalLog = log;
            if (logLevel >= LogLevel.DEBUG)
            {
                Debug.Log(finalLog);
            }
            else
            {
                if (logLevel >= LogLevel.WARNING)
                {
                    Debug.LogWarning(finalLog);
                }
                else
                {
                    if (logLevel >= LogLevel.ERROR)
                    {
                        Debug.LogError(finalLog);
                    }
                    else
                    {
                        Debug.Log(finalLog);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }
}
