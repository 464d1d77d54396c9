/*
 * Holds one lazily created shared snapshot of device, screen and network facts, copied by Init
 * from Unity's SystemInfo, Screen and Application, plus a coarse hardware tier chosen from the
 * running platform.
 */
using UnityEngine;

public class SysInfo
{
	public enum EquipType
	{
		Low = 0,
		Mid = 1,
		High = 2,
	}

	public int screenWidth;
	public int screenHeight;
	public int graphicsMemorySize;
	public int systemMemorySize;
	public string deviceModel;
	public string deviceUniqueIdentifier;
	public string operatingSystem;
	public NetworkReachability network;

	private static SysInfo instance;

	/// <summary>
	/// Editor platforms give High; Android and every other platform get the Mid default, so Low is
	/// never returned here.
	/// </summary>
	public EquipType get_equip_type()
	{
		EquipType type = EquipType.Mid;

		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) 
		{
			type = EquipType.High;
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			type = EquipType.Mid;
		}

		return type;
	}

	/// <summary>
	/// The first call creates the instance without calling Init, so its fields stay zero or null
	/// until Init runs.
	/// </summary>
	public static SysInfo Get()
	{
		if(instance == null)
		{
			instance = new SysInfo();
		}

		return instance;
	}

	/// <summary>
	/// Values are copied once; later screen resizes or network changes show up only after Init is
	/// called again.
	/// </summary>
	public void Init()
	{
		deviceModel = SystemInfo.deviceModel;
		deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
		operatingSystem = SystemInfo.operatingSystem;
		graphicsMemorySize = SystemInfo.graphicsMemorySize;
		systemMemorySize = SystemInfo.systemMemorySize;

		screenHeight = Screen.height;
		screenWidth = Screen.width;
		network = Application.internetReachability;
	}
}
