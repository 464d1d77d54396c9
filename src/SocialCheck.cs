/*
 * MonoBehaviour that reports achievements through a Java object created from PACKAGE_NAME. Attach
 * adds one component and keeps it as the static instance, and the Java object is created lazily on
 * first use. Each frame, Update compares the user's game_center_code list with the codes already
 * sent and reports each new one once. StartAuth allows the start call, and the
 * ProcessAuthentication overloads set isLogin from the result.
 */
using Card2pb;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SocialCheck : MonoBehaviour
{
    private static SocialCheck instance;
   
    public bool isLogin = false;

    /// <summary>
    /// 成就接口
    /// </summary>
    private const string PACKAGE_NAME = "jp.co.torteza.bravery01.GooglePlayGames";

    private AndroidJavaObject staticJavaObj;
    
    /// <summary>
    /// Codes already reported by this component. The list lives only in memory.
    /// </summary>
    private List<string> sendData;

    // Use this for initialization
    private void Start()
    {
        sendData = new List<string>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (GameRuntimeData.userinfo != null && GameRuntimeData.userinfo.game_center_code != null)
        {
            // The codes are copied into a new list, so the loop walks a snapshot.
            List<string> data = new List<string>(GameRuntimeData.userinfo.game_center_code);
            foreach (string str in data)
            {
                // Empty codes are skipped. IndexOf makes each check linear in the number of codes
                // already sent.
                if (!String.IsNullOrEmpty(str) && sendData.IndexOf(str) == -1)
                {
                    Debug.Log("GameCenter id:" + str);
                    ReportProgress(str, 100);
                    sendData.Add(str);
                }
            }
        }
    }

    private void OnApplicationPause(bool pause)
    {
    }

    internal static void Attach(GameObject go)
    {
        // A second Attach is ignored, even on another GameObject, so only one component exists.
        if (instance != null)
        {
            return;
        }

        instance = go.AddComponent<SocialCheck>();
    }

    public static SocialCheck GetInstance()
    {
        return instance;
    }

    public static void ShowAchievementUI()
    {
        // Attach must have run first; otherwise instance is null here.
        if (instance.staticJavaObj == null)
        {
            instance.staticJavaObj = new AndroidJavaObject(PACKAGE_NAME);
        }

        instance.staticJavaObj.CallStatic("ShowAchievementsUI");
    }

    private void Autu()
    {
        // start is sent only after StartAuth and only while isLogin is false. Calling StartAuth
        // again repeats the attempt after a failed result.
        if (!isLogin && isStart)
        {
            if (staticJavaObj == null)
            {
                staticJavaObj = new AndroidJavaObject(PACKAGE_NAME);
            }

            // The Java side receives this GameObject's name.
            staticJavaObj.CallStatic("start", gameObject.name);
        }
    }

    public void ProcessAuthentication(bool success)
    {
        if (success)
        {
            isLogin = true;
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }
    }

    public void ProcessAuthentication(string success)
    {
        // Boolean.Parse accepts only "true" or "false", in any case and with surrounding spaces.
        // Any other text throws FormatException.
        if (Boolean.Parse(success))
        {
            isLogin = true;
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }
    }

    public void ReportProgress(string achievementID, double progress)
    {
        // Uses the static instance's Java object, so every path shares one object. Only
        // achievementID is passed to Java.
        if (instance.staticJavaObj == null)
        {
            instance.staticJavaObj = new AndroidJavaObject(PACKAGE_NAME);
        }

        instance.staticJavaObj.CallStatic("Report", achievementID);
    }

    private bool isStart = false;

    /// <summary>
    /// 开始获取成就信息
    /// </summary>
    internal void StartAuth()
    {
        isStart = true;
        Autu();
    }
}
