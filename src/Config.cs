/*
 * Loads the game's settings, builds the story stage tables for each difficulty, groups the
 * equipment reroll rules by quality, places enemy spawn markers and reads or writes a binary file
 * index. Config is a lazily created singleton: it first refreshes the encrypted settings file in
 * the documents folder from the packaged copy when the packaged version number is higher, then
 * parses it once into an Ini that every property reads on each access. DifficultyInfo filters the
 * global story stage list by chapter and difficulty and registers each stage with the runtime
 * story data. EquipWashingSetting indexes reroll entries once by quality and attribute, and
 * FileIndex writes a length-prefixed record list behind a four-character header.
 */
using System.Collections.Generic;
using System.Data.Ini;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;
using Color = UnityEngine.Color;
using Card2pb;
using Xxtea;
using DG.Tweening;


/// <summary>
/// Access it through Get(); the constructor is private. Properties other than DebugLevel query the
/// Ini on every call, so the cost of a lookup is paid on each read.
/// </summary>
public class Config
{
      
        private static Config mInstance;
        private const string kConfigName = "config.ini";
        public const string kDevelopment = "Development";

        //是否使用http get
        public bool UseGet = true;
        public bool UseCompressResponse = true;
        public bool UseEncrypt = true;

        //config.ini加密关键词
        private const string ScrambleKeyword = "CONFIG_SCRAMBLE_KEY_PLACEHOLDER";

        /// <summary>
        /// Order matters: the documents folder must exist before the packaged file can be copied
        /// into it, and the copy must finish before the Ini opens the path. DebugLevel is read once
        /// here, so later edits to the file take effect only after Reload().
        /// </summary>
        private Config()
        {
            string filePath = AppInfo.Get().GetPath("documents");
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            filePath = Path.Combine(filePath, kConfigName);

            CopyFormStreamingAssetsIfNeeded(filePath);
            mIni = new Ini(filePath, true);
            DebugLevel = mIni.GetInt("Debug", "DebugLevel", 0);
        }

        /// <summary>
        /// Lazy and not locked, so the first call from any thread triggers the file copy and parse.
        /// </summary>
        public static Config Get()
        {
            if (mInstance == null)
            {
                mInstance = new Config();
            }
            return mInstance;
        }

        /// <summary>
        /// Builds a fresh instance, repeating the version check and copy, and replaces the cached
        /// one. Ini objects obtained earlier through GetIni() keep the old values.
        /// </summary>
        public static void Reload()
        {
            mInstance = new Config();
        }

	/// <summary>
	/// Copies the packaged settings over the local file only when the packaged [Version] ID is
	/// strictly higher. Example: local ID 3 and packaged ID 4 overwrite the local file, while equal
	/// IDs keep the local copy with its edits. With no local file oldVersion stays 0, so any
	/// packaged ID of 1 or more is copied.
	/// </summary>
	private static void CopyFormStreamingAssetsIfNeeded(string path)
	{
		Ini oldIni = null, newIni = null;
		int oldVersion = 0, newVersion = 0;
		// 1.
		if(File.Exists(path)) {
			oldIni = new Ini(path, true);
			oldVersion = oldIni.GetInt("Version","ID", 0);
		}

		// 2.
		byte[] cipherText = null;
		string streamingAssetsPath = Path.Combine(AppInfo.Get().StreamingAssetsPath, kConfigName);
		// On Android the packaged assets are read through the platform helper rather than through
		// File, because that path is not a plain file there. The error message below still reports
		// the non-Android path.
		if(Application.platform == RuntimePlatform.Android) {
			cipherText = AndroidUtility.readAsset(kConfigName);
		} else if(File.Exists(streamingAssetsPath)){
			cipherText = File.ReadAllBytes(streamingAssetsPath);
		}

		if(cipherText == null) {
			Debug.LogError("not found config.ini at " + streamingAssetsPath);
			return;
		}

		// 3.
		byte[] key = Encoding.UTF8.GetBytes(ScrambleKeyword);
		// Only the packaged bytes are decrypted here, and only to read the version. The bytes
		// written to disk stay encrypted.
		byte[] data = XXTEA.Decrypt(cipherText, key);

		string s = Encoding.UTF8.GetString(data);
		// Carriage returns become spaces and each line is trimmed, so files with CRLF endings
		// parse the same as files with LF endings.
		string [] lines = s.Replace('\r', ' ').Split(new char[]{ '\n'});
		List<string> splitLines = new List<string>();
		for(int i = 0; i < lines.Length; ++ i) {
			splitLines.Add(lines[i].Trim());
		}

		newIni = new Ini();
		newIni.ReadLines(splitLines);
		newVersion = newIni.GetInt("Version","ID", 0);

		if(newVersion > oldVersion) {
			// Writes the raw encrypted bytes, not the decrypted text, so the local file keeps the
			// same format as the packaged one.
			File.WriteAllBytes(path, cipherText);
		}
	}

        /// <summary>
        /// Exposes the parsed file for keys that have no dedicated property.
        /// </summary>
        public Ini GetIni()
        {
            return mIni;
        }
        public string BuildTime
        {
            get { return mIni.GetString("Build", "BuildTime", null); }
        }
        public string SvnRevision
        {
            get { return mIni.GetString("Build", "SvnRevision", null); }
        }
        public string Version
        {
            get { return mIni.GetString("Build", "Version", null); }
        }
        public string VersionName
        {
            get { return mIni.GetString("Build", "VersionName", null); }
        }
        public int VersionCode
        {
            get { return mIni.GetInt("Build", "VersionCode", 0); }
        }
        public string GameID
        {
            get { return mIni.GetString("Config", "GameID", null); }
        }
        public string ChannelID
        {
            get { return mIni.GetString("Config", "ChannelID", null); }
        }
        public ThirdPartyType ThirdParty
        {
            // Passes null as the default, so what happens when the key is missing depends on
            // Ini.GetEnum.
            get { return mIni.GetEnum<ThirdPartyType>("Config", "ThirdParty", null); }
        }
        /// <summary>
        /// A saved player choice of "en", "sc", "ge" or "fr" takes priority. Any other stored
        /// value, including the default "MultiLanguage" used when nothing is saved, falls back to
        /// the Language key in the file.
        /// </summary>
        public LanguageType Language
        {
            get
            {
                if (PlayerPrefs.GetString("Language", "MultiLanguage") == "en")
                {
                    return LanguageType.en;
                }
                else if (PlayerPrefs.GetString("Language", "MultiLanguage") == "sc")
                {
                    return LanguageType.sc;
                }
				else if (PlayerPrefs.GetString("Language", "MultiLanguage") == "ge")
				{
					return LanguageType.ge;
				}
				else if (PlayerPrefs.GetString("Language", "MultiLanguage") == "fr")
				{
					return LanguageType.fr;
				}

                return mIni.GetEnum<LanguageType>("Config", "Language", null);
            }
        }
        public PlatformType Platform
        {
            get { return mIni.GetEnum<PlatformType>("Config", "Platform", null); }
        }
        public string SocialNetwork
        {
            get { return mIni.GetString("Config", "SocialNetwork", null); }
        } 
        /// <summary>
        /// While the loading state's system response is present and flagged as review, the Review*
        /// key is used. Before that response arrives the normal key is returned, so callers that
        /// cache the value early may keep the non-review URL.
        /// </summary>
        public string ServerUrl
        {
            get 
            {
                if(StateLoading.share.systemResponse != null && StateLoading.share.systemResponse.review)
                {
                        return mIni.GetString("Config", "ReviewServerUrl", null); 
                }
                return mIni.GetString("Config", "ServerUrl", null); 
            }            
        }
        /// <summary>
        /// Same review switch as ServerUrl, reading ReviewCdnUrl instead.
        /// </summary>
        public string CdnUrl
        {
            get
            {
                if (StateLoading.share.systemResponse != null && StateLoading.share.systemResponse.review)
                {
					return mIni.GetString("Config", "ReviewCdnUrl", null);
                }
                return mIni.GetString("Config", "CdnUrl", null);
            }
            
        }
		/// <summary>
		/// Same review switch, reading ReviewBackUpUrl.
		/// </summary>
		public string BackUpUrl
		{
			get 
			{ 
                if (StateLoading.share.systemResponse != null && StateLoading.share.systemResponse.review)
                {
                    return mIni.GetString("Config", "ReviewBackUpUrl", null);
                }
                return mIni.GetString("Config", "BackUpUrl", null); 
			}
		}
        public bool UserCache
        {
            get { return mIni.GetBool("Config", "UserCache", false); }
        }
        public bool Recharge
        {
            get { return mIni.GetBool("Config", "Recharge", true); }
        }
        public string BuglyAppID
        {
            get { return mIni.GetString("Config", "BuglyAppID", null); }
        }
        /// <summary>
        /// Same review switch. The port below has to follow it so that host and port come from the
        /// same set of keys.
        /// </summary>
        public string PvPServerUrl
        {
            get
            {
                if (StateLoading.share.systemResponse != null && StateLoading.share.systemResponse.review)
                {
                    return mIni.GetString("Config", "ReviewPvPServerUrl", null); 
                }
                return mIni.GetString("Config", "PvPServerUrl", null); 
            }
        }
        /// <summary>
        /// Returns 0 when the selected key is missing.
        /// </summary>
        public int PvPServerPort
        {
            get
            {
                if (StateLoading.share.systemResponse != null && StateLoading.share.systemResponse.review)
                {
                    return mIni.GetInt("Config", "ReviewPvPServerPort", 0); 
                }
                return mIni.GetInt("Config", "PvPServerPort", 0); 
            }
        }
        public bool TalkingDataEnable
        {
            get { return mIni.GetBool("Config", "TalkingDataEnable", true); }
        }
        public bool UseJoyStick
        {
            get { return mIni.GetBool("Config", "UseJoyStick", true); }
        }

        public bool TestHide
        {
                get { return mIni.GetBool("Config", "TestHide", false); }
        }

	/// <summary>
	/// Holds the level read once in the constructor. It is a public field, so code can raise or
	/// lower it at runtime without touching the file.
	/// </summary>
	public int DebugLevel;
        /// <summary>
        /// These are threshold checks: a higher DebugLevel enables every lower level, assuming
        /// LogLevel values rise with verbosity.
        /// </summary>
        public bool DebugLevelWarning
        {
            get { return DebugLevel >= (int)LogLevel.WARNING; }
        }
        public bool DebugLevelInfo
        {
            get { return DebugLevel >= (int)LogLevel.INFO; }
        }
        public bool DebugFileManager
        {
            get { return mIni.GetBool("Debug", "DebugFileManager", false); }
        }
        public bool AutoUnlock
        {
            get { return mIni.GetBool("Debug", "AutoUnlock", false); }
        }
        public bool NoGuide
        {
            get { return mIni.GetBool("Debug", "NoGuide", false); }
        }
        public bool ShowUserInfo
        {
            get { return mIni.GetBool("Debug", "ShowUserInfo", false); }
        }
        public bool DebugSerialize
        {
            get { return mIni.GetBool("Debug", "DebugSerialize", false); }
        }
        public bool DebugSceneLoader
        {
            get { return mIni.GetBool("Debug", "DebugSceneLoader", false); }
        }
        public bool DebugAssetBundleManager
        {
            get { return mIni.GetBool("Debug", "DebugAssetBundleManager", false); }
        }
        public bool DebugModelAssetsPool
        {
            get { return mIni.GetBool("Debug", "DebugModelAssetsPool", false); }
        }
        public bool DebugAlarmer
        {
            get{ return mIni.GetBool("Debug", "DebugAlarmer", false); }
        }
        public bool NoHuoDong
        {
            get { return mIni.GetBool("Debug", "NoHuoDong", false); }
        }
        public bool DebugEdStr
        {
            get { return mIni.GetBool("Debug", "DebugEdStr", false); }
        }
        public bool DebugDeliver
        {
            get { return mIni.GetBool("Debug", "DebugDeliver", false); }
        }
        public bool DisableUnlockReward
        {
            get { return mIni.GetBool("Debug", "DisableUnlockReward", false); }
        }
        public bool DebugUnionBoss
        {
            get { return mIni.GetBool("Debug", "DebugUnionBoss", false); }
        }
        public bool DebugStarCondition
        {
            get { return mIni.GetBool("Debug", "DebugStarCondition", false); }
        }
        public DebugDialogType DebugDialog
        {
            get { return mIni.GetEnum<DebugDialogType>("Debug", "DebugDialog", "None"); }
        }
        public int DebugPerformance
        {
            get { return mIni.GetInt("Debug", "DebugPerformance", 0); }
        }
        public int TimeOut
        {
            // Unlike the flags around it, this defaults to 80 rather than 0 when the key is
            // absent.
            get { return mIni.GetInt("Debug", "TimeOut", 80); }
        }
        public int Delay
        {
            get { return mIni.GetInt("Debug", "Delay", 0); }
        }
        public bool LogFile
        {
            get { return mIni.GetBool("Debug", "LogFile", false); }
        }
        public bool RemoteDebugServer
        {
            get { return mIni.GetBool("Debug", "RemoteDebugServer", false); }
        }
        public bool EnhancedEquipUpgrade
        {
            get { return mIni.GetBool("Debug", "EnhancedEquipUpgrade", false); }
        }
        public bool EnableAllMissions
        {
            get { return mIni.GetBool("Debug", "EnableAllMissions", false); }
        }
        public bool DebugMakeGameInfoZips
        {
            get { return mIni.GetBool("Debug", "DebugMakeGameInfoZips", false); }
        }

        public bool RT_OnePlayerStartBattle
        {
            get { return mIni.GetBool("Debug", "RT_OnePlayerStartBattle", false); }
        }

        //for test，添加天空之城配置项
        public int RT_TowerLevel
        {
            // Defaults to 100 when the key is absent.
            get { return mIni.GetInt("Debug", "RT_TowerLevel", 100); }
        }

        public bool RT_AllSkill
        {
            get{ return mIni.GetBool("Debug", "RT_AllSkill", false);}
        }

        //for test战斗，添加战斗中配置项
        public bool Battle_Debug
        {
            get { return mIni.GetBool("Battle", "Battle_Debug", false); }
        }

        public bool Battle_NoDamage
        {
            get { return mIni.GetBool("Battle", "Battle_NoDamage", false); }
        }

        public bool Battle_FullEnergy
        {
            get { return mIni.GetBool("Battle", "Battle_FullEnergy", false); }
        }

        public bool Battle_EnergyInfo
        {
            get { return mIni.GetBool("Battle", "Battle_EnergyInfo", false); }
        }

        /// <summary>
        /// Assigned only in the constructor, so replacing the settings means building a new Config.
        /// </summary>
        private Ini mIni;
    }
/// <summary>
/// Holds one chapter's stages for a single difficulty, keyed by stage_id. Init must be called once
/// before the lookups return anything.
/// </summary>
public class DifficultyInfo
  {
   

      
        public Dictionary<int, StageInfo> StageInfos = new Dictionary<int, StageInfo>();
        public ChapterInfo ChapterInfo;
        public DifficultyType DifficultyType;
        /// <summary>
        /// Highest stage_id added so far, not the number of stages. Ids 1, 2 and 5 give 5.
        /// </summary>
        public int StageMax = 0;

        /// <summary>
        /// Returns null when the id is absent instead of throwing.
        /// </summary>
        public StageInfo GetStateInfo(int stageId)
        {
            StageInfo stageInfo = null;
            StageInfos.TryGetValue(stageId, out stageInfo);
            return stageInfo;
        }
		/// <summary>
		/// Linear scan over the stages. If several stages share a point, the first one met in
		/// dictionary order wins.
		/// </summary>
		public StageInfo GetStateInfoByPoint( string point)
		{
			foreach(StageInfo stageInfo in StageInfos.Values)
			{
				if(stageInfo.StoryStage.point == point)
				{
					return stageInfo;
				}
			}
			return null;
		}
        /// <summary>
        /// StageInfos is not cleared here, so a second call finds every stage already present and
        /// logs each one as a duplicate.
        /// </summary>
        public void Init(ChapterInfo chapterInfo, DifficultyType difficultyType)
        {
            ChapterInfo = chapterInfo;
            DifficultyType = difficultyType;
            addStages();
        }

        /// <summary>
        /// Keeps only stages whose chapter matches this chapter and whose difficulty equals the
        /// enum's integer value. The first stage seen for a stage_id wins and later ones are logged
        /// and skipped. Each accepted stage is also registered globally in the runtime story data.
        /// </summary>
        void addStages()
        {
            foreach (StoryStage stage in GameInfoDatabase.info_story.storyStage)
            {
                if (stage.chapter_id != ChapterInfo.StoryChapter.id)
                {
                    continue;
                }
                if (stage.difficulty != (int)DifficultyType)
                {
                    continue;
                }

                if (StageInfos.ContainsKey(stage.stage_id))
                {
                    Logger.Out(GetType(), LogLevel.ERROR, string.Format("duplicated stage id: id = {0}, stage id = {1}", stage.id, stage.stage_id));
                    continue;
                }

                StageInfo stageInfo = new StageInfo();
                stageInfo.Init(ChapterInfo, this, stage);

                StageInfos.Add(stage.stage_id, stageInfo);
                if(StageMax < stage.stage_id)
                {
                    StageMax = stage.stage_id;
                }

                GameRuntimeData.StoryInfo.AddStageInfo(stageInfo);                
            }
        }

        /// <summary>
        /// The difficulty counts as unlocked only through stage 1. Without a stage 1 it always
        /// reports locked.
        /// </summary>
        public bool IsUnlock()
        {
            bool isUnlock = false;
            StageInfo stageInfo;
            if (StageInfos.TryGetValue(1, out stageInfo))
            {
                isUnlock = !stageInfo.IsLock;
            }
            return isUnlock;
        }
        /// <summary>
        /// A missing stage counts as not passed.
        /// </summary>
        bool isStagePass(int stage_id)
        {
            bool isClear = false;
            StageInfo stageInfo;
            if (StageInfos.TryGetValue(stage_id, out stageInfo))
            {
                isClear = stageInfo.IsPass;
            }
            return isClear;
        }
        void setStageUnlock(int stage_id)
        {
            StageInfo stageInfo;
            if (StageInfos.TryGetValue(stage_id, out stageInfo))
            {
                stageInfo.IsLock = false;
            }
        }

        /// <summary>
        /// Clears the lock on every stage. The return value is taken from IsLock after that
        /// assignment.
        /// </summary>
        public bool UpdateLockInfo()
        {
            bool ret = false;
            foreach (var item in StageInfos.Values)
            {
                item.IsLock = false;
                if (item.IsBoss)
                {
                    ret = item.IsLock;
                }
            }

            return ret;
        }

        /// <summary>
        /// Opens only stage 1, the entry point that IsUnlock checks. Does nothing when stage 1 is
        /// missing.
        /// </summary>
        public void Unlock()
        {
            StageInfo stageInfo;
            if (StageInfos.TryGetValue(1, out stageInfo))
            {
                stageInfo.IsLock = false;
            }
        }

        /// <summary>
        /// Maps each difficulty to its localized text. Values outside the five named cases, such as
        /// a newly added enum member, get the default text.
        /// </summary>
        public static string GetDifficultyName(DifficultyType difficulty)
        {
            string s = string.Empty;
            switch (difficulty)
            {
                case DifficultyType.Normal:
                    s = MLString.Text00161;
                    break;
                case DifficultyType.Elite:
                    s = MLString.Text00162;
                    break;
                case DifficultyType.Nightmare:
                    s = MLString.Text00163;
                    break;
                case DifficultyType.Hell:
                    s = MLString.Text00164;
                    break;
                case DifficultyType.Purgatory:
                    s = MLString.Text00165;
                    break;
                default:
                    s = MLString.Text00166;
                    break;
            }
            return s;
        }
    }
	/// <summary>
	/// Editor-placed marker that holds spawn options. EnemySpawnImpl.Init reads showfx and model
	/// from it.
	/// </summary>
	public class EnemySpawn : Spawn
	{
		public bool showfx = false;
		/// <summary>
		/// -1 is the default when no group has been assigned.
		/// </summary>
		public int group = -1;
		public string model = string.Empty;

		/// <summary>
		/// Builds a bare GameObject with the component attached, which the caller then positions.
		/// </summary>
		static public GameObject Create()
		{
			GameObject gameObject = new GameObject();
			gameObject.name = "EnemySpawn";
			gameObject.AddComponent<EnemySpawn> ();
			return gameObject;
		}

		/// <summary>
		/// Draws the icon and a red one-unit ray along the object's local forward axis so that
		/// placement and facing can be seen in the scene view.
		/// </summary>
		void OnDrawGizmos()
		{
			Gizmos.DrawIcon(this.transform.position,"fight.PNG",true);
			Gizmos.color = new Color(1f,0f,0f);
			Gizmos.DrawRay(this.transform.position, this.transform.TransformDirection(0f,0f,1f));
			
		}
	}
	/// <summary>
	/// Runtime counterpart of EnemySpawn. It spawns the optional effect and model as children of
	/// its own transform.
	/// </summary>
	public class EnemySpawnImpl : Spawn
	{

		bool isInit = false;
		public EnemySpawnImpl()
		{


		}

		public bool IsInit { get { return isInit; } }

        /// <summary>
        /// The isInit guard makes repeat calls no-ops. The effect is created at once, while the
        /// model is instantiated only after its asset bundle finishes loading, so it can appear
        /// frames later.
        /// </summary>
        public void Init(EnemySpawn spawn)
		{
			if(isInit)
			{
				return;
			}

			isInit = true;

			if(spawn.showfx)
			{
				GameObject prefab = ResManager.LoadFXRes("scene/fx_chuansong_black_02", true);
				GameObject fx = UnityEngine.Object.Instantiate(prefab, transform.position, transform.rotation);
                fx.transform.parent = transform;
			}

			if(!string.IsNullOrEmpty(spawn.model))
			{
				// The callback runs after the bundle load, so transform refers to wherever this
				// object is at that moment.
				AssetBundleManager.Get().Load(spawn.model, () =>{

					GameObject model = ResManager.LoadRes<GameObject>(spawn.model);
                    if (model == null)
                    {
                        Debug.LogError("can not find model " + spawn.model);
                        // Clears the flag so that a later Init call can retry. The effect above
                        // has already been instantiated by this point.
                        isInit = false;
                        return;
                    }
					GameObject clone = UnityEngine.Object.Instantiate(model, transform.position, transform.rotation);
					// Sets the rotation again after Instantiate, then reparents; with the
					// transform-property setter, the world position and rotation are kept.
					clone.transform.rotation = transform.rotation;
					clone.transform.parent = transform;
				});
			}
        }
	}
/// <summary>
/// Singleton index of equipment reroll entries: quality, then attribute name, then entry. It is
/// built from the game database on first Get().
/// </summary>
public class EquipWashingSetting
{
	/// <summary>
	/// Maps each quality to an attribute-to-entry table. Within one quality each attribute appears
	/// once.
	/// </summary>
	private Dictionary<int, Dictionary<string,EquipWashing>> dictionary;
	/// <summary>
	/// Distinct qualities, sorted ascending after construction, so GetEquipWashings can stop at the
	/// first larger value.
	/// </summary>
	private List<int> qualityList;
	private static EquipWashingSetting instance;
	
	private EquipWashingSetting()
	{
		dictionary = new Dictionary<int, Dictionary<string, EquipWashing>>();
		qualityList = new List<int>();
		List<EquipWashing> washings = GameInfoDatabase.equip.equipWashing;
		foreach(EquipWashing washing in washings)
		{
			int quality = washing.quality;
			Dictionary<string,EquipWashing> dictTmp;
			if(dictionary.ContainsKey(quality))
			{
				dictTmp = dictionary[quality];
			}
			else
			{
				dictTmp = new Dictionary<string, EquipWashing>();
				dictionary.Add(quality,dictTmp);

				qualityList.Add(quality);
			}

			string attr = washing.attr;
			// A repeated attribute within one quality is logged and dropped, so the first entry in
			// database order wins.
			if(dictTmp.ContainsKey(attr))
			{
				Logger.Out("duplicate equip washing attr: " + attr + " id = " + washing.id, LogLevel.ERROR);
				continue;
			}
			dictTmp.Add(attr, washing);
		}

		qualityList.Sort();//升序
	}

	/// <summary>
	/// Lazy and not locked. The database must be loaded before the first call.
	/// </summary>
	public static EquipWashingSetting Get()
	{
		if(instance == null)
		{
			instance = new EquipWashingSetting();
		}
		return instance;
	}
	
	/// <summary>
	/// Picks the table for the highest defined quality that does not exceed the requested one. With
	/// qualities 1, 3 and 5, a request for 4 uses 3 and a request for 9 uses 5. A request below
	/// every defined quality leaves qTmp at 0, so it returns the table for quality 0 if one exists
	/// and null otherwise.
	/// </summary>
	public Dictionary<string,EquipWashing> GetEquipWashings(int quality)
	{
		int qTmp = 0;
		foreach(int q in qualityList)
		{
			if(q <= quality)
			{
				qTmp = q;
			}
			else
			{
				break;
			}
		}
		if(dictionary.ContainsKey(qTmp))
		{
			return dictionary[qTmp];
		}
		return null;
	}
}
    /// <summary>
    /// Carries two encodings: protobuf fields 1 (records) and 2 (version) through the attributes,
    /// and the hand-written binary layout in Serialize and Deserialize.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute]
    public class FileIndex
    {
        public FileIndex()
        {
        }

        [ProtoBuf.ProtoMemberAttribute(2)]
        public short Version;
        [ProtoBuf.ProtoMemberAttribute(1)]
        public List<FileRecord> FileInfos = new List<FileRecord>();

        /// <summary>
        /// Layout: the four characters F, I, V, 1; then the Int16 version; then the Int16 record
        /// count; then each record in list order. The count is cast to short before it is written.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            char[] version = { 'F', 'I', 'V', '1' };
            bw.Write(version);
            bw.Write(Version);
            short count = (short)FileInfos.Count;
            bw.Write(count);
            for (int i = 0; i < count; i++)
            {
                FileInfos[i].Serialize(bw);
            }
        }

        /// <summary>
        /// Returns false instead of throwing on a short stream, a bad header or any read error. A
        /// truncated stream ends in an exception and so returns false. Records are appended to the
        /// existing list, so deserialize into a fresh instance.
        /// </summary>
        public bool Deserialize(BinaryReader br)
        {
            if (br.BaseStream.Length < 12)
            {
                return false;
            }
            try
            {
                var version = br.ReadBytes(4);
                // Only the first three header bytes are checked, so any fourth character is
                // accepted.
                if (version[0] != 'F' || version[1] != 'I' || version[2] != 'V')
                {
                    return false;
                }

                Version = br.ReadInt16();
                short count = br.ReadInt16();
                for (int i = 0; i < count; i++)
                {
                    FileRecord record = new FileRecord();
                    record.Deserialize(br);
                    FileInfos.Add(record);
                }

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
