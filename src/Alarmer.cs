using UnityEngine;
using System;

/*
 * Alarm 提醒，用于推送等功能
 */
public class Alarmer : MonoBehaviour
{
    public const string Tili = "Tili";

    public const string FreeTili1 = "FreeTili1";
    public const string FreeTili2 = "FreeTili2";
    public const string FreeTili3 = "FreeTili3";

    public const string Shop1 = "Shop1";
    public const string Shop2 = "Shop2";

    public const string AfterDay = "AfterDay";
    public const string AfterDay2 = "AfterDay2";
    public const string AfterDay3 = "AfterDay3";
    public const string AfterDay4 = "AfterDay4";
    public const string AfterDay5 = "AfterDay5";
    public const string AfterDay6 = "AfterDay6";

    public const string LoginBonus = "LoginBonus";

    public const string Gacha = "Gacha";

    private static Alarmer instance = null;
    private bool debugMode = true;
#if UNITY_ANDROID
    private string className = "com.lorberen.utils.Alarmer";
#endif

    public static void Attach(GameObject go)
    {
        if (instance != null)
        {
            return;
        }
        instance = go.AddComponent<Alarmer>();
        instance.debugMode = Config.Get().DebugAlarmer;
    }

    public static Alarmer Get()
    {
        if (instance == null)
        {
            Debug.LogError("Alarmer not attached!");
        }

        return instance;
    }

    public static void Init()
    {
        Debug.Log("Alarmer Start");
        instance.cancelAll();
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    private void cancelAll()
    {
        cancel(Tili);
        cancel(Shop1);
        cancel(Shop2);
        cancel(FreeTili1);
        cancel(FreeTili2);
        cancel(FreeTili3);
    }

    public bool GetEnable(string action)
    {
        return PlayerPrefs.GetInt(action, 1) == 1 ? true : false;
    }

    public void SetEnable(string action, bool enable)
    {
        PlayerPrefs.SetInt(action, enable ? 1 : 0);
        if (!enable)
        {
            cancel(action);
        }
    }

    private void alarm(string action, int delay)
    {
        if (!GetEnable(action))
        {
            Debug.Log("not 1");
            return;
        }
        if (String.IsNullOrEmpty(action))
            return;
        if (debugMode)
        {
            Debug.Log("alarm: " + action + ", delay = " + delay);
        }
        string body = getAlertBody(action);
        if (!string.IsNullOrEmpty(body))
        {

#if UNITY_ANDROID
        	AndroidJavaClass t = new AndroidJavaClass(className);
        	t.CallStatic("alarm", action, body, delay);
#endif
        }
    }

    private void alarmRepeating(string action, int delay, int interval)
    {
        if (!GetEnable(action))
            return;
        if (String.IsNullOrEmpty(action))
            return;
        if (debugMode)
        {
            Debug.Log("alarm: " + action + ", delay = " + delay + ", interval = " + interval);
        }
        Debug.Log("alarm: " + action + ", Time = " + DateTime.Now.AddSeconds(delay).ToString("yyyy-MM-dd HH:mm:ss"));
        string body = getAlertBody(action);
        
        if (!string.IsNullOrEmpty(body))
        {

#if UNITY_ANDROID
        	AndroidJavaClass t = new AndroidJavaClass(className);
        	t.CallStatic("alarmRepeating", action, body, delay, interval);
#endif
        }
    }

    private void cancel(string action)
    {
        if (debugMode)
        {
            Logger.Out("alarm cancel: " + action, LogLevel.DEBUG, null);
        }

#if UNITY_ANDROID
        AndroidJavaClass t = new AndroidJavaClass(className);
        t.CallStatic("cancel", action);
#endif
    }

    public void OnApplicationQuit()
    {
        if (!GameRuntimeData.enterGame)
        {
            return;
        }
        SetAlarm();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!GameRuntimeData.enterGame)
        {
            return;
        }
        if (pauseStatus)
        {
            SetAlarm();
        }
        else
        {
            cancelAll();
        }
    }
    private void SetAlarm()
    {
        int time;

        //行动力满了
        if (GetEnable(Tili))
        {
            time = GameRuntimeData.userinfo.action_point_colling;
            if (time > 0)
            {
                alarm(Tili, time);
            }
        }

        int time_lunch = 0;
		int time_dinner = 0;
		int time_night = 0;

		Card2pb.Activity lunch = GameRuntimeData.GameUserInfo.FindActivity (DailyMisssionType.lunch);
		if (null != lunch) 
		{
			time_lunch = lunch.start_time;
		}
		Card2pb.Activity dinner = GameRuntimeData.GameUserInfo.FindActivity (DailyMisssionType.dinner);
		if (null != dinner) 
		{
			time_dinner = dinner.start_time;
		}
		Card2pb.Activity night = GameRuntimeData.GameUserInfo.FindActivity (DailyMisssionType.night);
		if (null != night) 
		{
			time_night = night.start_time;
		}

        //免费体力时间
        if (GetEnable(FreeTili1))
        {
            DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            int interval = 24 * 60 * 60;

		    if (time_lunch > 0)
		    {
                DateTime time_free = MyTime.ConvertUnixTimeToDateTime(time_lunch);
                time_free = time_free.AddMinutes(10);
                if (now > time_free)
                    time_free = time_free.AddDays(1);
                time = (int)(time_free - now).TotalSeconds;
                alarmRepeating(FreeTili1, time, interval);
		    }

		    if (time_dinner > 0)
		    {
                DateTime time_free = MyTime.ConvertUnixTimeToDateTime(time_dinner);
                if (now > time_free)
                    time_free = time_free.AddDays(1);
                time = (int)(time_free - now).TotalSeconds;
                alarmRepeating(FreeTili2, time, interval);
            }
		    
		    if (time_night > 0)
		    {
                DateTime time_free = MyTime.ConvertUnixTimeToDateTime(time_night);
                if (now > time_free)
                    time_free = time_free.AddDays(1);
                time = (int)(time_free - now).TotalSeconds;
                alarmRepeating(FreeTili3, time, interval);
            }
        }

		//神秘商店刷新
        if (GetEnable(Shop1))
        {
            DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
            var shopConfig = GameInfoDatabase.gameinfoConfig.mysteryShopConfig;
            DateTime shop = DateTime.Today.AddSeconds(shopConfig.mystery_refreshtime1 * 3600);
            DateTime shop2 = DateTime.Today.AddSeconds(shopConfig.mystery_refreshtime2 * 3600);
            if (now > shop)
                shop = shop.AddDays(1);
            if (now > shop2)
                shop2 = shop2.AddDays(1);
            int interval = 0;

		    time = (int)(shop - now).TotalSeconds;
            alarmRepeating(Shop1, time, interval);

		    time = (int)(shop2 - now).TotalSeconds;
            alarmRepeating(Shop2, time, interval);

        }
    }

    public void registAlarm(string action, int delay, int interval)
    {
    }

    private string getAlertBody(string action)
    {
        string body = string.Empty;
        if (action.Equals(Tili))
        {
            body = MLString.alert_Tili;
        }
        else if (action.Equals(Shop1))
        {
            body = MLString.alert_Shop;
        }else if (action.Equals(Shop2))
        {
            body = MLString.alert_Shop;
        }else if (action.Equals(FreeTili1))
        {
            body = MLString.alert_FreeTili1;
        }else if (action.Equals(FreeTili2))
        {
            body = MLString.alert_FreeTili2;
        }else if (action.Equals(FreeTili3))
        {
            body = MLString.alert_FreeTili3;
        }

        return body;
    }
}
