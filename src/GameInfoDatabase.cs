using System;
using System.IO;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using LitJson;
using Card2pb;
using ProtoBuf;
using UnityEngine;

	public static class GameInfoDatabase
	{
		public static ModelTree modelTree;

		private static Dictionary<int, Dictionary<int, Sign>> mSignInInfo = null;
		private static Dictionary<int, Vip> mVIPInfo = null;
		private static int mSweep10VIPLv = -1;
		private static int mMaxVIPLv = -1;
		private static int mMinVIPLv = 999;

		public static Dictionary<int, Dictionary<int, Sign>> SignInInfo
		{
			get
			{
				if (mSignInInfo == null)
				{
					mSignInInfo = new Dictionary<int, Dictionary<int, Sign>>();
					foreach (var s in sign.sign)
					{
						int month = s.month;
						int day = s.day;
						if (!mSignInInfo.ContainsKey(month))
						{
							mSignInInfo.Add(month, new Dictionary<int, Sign>());
						}
                        Dictionary<int, Sign> tmpInfo = mSignInInfo[month];
                        if (!tmpInfo.ContainsKey(day))
                        {
                            tmpInfo.Add(day, s);
                        }
						#if UNITY_EDITOR
						else
						{
							Logger.Out("Sign error: month:"+month+",day:"+day, LogLevel.ERROR);
						}
						#endif
					}
				}
				return mSignInInfo;
			}
		}

		public static Dictionary<int, Vip> VIPInfo
		{
			get
			{
				if (mVIPInfo == null)
				{
					mVIPInfo = new Dictionary<int, Vip>();
					foreach (var s in info.vip)
					{   
						if(!mVIPInfo.ContainsKey(s.vip))
						{
							mVIPInfo.Add(s.vip, s); 
						}
					}
				}
				return mVIPInfo;
			}
		}
		private static Dictionary<int, StoryFog> mStoryFog = null;
		public static Dictionary<int, StoryFog> StoryFog
		{
			get
			{
				if (mStoryFog == null)
				{
					List<StoryFog> storyFogList = info_story.storyFog;
					storyFogList.Sort(new StoryFogCompare());
					mStoryFog = new Dictionary <int,StoryFog>();
					foreach(var s in storyFogList)
					{   
						if(!mStoryFog.ContainsKey(s.story_id))
						{
							mStoryFog.Add(s.story_id,s); 
						}
					}
				}
				return mStoryFog;
			}
		}
		public static int Sweep10VIPLv
		{
			get
			{
				if(mSweep10VIPLv < 0)
				{
					foreach(var s in VIPInfo.Values)
					{
						if(s.clean_ten > 0)
						{
							mSweep10VIPLv = s.vip;
							break;
						}
					}
				}
				return mSweep10VIPLv;
			}
		}
		public static int MaxVIPLv
		{
			get
			{
				if(mMaxVIPLv < 0)
				{
					foreach(var s in VIPInfo.Values)
					{
						if(s.vip > mMaxVIPLv)
							mMaxVIPLv = s.vip;
					}
				}
				return mMaxVIPLv;
			}
		}
		public static int MinVIPLv
		{
			get
			{
				if (mMinVIPLv == 999)
				{
					foreach(var s in VIPInfo.Values)
					{
						if(s.vip < mMinVIPLv)
							mMinVIPLv = s.vip;
					}
				}
				return mMinVIPLv;
			}
		}

		private static Dictionary<string, List<StageInfo>> cacheObjectInStage = new Dictionary<string, List<StageInfo>>();
		private static Dictionary<string, List<StageInfo>> cacheRewardsInStage = new Dictionary<string, List<StageInfo>>();

		public static void ClearCache()
		{
			cacheObjectInStage.Clear();
			cacheRewardsInStage.Clear();
		}

		private static void AddCacheStageInfo(string key, Dictionary<string,List<StageInfo>> table, List<StageInfo> srclist)
		{
			if (table.ContainsKey(key))
			{
				table.Remove(key);
			}

			List<StageInfo> tmp = new List<StageInfo>(srclist);
			table.Add(key, tmp);
		}
		private static List<StageInfo> GetCacheStageInfo(string key, Dictionary<string, List<StageInfo>> table)
		{
			if (table.ContainsKey(key))
			{
				if (table[key] == null || table[key].Count == 0)
				{
					table.Remove(key);
				}
				else
				{
					return table[key];
				}
			}

			return null;
		}

		public const int activeCurer = 200113; // 激活伙伴的ID
		public static GameInfo_Config gameinfoConfig = new GameInfo_Config();
		public static GameInfoVersion gameversion = new GameInfoVersion();
		public static GameInfo info = new GameInfo();
		public static GameInfo_Story info_story = new GameInfo_Story();
		public static GameInfo_Reward rewards = new GameInfo_Reward();
		public static GameInfo_Sign sign = new GameInfo_Sign();
		public static GameInfo_Equip equip = new GameInfo_Equip();
		public static GameInfo_EnemyProperty enemyProperty = new GameInfo_EnemyProperty();
		public static BadWord badword = new BadWord();

		public static int sweepTicketItemID = 110002;
		public static int remedyCardID = 110001;
		public static int washStoneID = 200001;
		public static int washOrangeStoneID = 200101;
		public static int OriginStoneID = 200076;
		public static int ChangeNameCardID = 200071;
		public static int BallonID = 200070;
		public static int minAddSkillID = 930001;
		public static int maxAddSkillID = 930026;
		public static int TransferCardID = 200112;
		public static int StarTransferCardID = 200114;
		//数据表文件名
		public const string card2_gameinfo_bin = "gameinfo.base.bin";
		public const string card2_version_bin = "gameinfo.version.bin";
		public const string card2_story_bin = "gameinfo.story.bin";
		public const string card2_reward_bin = "gameinfo.reward.bin";
		public const string card2_gameinfoconfig_dat = "gameinfo.config.bin";
		public const string card2_sign_bin = "gameinfo.sign.bin";
		public const string card2_equip_bin = "gameinfo.equip.bin";
		public const string card2_enemy_bin = "gameinfo.enemy.bin";
		public const string card2_badword_bin = "gameinfo.badword.bin";
		public const string card2_login_dat = "login.dat";
		public const string card2_login_review_dat = "login_review.dat";

		public static string card2_local_dir
		{
			get { return AppInfo.Get().GetPath("documents/"); }
		}

		public static string card2_local_dir_ios
		{
			get { return UnityEngine.Application.persistentDataPath + "/"; }
		}

		//登录信息

		private static LoginRequest _loginInfo = new LoginRequest();

		public const int LOGIN_DEGIT_PASSWORD = 8;// 密码位数
		public const int LOGIN_DEGIT_DEVICE_ID = 15;// 设备名字符（去除字母）截取位数
		
		public static void SetAccountInfo(string username, string pw)
		{
			_loginInfo.name = username;
			_loginInfo.password = pw;

			if (!Directory.Exists(card2_local_dir)) 
			{
				UnityEngine.Debug.Log("SaveLocalData().Create Directory " + card2_local_dir);
				Directory.CreateDirectory(card2_local_dir);
			}
			
			try
			{
				var sysdata = StateLoading.share.systemResponse;
				if (sysdata != null && sysdata.review)
				{
					File.WriteAllBytes(card2_local_dir + card2_login_review_dat, GenericHelper.ProtoRuntimeSerialize<LoginRequest>(_loginInfo));
				}
				else
				{
					File.WriteAllBytes(card2_local_dir + card2_login_dat, GenericHelper.ProtoRuntimeSerialize<LoginRequest>(_loginInfo));
				}
			}
			catch (Exception exception)
			{
				UnityEngine.Debug.LogError("SaveLocalData to" + card2_local_dir + ":" + exception.Message);
			}
		}
		
		public static string CreateAccountName()
		{
			string account_name = string.Empty;
			string device_name = SystemInfo.deviceUniqueIdentifier;
			char[] chs = device_name.ToCharArray();
			foreach (char ch in chs)
			{
				if (Char.IsLetterOrDigit(ch))
				{
					account_name += ch;
				}
				if (account_name.Length >= LOGIN_DEGIT_DEVICE_ID)
				{
					break;
				}
			}
			account_name += MyTime.ConvertDateTimeToUnixTime(DateTime.Now);
			return account_name;
		}
		public static string CreateAccountPassword()
		{
			string generated_password = string.Empty;
			generated_password = System.Guid.NewGuid().ToString("N").Substring(0,LOGIN_DEGIT_PASSWORD);
			return generated_password;
		}

		#region 解析
		
		public static bool Deserialize<T>(byte[] bs, ref T out_put)
		{
			bool blockCompleted = true;
			try 
			{
				out_put = GenericHelper.ProtoDeserialize<T>(bs);
				if (out_put == null)
				{
					UnityEngine.Debug.LogError(typeof(T) + " can not be deserialized");
					blockCompleted = false;
				}
			}
			catch(ProtoException e)
			{
				UnityEngine.Debug.LogError("GameInfoDatabase.Deserialize.Exception:" + e.Message);
				blockCompleted = false;
			}
			return blockCompleted;
		}
		
		#endregion 解析

		#region 本地读取相关

		private static byte[] ReadBin(string fileName)
		{
			byte[] buffer = null;
			if (File.Exists(card2_local_dir + fileName))
			{
				buffer = File.ReadAllBytes (card2_local_dir + fileName);
			}
			else
			{
				string path = FileManager.Get().GetAssetPath(fileName);
				buffer = AndroidUtility.readAsset( path );
			}
			return buffer;
		}

		public static void ReadLocalData()
		{
			Logger.Out( typeof(GameInfoDatabase), LogLevel.DEBUG, "ReadLocalData: Local save path:" + card2_local_dir);
			gameversion = null;
			info = null;
			info_story = null;
			rewards = null;
			sign = null;
			equip = null;
			mSignInInfo = null;
			byte[] buffer = null;


			byte[] modelTreeBin = FileManager.Get().GetBytes("modeltree.bin");
			if (modelTreeBin == null || modelTreeBin.Length == 0)
			{
			}
			else
			{
				try
				{
					bool result = false;
					modelTree = new ModelTree();
					result = modelTree.Deserialize(modelTreeBin);
					if (!result)
					{
						UnityEngine.Debug.LogError("model tree cannot deserialize");
					}
				}
				catch (System.Exception)
				{
					modelTree = null;
				}
			}

			if (modelTree == null)
			{
				UnityEngine.Debug.LogError("model tree not found");
			}
			else
			{
				modelTree.Init();
			}

			LoginRequest _localLoginInfo = LoadLocalAccount();
			if (_localLoginInfo != null)
			{
				_loginInfo = _localLoginInfo;
			}
			//**********************************************************************

			try
			{
				buffer = ReadBin( card2_version_bin );
				if (buffer != null)
				{
					gameversion = GenericHelper.ProtoDeserialize<GameInfoVersion>(buffer);
				}
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
			}
			if(gameversion == null)
			{
				gameversion = new GameInfoVersion();
				UnityEngine.Debug.Log("No Version file, all init");
				return;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin (card2_gameinfo_bin);
				if (buffer != null && buffer.Length > 0)
				{
					info = GenericHelper.ProtoDeserialize<GameInfo>(buffer);
				}
				else
					gameversion.gbase = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.gbase = 0;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin (card2_story_bin);
				if (buffer != null && buffer.Length > 0)
				{
					info_story = GenericHelper.ProtoDeserialize<GameInfo_Story>(buffer);
				}
				else
					gameversion.story  = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.story = 0;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin (card2_reward_bin);
				if (buffer != null && buffer.Length > 0)
				{
					rewards = GenericHelper.ProtoDeserialize<GameInfo_Reward>(buffer);
				}
				else
					gameversion.reward = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.reward = 0;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin (card2_gameinfoconfig_dat);
				if (buffer != null && buffer.Length > 0)
				{
					gameinfoConfig = GenericHelper.ProtoDeserialize<GameInfo_Config>(buffer);
				}
				else
					gameversion.config = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.config = 0;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin(card2_badword_bin);
				if (buffer != null && buffer.Length > 0)
				{
					badword = GenericHelper.ProtoDeserialize<BadWord>(buffer);
				}
				else
					gameversion.config = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.config = 0;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin (card2_sign_bin);
				if (buffer != null && buffer.Length > 0)
				{
					sign = GenericHelper.ProtoDeserialize<GameInfo_Sign>(buffer);
				}
				else
					gameversion.sign = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.sign = 0;
			}
			//**********************************************************************
			try
			{
				buffer = null;
				buffer = ReadBin (card2_equip_bin);
				if (buffer != null && buffer.Length > 0)
				{
					equip = GenericHelper.ProtoDeserialize<GameInfo_Equip>(buffer);
				}
				else
					gameversion.equip = 0;
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
				gameversion.equip = 0;
			}

			ClearCache ();

			if(gameversion == null || info == null || info_story == null || rewards == null || gameinfoConfig == null || sign == null || equip == null)
			{
				gameversion = new GameInfoVersion();
				Logger.Out( typeof(GameInfoDatabase), LogLevel.DEBUG, "GameInfoDatabase.ReadLocalData: Read local data failed");
				return;
			}
		}

		#endregion




		#region Account
		public static LoginRequest loginInfo
		{
			get { return _loginInfo; }
		}

		public static bool ExitsAccountInfo()
		{
			return loginInfo != null;
		}
		
		public static void GetLocalAccount(out string accountName,out string accountPw)
		{

			accountName = string.Empty;
			accountPw = string.Empty;
			LoginRequest _localLoginInfo = LoadLocalAccount();
			if (_localLoginInfo != null)
			{
				accountName = string.Copy(_localLoginInfo.name);
				accountPw = string.Copy(_localLoginInfo.password);
			}


		}

		private static LoginRequest LoadLocalAccount()
		{

			LoginRequest local_login_info = null;
			byte[] buffer = null;
			try
			{

				string path = "";
				string cache_path = "";
				SystemResponse response = StateLoading.share.systemResponse;

				if (response != null && response.review)
				{
					path = card2_local_dir + card2_login_review_dat;	
					cache_path = GameInfoDatabase.card2_local_dir_ios + GameInfoDatabase.card2_login_review_dat;
				}
				else
				{
					path = card2_local_dir + card2_login_dat;	
					cache_path = GameInfoDatabase.card2_local_dir_ios + GameInfoDatabase.card2_login_dat;
				}

				if (File.Exists(path))
				{
					buffer = File.ReadAllBytes(path);
				}
				if (buffer != null)
				{
					local_login_info = GenericHelper.ProtoDeserialize<LoginRequest>(buffer);
				}
				Logger.Out("[GameInfoDatabase] LoginPath:" + path + "," + cache_path, LogLevel.DEBUG);
			}
			catch (Exception exception)
			{
				UnityEngine.Debug.LogWarning(exception.Message);
			}
			return local_login_info;
		}
		#endregion

		#region save
		
		public static void SaveLocalData()
		{
			if(!Directory.Exists(card2_local_dir))
			{
				UnityEngine.Debug.Log("SaveLocalData().Create Directory "+card2_local_dir);
				Directory.CreateDirectory(card2_local_dir);
			}
			
			try
			{
				File.WriteAllBytes(card2_local_dir+card2_version_bin,GenericHelper.ProtoRuntimeSerialize<GameInfoVersion>(gameversion));
				File.WriteAllBytes(card2_local_dir+card2_story_bin,GenericHelper.ProtoRuntimeSerialize<GameInfo_Story>(info_story));
				File.WriteAllBytes(card2_local_dir+card2_gameinfo_bin,GenericHelper.ProtoRuntimeSerialize<GameInfo>(info));
				File.WriteAllBytes(card2_local_dir+card2_reward_bin,GenericHelper.ProtoRuntimeSerialize<GameInfo_Reward>(rewards));
				File.WriteAllBytes(card2_local_dir+card2_gameinfoconfig_dat,GenericHelper.ProtoRuntimeSerialize<GameInfo_Config>(gameinfoConfig));
				File.WriteAllBytes(card2_local_dir+card2_badword_bin,GenericHelper.ProtoRuntimeSerialize<BadWord>(badword));
				File.WriteAllBytes(card2_local_dir+card2_sign_bin,GenericHelper.ProtoRuntimeSerialize<GameInfo_Sign>(sign));
				File.WriteAllBytes(card2_local_dir+card2_equip_bin,GenericHelper.ProtoRuntimeSerialize<GameInfo_Equip>(equip));
				SetSuitInfos();
				SetRelationInfos();
			}
			catch(Exception exception)
			{
				UnityEngine.Debug.LogError("SaveLocalData to " + card2_local_dir + ":" + exception);
			}
		}
		
		#endregion

		#region work with relation

		private static Dictionary<int, CardsRelationInfo> relationInfos = new Dictionary<int, CardsRelationInfo>();

		private static void SetRelationInfos()
		{
			if (info == null || info.relation == null)
			{
				return;
			}

			relationInfos.Clear();
			foreach (var relation in info.relation)
			{
				AddRelation(relation.condition1, relation);
				AddRelation(relation.condition2, relation);
				AddRelation(relation.condition3, relation);
				AddRelation(relation.condition4, relation);
			}
			foreach (var relationInfo in relationInfos.Values)
			{
				relationInfo.Check();
			}
		}
		private static void AddRelation(int cardId, Relation relation)
		{
			if (cardId <= 0)
			{
				return;
			}

			var card = FindCard(cardId);
			if (card == null)
			{
				UnityEngine.Debug.LogError(string.Format("Not found card (id = {0}) in relation", cardId));
				return;
			}

			var relationInfo = GetRelationInfo(cardId);

			if (relationInfo != null)
			{
				relationInfo.AddRelation(relation);
			}
		}
		private static CardsRelationInfo GetRelationInfo(int cardId)
		{
			if (relationInfos.ContainsKey(cardId))
			{
				return relationInfos[cardId];
			}

			var relationInfo = new CardsRelationInfo(cardId);
			relationInfos[cardId] = relationInfo;
			return relationInfo;
		}
		public static CardsRelationInfo FindRelationInfo(int cardId)
		{
			CardsRelationInfo relationInfo = null;
			relationInfos.TryGetValue(cardId, out relationInfo);
			return relationInfo;
		}
		public static Relation FindRelation(int relationId)
		{
			if (info == null || info.relation == null)
			{
				return null;
			}
			Relation relation = info.relation.Find( delegate(Relation x)
			                                       {
				return x.id == relationId;
			});
			return relation;
		}

		#endregion

		#region work with suit

		private static Dictionary<int, SuitInfo> suit = new Dictionary<int, SuitInfo>();
		public static SuitInfo FindSuit(int suitId)
		{
			SuitInfo suitInfo = null;
			suit.TryGetValue(suitId, out suitInfo);
			return suitInfo;
		}
		private static void SetSuitInfos()
		{
			if (equip == null || equip.equip == null || equip.equipSuit == null)
			{
				return;
			}

			suit.Clear();
			foreach (var item in equip.equipSuit)
			{
				var suitId = item.id;
				if (suit.ContainsKey(suitId))
				{
					Logger.Out("duplicated suit id: " + suitId, LogLevel.ERROR);
					continue;
				}
				var suitInfo = new SuitInfo();
				suitInfo.ID = suitId;
				suitInfo.EquipSuit = item;
				List<Equip> mEquips = equip.equip.FindAll(delegate(Equip x) { return x.suit == suitId; });
				if (mEquips == null || mEquips.Count == 0)
				{
					Logger.Out("not found equip for suit id: " + suitId, LogLevel.ERROR);
					continue;
				}
				suitInfo.Equips = mEquips;
				suitInfo.Equips.Sort(delegate (Equip x, Equip y)
				{
					if (x.quality == y.quality)
					{
						return x.site.CompareTo(y.site);
					}

					return x.quality.CompareTo(y.quality);
				});

				int curQuality = 0;
				foreach (var equipItem in suitInfo.Equips)
				{
					if (curQuality == 0)
					{
						curQuality = equipItem.quality;
					}

					if (curQuality != equipItem.quality)
					{
						break;
					}

					suitInfo.Slots.Add(equipItem);
				}
				suit.Add(suitId, suitInfo);
			}
		}

		#endregion

		#region Database4(RunTime)

		public static Card FindCard(long card_id)
		{
			Card card = info.card.Find(delegate(Card c){return c.id == card_id;});
			if (card == null) {
				Logger.Out(typeof(GameInfoDatabase),LogLevel.WARNING,"card id not found: " + card_id);
			}
			return card;
		}

		public static Title FindTitle(long title_id)
		{
			Title title = info.title.Find(delegate(Title title2){return title2.id == title_id;});
			if (title == null) {
				Logger.Out(typeof(GameInfoDatabase),LogLevel.WARNING,"Title id not found: " + title_id);
			}
			return title;
		}

		public static Item FindScrapByCard(int card_id)
		{
			Item item = info.item.Find(delegate (Item find) { return find.object_id == card_id && find.type == (int)RewardType.Scrap; });
			if (item == null) {
				Logger.Out(typeof(GameInfoDatabase),LogLevel.WARNING,"scrap not found: " + card_id);
			}
			return item;
		}


		public static StoryStage FindStage(int id)
		{
			StoryStage stage = info_story.storyStage.Find(delegate(StoryStage s){return s.id == id;});
			return stage;
		}


		public static StoryStage FindNormalStage(string prefix)
		{
			StoryStage stage = info_story.storyStage.Find(delegate(StoryStage x) { return x.prefix_name().Trim() == prefix && x.chapter_id < 100; });//因为 精英战使用的  章节id 大于100
			return stage;
		}
	
		/// <summary>
		/// 精英战
		/// </summary>
		/// <returns>The difficult stage.</returns>
		/// <param name="prefix">Prefix.</param>
		public static StoryStage FindDifficultStage(string prefix)
		{
			StoryStage stage = info_story.storyStage.Find(delegate(StoryStage x) { return x.prefix_name().Trim() == prefix && x.chapter_id > 100; });//因为 精英战使用的  章节id 大于100
			return stage;
		}
		
		public static StoryStage FindStoryFromOrder(int chapterId,int stageId)
		{
			StoryStage stage = info_story.storyStage.Find(delegate(StoryStage s) { return s.chapter_id == chapterId && s.stage_id == stageId; });
			return stage;
		}

		public static ChallengeBuffConfig FindCrusadeBuff(int buffId)
		{
			ChallengeBuffConfig buff =  info.challengeBuffConfig.Find(delegate(ChallengeBuffConfig s) { return s.id == buffId; });
			return buff;
		}
		/// <summary>
		/// 证道关卡
		/// </summary>
		/// <returns>The proving story.</returns>
		public static StoryStage FindProvingStory()
		{
			StoryStage stage = info_story.storyStage.Find(delegate(StoryStage s) { return s.is_challenge == (int)StageType.StageType_Proving; });
			return stage;
		}

		private static StoryStage findLawchaosStage(int playerLevel, int lawOrchaos, int diff = 1)
		{
			StoryStage stage = null;
			List<StoryStage> tmpStage = info_story.storyStage.FindAll(delegate(StoryStage s) 
			                                                          { 
				return s.is_challenge == (int)ChallengeType.LawChaosBattle && s.locklevel == playerLevel && s.chapter_id == lawOrchaos && s.difficulty == diff; 
			});
			int index = tmpStage.Count <= 0 ? -1 : UnityEngine.Random.Range(0, tmpStage.Count);
			if(index != -1)
				stage = tmpStage[index];
			return stage;
		}

		public static List<StoryStage> FindLawchaosData(int spriteType, int playerLevel)
		{
			int lawOrchaos = 6100;

			if (spriteType < 0)
			{
				lawOrchaos = 6000;
			}

			List<StoryStage> stage = new List<StoryStage>();
			StoryStage tmpOne = findLawchaosStage(playerLevel, lawOrchaos, 1);
			if(tmpOne != null)
			{
				stage.Add(tmpOne);
			}
			StoryStage tmpTwo = findLawchaosStage(playerLevel, lawOrchaos, 2);
			if(tmpTwo != null)
			{
				stage.Add(tmpTwo);
			}
			StoryStage tmpThree = findLawchaosStage(playerLevel, lawOrchaos, 3);
			if(tmpThree != null)
			{
				stage.Add(tmpThree);
			}
			return stage;
		}

		public static StoryScene FindStoryScene(int storyid)
		{
			StoryScene storyScene = info_story.storyScene.Find(delegate(StoryScene s) {return s.story_id == storyid;});
			return storyScene;
		}

		public static StoryScene FindBossScene(int storyid)
		{
			StoryScene targetScene = new StoryScene();
			foreach (var scene in info_story.storyScene)
			{
				if (storyid == scene.story_id)
				{
					targetScene = scene;
				}
			}
			return targetScene;
		}

		public static List<StoryScene> EchoStoryScene(int storyid)
		{
			List<StoryScene> storyScenes = new List<StoryScene>();
			foreach (var scene in info_story.storyScene)
			{
				if (scene.story_id == storyid)
				{
					storyScenes.Add(scene);
				}
			}
			return storyScenes;
		}

		public static StoryStage[] FindStories(int chapterId, int difficulty = 1)
		{
			List<StoryStage> list = new List<StoryStage>();
			for (int i = 0; i < info_story.storyStage.Count; i++)
			{
				StoryStage stage = info_story.storyStage[i];
				if (stage.chapter_id == chapterId && stage.difficulty == difficulty)
				{
					list.Add(stage);
				}
			}
			list.Sort(new StoryStageCompare());
			return list.ToArray();
		}

		public static StoryStage FindStory(int chapterId, int stageId, int difficulty)
		{
			StoryStage stage = info_story.storyStage.Find(delegate(StoryStage x) { return x.chapter_id == chapterId && x.stage_id == stageId && x.difficulty == difficulty; });
			return stage;
		}

		public class StoryStageCompare : IComparer<StoryStage>
		{
			public StoryStageCompare()
			{ }

			int IComparer<StoryStage>.Compare(StoryStage a, StoryStage b)
			{
				return a.stage_id.CompareTo(b.stage_id);
			}
		}

		public class StoryFogCompare : IComparer<StoryFog>
		{
			public StoryFogCompare()
			{ }

			int IComparer<StoryFog>.Compare(StoryFog a, StoryFog b)
			{
				return a.story_id.CompareTo(b.story_id);
			}
		}

		public static StoryStage[] FindStoriesWithChapterId(int chapterId)
		{
			StoryStage[] ret = new StoryStage[0];
			try
			{
				List<StoryStage> list = new List<StoryStage>();
				for (int i = 0; i < info_story.storyStage.Count; i++)
				{
					StoryStage stage = info_story.storyStage[i];
					if (stage.chapter_id == chapterId)
					{
						list.Add(stage);
					}
				}
				list.Sort(new StoryStageCompare());
				ret = list.ToArray();
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogError(e + ": chapterId = " + chapterId);
			}
			return ret;
		}

		public static StoryChapter FindChapter(int chapterId)
		{
			StoryChapter chapter = info_story.storyChapter.Find(delegate(StoryChapter x) { return x.id == chapterId; });
			return chapter;
		}

		public static List<RandRewardDetail> FindReward(int rewardid)
		{
			List<RandRewardDetail> details = rewards.randRewardDetail.FindAll(delegate(RandRewardDetail d) { return d.reward_id == rewardid; });
			details.Sort(delegate(RandRewardDetail x, RandRewardDetail y) { return x.id.CompareTo(y.id); });

			return details;
		}

		#region 关卡信息 与 对像（根据奖励包中奖励的所属关联）
		public static List<StageInfo> FindStagesByObject(long objectId, RewardType rewardType)
		{
			List<StageInfo> stageList = new List<StageInfo>();
			List<int> rewardList = new List<int>();

			List<StageInfo> cacheStage = null;
			string key = rewardType.ToString() + "_" + objectId.ToString();
			cacheStage = GetCacheStageInfo(key, cacheObjectInStage);
			if (cacheStage != null)
			{
				return cacheStage;
			}

			List<RandRewardDetail> details = rewards.randRewardDetail.FindAll(delegate(RandRewardDetail d)
			{
				bool ret = d.object_id == objectId && d.type == (int)rewardType && !rewardList.Contains(d.reward_id);
				if (ret)
				{
					rewardList.Add(d.reward_id);
				}
				return ret;
			});

			foreach (int rewardId in rewardList)
			{
				List<StageInfo> tempList = FindStagesByRewardId(rewardId);
				foreach (StageInfo stageInfo in tempList)
				{
					if (!stageList.Contains(stageInfo))
					{
						stageList.Add(stageInfo);
					}
				}
			}
			
			stageList.Sort(delegate(StageInfo x, StageInfo y)
			{
				if (x.IsPass && y.IsPass)
				{
					return y.StoryStage.is_challenge.CompareTo(x.StoryStage.is_challenge);
				}
				return x.StoryStage.id.CompareTo(y.StoryStage.id);
			});

			AddCacheStageInfo(key, cacheObjectInStage, stageList);
			return stageList;
		}

		public static List<StageInfo> FindStagesByEquipSite(int equipsite)
		{
			List<StageInfo> stageList = new List<StageInfo>();
			List<int> rewardList = new List<int>();

			List<StageInfo> cacheStage = null;
			RewardType rewardType = RewardType.Equip;
			string key = rewardType.ToString() + "_" + equipsite.ToString();
			cacheStage = GetCacheStageInfo(key, cacheObjectInStage);
			if (cacheStage != null)
			{
				return cacheStage;
			}
			
			List<RandRewardDetail> details = rewards.randRewardDetail.FindAll(delegate(RandRewardDetail d)
			                                                                  {
				bool ret = d.type == (int)rewardType && !rewardList.Contains(d.reward_id);
				if (ret)
				{
					Equip eq = equip.equip.Find(delegate(Equip x) { return x.id == d.object_id;});
					if(eq != null && eq.site == equipsite)
					{
						rewardList.Add(d.reward_id);
					}
				}
				return ret;
			});

			foreach (int rewardId in rewardList)
			{
				List<StageInfo> tempList = FindStagesByRewardId(rewardId);
				foreach (StageInfo stageInfo in tempList)
				{
					if (!stageList.Contains(stageInfo))
					{
						stageList.Add(stageInfo);
					}
				}
			}
			
			stageList.Sort(delegate(StageInfo x, StageInfo y)
			               {
				if (x.IsPass && y.IsPass)
				{
					return y.StoryStage.is_challenge.CompareTo(x.StoryStage.is_challenge);
				}
				return x.StoryStage.id.CompareTo(y.StoryStage.id);
			});

			AddCacheStageInfo(key, cacheObjectInStage, stageList);
			return stageList;
		}

		public static List<StageInfo> FindStagesByEquipJewel(Equip equip)
		{
			List<StageInfo> stageList = new List<StageInfo>();
			List<int> rewardList = new List<int>();

			List<StageInfo> cacheStage = null;
			RewardType rewardType = RewardType.EquipJewel;
			string key = rewardType.ToString() + "_" + equip.id.ToString();
			cacheStage = GetCacheStageInfo(key, cacheObjectInStage);
			if (cacheStage != null)
			{
				return cacheStage;
			}
			
			
			List<RandRewardDetail> details = rewards.randRewardDetail.FindAll(delegate(RandRewardDetail d)
			                                                                  {
				bool ret = d.type == (int)rewardType && !rewardList.Contains(d.reward_id);
				if (ret)
				{
					EquipJewel equipJewel = FindJewel(d.object_id);
					if(equipJewel != null && StateEquipEnchase.Contains(equipJewel.site, equip.site) && equipJewel.level <= equip.strengthen)
					{
						rewardList.Add(d.reward_id);
					}
				}
				return ret;
			});
			
			foreach (int rewardId in rewardList)
			{
				List<StageInfo> tempList = FindStagesByRewardId(rewardId);
				foreach (StageInfo stageInfo in tempList)
				{
					if (!stageList.Contains(stageInfo))
					{
						stageList.Add(stageInfo);
					}
				}
			}
			
			stageList.Sort(delegate(StageInfo x, StageInfo y)
			               {
				if (x.IsPass && y.IsPass)
				{
					return y.StoryStage.is_challenge.CompareTo(x.StoryStage.is_challenge);
				}
				return x.StoryStage.id.CompareTo(y.StoryStage.id);
			});
			
			AddCacheStageInfo(key, cacheObjectInStage, stageList);
			return stageList;
		}
		
		public static List<StageInfo> FindStagesByRewardId(int rewardId)
		{
			List<StageInfo> infos = new List<StageInfo>();
			if (GameRuntimeData.StoryInfo.BossGlobalRewardStageInfos.ContainsKey(rewardId))
			{
				infos.AddRange(GameRuntimeData.StoryInfo.BossGlobalRewardStageInfos[rewardId]);
			}
			if (GameRuntimeData.StoryInfo.FirstRewardStageInfos.ContainsKey(rewardId))
			{
				//在信息中心里，只添加没有通区的关卡
				List<StageInfo> stageInfos = GameRuntimeData.StoryInfo.FirstRewardStageInfos[rewardId].FindAll(delegate(StageInfo x){return !x.IsPass;});
				infos.AddRange(stageInfos);
			}

			return infos;
		}
		#endregion 关卡信息 与 对像
		
		public static StoryEnemy FindBattleEnemy(int enemyid)
		{
			StoryEnemy enemy = info_story.storyEnemy.Find(delegate(StoryEnemy e) { return e.enemy_id == enemyid; });
			return enemy;
		}

		public static Enemy FindEnemy(long enemyid)
		{
			Enemy enemy = info_story.enemy.Find(delegate(Enemy e) { return e.id == enemyid; });
			if (enemy == null) 
			{
				UnityEngine.Debug.LogWarning("can not find enemy id : " + enemyid);
			}
			return enemy;
		}

		//技能解锁颜色
		public static bool IsSkillUnlock(int skillIdx,int cardColor)
		{
			int unlockColor = GameConfig.GetQualityOfSkillUnlock(skillIdx);
			return cardColor >= unlockColor;
		}
		
		/// <summary>
		/// 技能 sheet ，不是buff
		/// </summary>
		/// <returns>The buff.</returns>
		/// <param name="effectid">Effectid.</param>
		public static SkillEffectInfo FindBuff(int effectid)
		{
			return SkillConfigInfo.Share ().GetSkillEffectInfo (effectid);
		}

		//敌人所有信息，非敌人明细
		public static Enemy FindEnemyConfig(long enemyid)
		{
			Enemy enemyConfig = info_story.enemy.Find ((item) => { return item.id == enemyid;});
			return enemyConfig;
		}

		public static Item FindItem(long itemid)
		{
			Item item = info.item.Find(delegate(Item i) { return i.id == itemid; });
			if(item == null) {
				Logger.Out(typeof(GameInfoDatabase),LogLevel.WARNING,"can not find item by id : " + itemid );
			}
			return item;
		}

		public static MagicBox FindMagicBox(int id)
		{
			MagicBox item = info.magicBox.Find(delegate(MagicBox i) { return i.id == id; });
			if(item == null) {
				Logger.Out(typeof(GameInfoDatabase),LogLevel.WARNING,"can not find MagicBox by id : " + id );
			}
			return item;
		}

		public static Equip FindEquip(long equipId)
		{
			Equip found = equip.equip.Find(delegate(Equip e) { return e.id == equipId; });
			return found;
		}

		public static EquipGoods FindEquipGoods(int goodsId)
		{
			EquipGoods goods = info.equipGoods.Find(delegate(EquipGoods s) { return s.id == goodsId; });
			return goods;
		}

		public static Card FindCardByEquipGoodsId(int goodsId)
		{
			EquipGoods goods = FindEquipGoods(goodsId);
			if(goods != null)
			{
				return FindCard(goods.fetters_hero);
			}
			return null;
		}

		public static EquipGoodsConfig FindEquipGoodsConfig(int goodsId, int goodsLevel)
		{
			EquipGoodsConfig config = equip.equipGoodsConfig.Find(delegate (EquipGoodsConfig s)
			{
				return s.equip_goods_id == goodsId && s.level == goodsLevel;
			});
			return config;
		}

		public static List<EquipGoodsConfig> FindEquipGoodsAllConfig(int goodsId)
		{
			return equip.equipGoodsConfig.FindAll(delegate (EquipGoodsConfig s)
			                                      {
				return s.equip_goods_id == goodsId;
			});
		}

		public static int FindGoodsMaxAdvanced(int goodsId)
		{
			List<EquipGoodsConfig> equipList = FindEquipGoodsAllConfig(goodsId);
			int maxLevel = 0;
			for(int i = 0;i < equipList.Count; i++)
			{
				if(maxLevel < equipList[i].level)
				{
					maxLevel = equipList[i].level;
				}
			}
			return maxLevel;
		}

		public static EquipStarConfig FindEquipStarConfig(int equipId, int star, int color)
		{
			EquipStarConfig starConfig = equip.equipStarConfig.Find(delegate(EquipStarConfig e) { return e.startequip == equipId && e.star == star && e.endequip == color; });
			return starConfig;
		}

		public static EquipWashing FindEquipWashing(int quality, string name, int wash_value)
		{
			EquipWashing washing = equip.equipWashing.Find (delegate (EquipWashing e) 
			                                              { return e.quality == quality && e.attr == name && e.max_low >= Mathf.Abs(wash_value) && e.min_low <= Mathf.Abs(wash_value); });
			return washing;
		}
		
		public static EquipWashingSkill FindEquipWashingSkill(int skillid, int skilllevel)
		{
			EquipWashingSkill washingSkill = equip.equipWashingSkill.Find (delegate (EquipWashingSkill e) 
			                                                        { return e.skill_id == skillid && e.skill_level == skilllevel; });
			return washingSkill;
		}

		public static int FindMaxWashValue(int quality, string name)
		{
			int maxValue = 0;

			foreach (EquipWashing washing in equip.equipWashing)
			{
				if (washing.quality == quality && washing.attr == name)
				{
					maxValue = maxValue > washing.max_low ? maxValue : washing.max_low;
				}
			}
			return maxValue;
		}

		public static CardStarConfig FindStarConfig(int star)
		{
			CardStarConfig csc = info.cardStarConfig.Find(delegate(CardStarConfig c) { return c.star == star; });
			return csc;
		}

		public static CardGrow FindCardGrow(long cardid,int star)
		{
			CardGrow cg = info.cardGrow.Find (delegate (CardGrow x) { 
				return x.card_id == cardid && x.star == star; 
			});
			
			//防止空指针报错，找不到，就创建一个空的
			if (cg == null)
			{
				Logger.Out("can not find card grow, card id : " + cardid + " star: " + star + " , create a new empty card grow.", LogLevel.ERROR);
				cg = new CardGrow ();
			}
			return cg;
		}

		public static CardAdvance FindCardAdvance(long cardid,int color)
		{
			CardAdvance cg = info.cardAdvance.Find (delegate (CardAdvance x) { 
				return x.card_id == cardid && x.color == color; 
			});
			
			//防止空指针报错，找不到，就创建一个空的
			if (cg == null)
			{
				Logger.Out("can not find card advance, card id : " + cardid + " color: " + color + " , create a new empty card grow.", LogLevel.ERROR);
				cg = new CardAdvance ();
			}
			return cg;
		}

		public static CardColorGrowConfig FindCardColorGrowConfig(long cardId,int color,int site)
		{
			CardColorGrowConfig csc = info.cardColorGrowConfig.Find (delegate (CardColorGrowConfig x) { 
				return x.card_id == cardId && x.color == color && x.site == site; 
			});
			
			return csc;
		}

		public static CardTransfer FindCardTransfer(int cardid,int type,string sourcegrowth,string targetgrowth,int sourcestar = 0,int targetstar = 0)
		{
			List<int> cardids = new List<int>();
			foreach (CardTransfer cgc in info.cardTransfer) 
			{
				if(cgc.type == type)
				{
					cardids.Add(cgc.card_id);
				}
			}
			CardTransfer ct = info.cardTransfer.Find (delegate (CardTransfer csc) { 
				if(csc.sourcestar == 0 && csc.targetstar == 0)
				{
					if (cardids.Contains(cardid))
					{
						return csc.card_id == cardid && csc.type == type && csc.sourcegrowth == sourcegrowth && csc.targetgrowth == targetgrowth;
					}
					else
					{
						if(csc.card_id > 0)
							return csc.card_id == cardid && csc.type == type && csc.sourcegrowth == sourcegrowth && csc.targetgrowth == targetgrowth;
						else
							return csc.type == type && csc.sourcegrowth == sourcegrowth && csc.targetgrowth == targetgrowth;
					}
				}
				else
				{
					if (cardids.Contains(cardid))
					{
						return csc.card_id == cardid && csc.type == type && csc.sourcegrowth == sourcegrowth && csc.targetgrowth == targetgrowth && csc.sourcestar == sourcestar && csc.targetstar == targetstar;
					}
					else
					{
						if(csc.card_id > 0)
							return csc.card_id == cardid && csc.type == type && csc.sourcegrowth == sourcegrowth && csc.targetgrowth == targetgrowth && csc.sourcestar == sourcestar && csc.targetstar == targetstar;
						else
							return csc.type == type && csc.sourcegrowth == sourcegrowth && csc.targetgrowth == targetgrowth && csc.sourcestar == sourcestar && csc.targetstar == targetstar;
					}
				}
			});
			
			return ct;
		}

		public static CardColorGrowConfig[] FindCardColorGrowArray(long cardId, int color)
		{
			List<CardColorGrowConfig> config = new List<CardColorGrowConfig>();

			config = info.cardColorGrowConfig.FindAll (delegate (CardColorGrowConfig x) { 
				return x.card_id == cardId && x.color == color; 
			});

			if(config.Count <= 0)
			{
				Logger.Out("can not find card color grow, card id : " + cardId + ", color : " + color, LogLevel.ERROR);
			}
			else
			{
				config.Sort (delegate (CardColorGrowConfig x, CardColorGrowConfig y) {
					return x.site.CompareTo (y.site);
				});
			}

			if (config != null && config.Count > 0)
				return config.ToArray ();

			return null;
		}

		public static UserLevel FindUserLevel(int lv)
		{
			UserLevel ul = info.userLevel.Find(delegate (UserLevel x) { 
				return x.level == lv; 
			});

			return ul;
		}
		#region 查询技能/buff信息

		public static SkillEffectInfo FindSkillEffectInformation(int skillid)
		{
			
			SkillDataInfo sdi = SkillConfigInfo.Share ().GetSkillDataInfo (skillid);
			SkillEffectInfo effectInfo = null;
			if (sdi.condition == (int)ConditionType.Passive) 
			{
				effectInfo = FindBuff (skillid);
				if(effectInfo.effect_type != 0){
					effectInfo = null;
				}
			}
			if (effectInfo == null) 
			{
				effectInfo = new SkillEffectInfo();
			}

			return effectInfo;
		}
		#endregion




		public static Shop FindShop(int shopid)
		{
			Shop shop = info.shop.Find(delegate(Shop i) { return i.id == shopid; });
			return shop;
		}
		
		public static Rune FindRune(long runeId)
		{
			Rune rune = info.rune.Find(delegate(Rune r) { return r.id == runeId; });
			return rune;
		}
		#region Database5
		public static StoryEvent FindStoryEvent(int eventid)
		{
			StoryEvent storyEvent = info.storyEvent.Find(delegate(StoryEvent i) { return i.id == eventid; });
			return storyEvent;
		}
	
		
		public static ShopRefresh FindRefreshShop(int type, int time)
		{
			int maxTime = -1;
			ShopRefresh shopRefresh = null;
			foreach (ShopRefresh sr in info.shopRefresh)
			{
				//时间匹配上了限时商店,直接返回,否则找最大可用配置
				if (sr.type == type)
				{
					if (sr.time == time)
					{
						shopRefresh = sr;
						break;
					}

					if (sr.time > maxTime)
					{
						maxTime = sr.time;
						shopRefresh = sr;
					}
				}
			}

			if(shopRefresh == null){
				Logger.Out(typeof(GameInfoDatabase), LogLevel.WARNING, "shop refresh not found, type : " + type + " time : " + time);
			}
			return shopRefresh;
		}

		//查看人物配置中，有没有对应的表id，得到竞技场奖励ID
		public static RewardArena FindArenaReward(int type,int rank, int dan=0)
		{
			int danMax = info.pvpStage.Count;
			if (dan > info.pvpStage.Count)
			{
				dan = info.pvpStage.Count;
			}
			RewardArena reward = info.rewardArena.Find(delegate(RewardArena r)
			                                           {
				if (type <= 0)	return false;
				
				if (type == (int)ArenaType.NormalArena || type == (int)ArenaType.SportArena || 
					type == (int)ArenaType.SkillArena || type == (int)ArenaType.CrossArena ||
				    type == (int)ArenaType.SectArena)
				{
					return type == r.type && rank >= r.min_rank && rank <= r.max_rank;
				}
				else if (type == (int)ArenaType.Script)
				{
					if (rank <= 20)
					{
						if (dan >= danMax)
						{
							return type == r.type && rank >= r.min_rank && rank <= r.max_rank;
						}
						else
						{
							return type == r.type && dan == r.dan && r.min_rank == 0 && r.max_rank == 0;
						}
					}
					else
					{
						return type == r.type && dan == r.dan && r.min_rank == 0 && r.max_rank == 0;
					}
				}
				else if ((ArenaType)type == ArenaType.Summit)
				{
					return type == r.type && r.dan == dan;
				}
				return false;
			} );
			return reward;
		}

		public static List<RewardArena> FindArenaReward1(int type)
		{
			return info.rewardArena.FindAll(delegate(RewardArena s)
			                                {
				return type == s.type;
			});
		}
		
		public static RewardPvpScoreArena[] FindRewardPvpScoresByType(int type)
		{
			List<RewardPvpScoreArena> list = new List<RewardPvpScoreArena> ();
			foreach (RewardPvpScoreArena reward_score in info.rewardPvpScoreArena)
			{
				if (reward_score.type == type && reward_score.season==GameRuntimeData.userinfo.scorepvp_season) 
				{
					list.Add(reward_score);
				}
			}
			return list.ToArray();
		}
		
		
		public static RewardPvpScoreArena[] FindRewardWorldBossByType(int type)
		{
			List<RewardPvpScoreArena> list = new List<RewardPvpScoreArena> ();
			foreach (RewardPvpScoreArena reward_score in info.rewardPvpScoreArena)
			{
				if (reward_score.type == type && reward_score.season==GameRuntimeData.userinfo.woldboss_season) 
				{
					list.Add(reward_score);
				}
			}
			return list.ToArray();
		}

		public static RewardPvpScoreArena[] FindRewardLawchaosByType(int type)
		{
			List<RewardPvpScoreArena> list = new List<RewardPvpScoreArena> ();
			foreach (RewardPvpScoreArena reward_score in info.rewardPvpScoreArena)
			{
				if (reward_score.type == type && reward_score.season==1) 
				{
					list.Add(reward_score);
				}
			}
			return list.ToArray();
		}

		public static List<RewardPvpScoreArena> FindListRewardPvpScoresByType(int type)
		{
			List<RewardPvpScoreArena> list=new List<RewardPvpScoreArena> ();
			foreach (RewardPvpScoreArena reward_score in info.rewardPvpScoreArena)
			{
				if (reward_score.type == type && reward_score.season==GameRuntimeData.userinfo.scorepvp_season) 
				{
					list.Add(reward_score);
				}
			}
			return list;
		}
		
		/// <summary>
		/// Finds the arena rewards by type.
		/// </summary>
		/// <returns>竞技场Pvp段位配置信息</returns>
		/// <param name="type">Type.</param>
		public static RewardArena[] FindArenaRewardsByType(int type)
		{
			List<RewardArena> list = new List<RewardArena>();
			foreach (RewardArena reward in info.rewardArena)
			{
				if (reward.type == type)
				{
					list.Add(reward);
				}
			}
			return list.ToArray();
		}
		/// <summary>
		/// 军团副本 关联 奖励包ID
		/// </summary>
		/// <returns>The union boss reward identifier.</returns>
		/// <param name="bosslevel">Bosslevel.</param>
		public static int FindUnionBossRewardid(int bosslevel)
		{
			int rewardId = 0;
			int nBossConficCount =0;
			foreach (RewardBoss rewardBoss in info.rewardBoss) 
			{
				nBossConficCount ++;
			}
			if(bosslevel > nBossConficCount)
			{
				bosslevel = nBossConficCount;
			}
			rewardId = info.rewardBoss.Find(delegate (RewardBoss x) { return x.boss_level == bosslevel; }).reward_id;
			
			return rewardId;
		}

		#endregion

		public static Task FindTask(int taskID)
		{
			Task task = info.task.Find(delegate(Task x) { return x.id == taskID;});
			return task;
		}

		
		public static PvpStage FindPvpStage(int id)
		{
			PvpStage s = info.pvpStage.Find(delegate (PvpStage s2) { return s2.id == id; });
			return s;
		}

		public static int FindRuneUpgradeGoldCost(int upgrade)
		{
			int goldCost = 0;
			if (upgrade < gameinfoConfig.colorUpgradeConfig.Count)
			{
				int index = UnityEngine.Mathf.Max(0, upgrade - 1);
				goldCost = gameinfoConfig.colorUpgradeConfig[index];
			}
			else
			{
				Logger.Out("rune upgrade gold cost not found ! upgrade : " + upgrade, LogLevel.ERROR);
			}
			return goldCost;
		}


		public static SkillLevel FindSkillUpgradeCost(int skillId,int skillLevel)
		{
			if (skillLevel > 60)
			{
				UnityEngine.Debug.LogError("skill level too big: " + skillId + " lv." + skillLevel);
				return null;
			}

			SkillLevel skill = null;
			
			skill = info.skillLevel.Find(delegate(SkillLevel x) { return x.skill_id == skillId && x.level == skillLevel; });
			if (skill == null)
			{
				Logger.Out("Can not find skill level ! Id : " + skillId + " level : " + skillLevel, LogLevel.ERROR);
			}
			return skill;
		}
		
		/// <summary>
		/// 判定 抽卡表 里 是否有这个卡 或 其他  殿堂：75000到75999 神秘：76000到76999
		/// </summary>
		/// <returns><c>true</c>, if containing in draw card was ised, <c>false</c> otherwise.</returns>
		/// <param name="itemId">Item identifier.</param>
		/// <param name="itemType">Item type.</param>
		public static bool IsContainInDrawCard(long itemId,RewardType itemType)
		{
			bool ret = false;
			if(itemType == RewardType.CardPart)
			{
				itemType = RewardType.Card;
			}
			List<RandRewardDetail> details = rewards.randRewardDetail.FindAll(delegate(RandRewardDetail d) { return d.object_id == itemId && d.type == (int)itemType && (( d.reward_id >= 75000 && d.reward_id <= 75999) || ( d.reward_id >= 76000 && d.reward_id <= 76999)); });
			ret = (details != null && details.Count > 0);
			return ret;
		}

		public static bool IsContainInDrawCardWithEquipSite(int site, RewardType itemType)
		{
			bool ret = false;
			if(itemType == RewardType.CardPart)
			{
				itemType = RewardType.Card;
			}
			List<RandRewardDetail> details = rewards.randRewardDetail.FindAll(delegate(RandRewardDetail d) 
			                                                                  { 
				Equip _equip = equip.equip.Find(delegate(Equip x) { return x.id == d.object_id;});
				return  _equip != null && _equip.site == site && d.type == (int)itemType && (( d.reward_id >= 75000 && d.reward_id <= 75999) || ( d.reward_id >= 76000 && d.reward_id <= 76999));
			});
			ret = (details != null && details.Count > 0);
			return ret;
		}
		
		/// <summary>
		/// 判定 该模型是否存在  黑市  红尘市藏宝阁 （召唤不需要）
		/// </summary>
		/// <returns><c>true</c>, if containing in market was ised, <c>false</c> otherwise.</returns>
		/// <param name="shopType">Shop type.</param>
		/// <param name="itemId">Item identifier.</param>
		/// <param name="itemType">Item type.</param>
		public static bool IsContainInMarket(ShopRefreshType shopType, long itemId, RewardType itemType, string itemName ="")
		{
			bool ret = false;
			int goodsType = (int)itemType;
			int marketType = (int)shopType;
			if(shopType==ShopRefreshType.SummonShopRefreshType){
				//召唤不能是未拥有的
				if(itemType==RewardType.CardPart){
					UserCardData userCardData=GameRuntimeData.FindUserCardWithCardID(itemId);
					ret =userCardData!=null;
				}
				return ret;
			}
			Shop s =info.shop.Find(delegate (Shop i) { return i.itemid == itemId && i.type == marketType && i.goodstype == goodsType; });
			ret = s == null ? false : true;
			return ret;
		}

		public static bool IsContainInMarketWithEquipSite(ShopRefreshType shopType, int site, RewardType itemType, string itemName ="")
		{
			bool ret = false;
			int goodsType = (int)itemType;
			int marketType = (int)shopType;
			if(shopType==ShopRefreshType.SummonShopRefreshType){
				return ret;
			}
			Shop s =info.shop.Find(delegate (Shop i) 
			                       {
				Equip _equip = equip.equip.Find(delegate(Equip x) { return x.id == i.itemid;});
				return _equip != null && _equip.site == site && i.type == marketType && i.goodstype == goodsType;
									});
			ret = s == null ? false : true;
			return ret;
		}
		
		public static bool IsContainInMarketWithEquipJewel(ShopRefreshType shopType, Equip equip, RewardType itemType, string itemName ="")
		{
			bool ret = false;
			int goodsType = (int)itemType;
			int marketType = (int)shopType;
			if(shopType==ShopRefreshType.SummonShopRefreshType){
				return ret;
			}
			Shop s =info.shop.Find(delegate (Shop i) 
			                       {
				EquipJewel equipJewel = FindJewel(i.itemid);
				return  equipJewel != null && StateEquipEnchase.Contains(equipJewel.site, equip.site) && equipJewel.level <= equip.strengthen && i.type == marketType && i.goodstype == goodsType;
			});
			ret = s == null ? false : true;
			return ret;
		}
		
		/// <summary>
		/// 查询人物配置中 是否有相应的突破阶段
		/// </summary>
		/// <returns>突破阶段</returns>
		/// <param name="id"></param>
		public static StoryStarup FindStarup(int id)
		{
			StoryStarup ss = info_story.storyStarup.Find(delegate(StoryStarup x) { return x.id == id; });
			if(ss == null)
			{
				Logger.Out(string.Format("StoryStarup FindStarup: Can not find id:{0} in storyStarup", id), LogLevel.ERROR);
			}
			return ss;
		}
		
		public static StoryMine FindStoryMine(int mine_id)
		{
			return info.storyMine.Find(delegate (StoryMine x) { return x.id == mine_id; });
		}


		public static QiyuModulesConfig FindQiyuConfig(int id)
		{
		 return	gameinfoConfig.qiyuModulesConfig.Find(delegate (QiyuModulesConfig x) { return x.id==id; });
	
		}
		
		public static RandRewardPack FindRandRewardPack(long id)
		{
			return rewards.randRewardPack.Find(delegate (RandRewardPack x) { return x.id == id; });
		}

		public static EquipJewel FindJewel(long id)
		{
			EquipJewel ej = equip.equipJewel.Find(delegate (EquipJewel x) { return x.id == id; });
			return ej;
		}

		public static BuyItem FindBuyItem(int item_id, int num)
		{
			BuyItem item = info.buyItem.Find(delegate (BuyItem x) { return x.item_id == item_id && x.num == num; });
			if(item == null)
			{
				foreach(BuyItem buyitem in info.buyItem)
				{
					if(buyitem.item_id == item_id && buyitem.num > 0)
					{
						item = new BuyItem();
						int singleCost = buyitem.cost_num / buyitem.num;
						
						item.item_id = item_id;
						item.cost_type = buyitem.cost_type;
						item.num = num;
						item.cost_num = singleCost * num;
						break;
					}
				}
			}
			return item;
		}

		public static List<BuyItem> FindBuyItemNew(int item_id)
		{
			List<BuyItem> list = new List<BuyItem>();
			foreach (BuyItem buyitem in info.buyItem)
			{
				if (buyitem.item_id == item_id && buyitem.num > 0)
				{
					list.Add(buyitem);
				}
			}
			return list;
		}

		public static BuyItem[] FindBuyItems(int item_id)
		{
			List<BuyItem> list = new List<BuyItem>();
			foreach (BuyItem buyitem in info.buyItem)
			{
				if (buyitem.item_id == item_id && buyitem.num > 0)
				{
					list.Add(buyitem);
				}
			} 
			return list.ToArray();
		}

		public static EquipStrengthen GetEquipStrength(int quality, int times)
		{
			EquipStrengthen strength = equip.equipStrengthen.Find(delegate (EquipStrengthen x) { return x.quality == quality && x.times == times;});
			if (strength == null)
			{
				UnityEngine.Debug.LogError("can not find EquipStrengthen from Equip.quality " + quality + " and times " + times);
			}
			return strength;
		}

		public static MineConfig FindMineConfig( int mineConfigId )
		{
			if (info.mineconfig == null)
				return null;
			return info.mineconfig.Find( delegate (MineConfig x){ return x.id == mineConfigId; } );
		}
		public static WorldBoss FindWorldBoss(int boss_id)
		{
			return info.worldboss.Find(delegate (WorldBoss x) { return x.id == boss_id; });
		}
		
		public static IEnumerator CreateGeocachingEnemies (int storyID)
		{
			if (enemyProperty == null)
			{
				enemyProperty = new GameInfo_EnemyProperty();
			}
			if (enemyProperty.enemy == null)
			{
				enemyProperty.enemy = new List<EnemyProperty>();
			}
			enemyProperty.enemy.Clear();
			List<StoryEnemy> all_story_enemy_info = info_story.storyEnemy.FindAll((StoryEnemy c) => {return c.story_id == storyID;});
			List<int> enemy_id_list = new List<int>();
			foreach (var t in all_story_enemy_info)
			{
				if (enemy_id_list.Contains(t.enemy_id))
				{
					continue;
				}
				enemy_id_list.Add(t.enemy_id);
			}
			for (int level = 1; level <= gameinfoConfig.baseConfig.gold_rush_enemy_max_level; level++)
			{
				enemyProperty.enemy.AddRange(GetEnemiesProperty(enemy_id_list, storyID, level).ToArray());
				if (level % 10 == 0)
				{
					yield return null;
				}
			}
		}
		
		private static List<EnemyProperty> GetEnemiesProperty(List<int> enemies, int story_id, int enemy_level) 
		{
			List<EnemyProperty> data = new List<EnemyProperty>();
			List<StoryEnemy> all_story_enemy_info = info_story.storyEnemy.FindAll((StoryEnemy c) => {return c.story_id == story_id;});
			foreach (int enemy_id in enemies)
			{
				StoryEnemy storyEnemy =  all_story_enemy_info.Find((StoryEnemy c) => {return  c.enemy_id == enemy_id;});
				if (storyEnemy == null) 
				{
					continue;
				}
				EnemyProperty ep = EnemyDataResponse(enemy_id, storyEnemy, enemy_level);
				if (ep == null) 
				{
					continue;
				}
				data.Add(ep);
			}
			return data;
		}
		
		private static EnemyProperty EnemyDataResponse(int enemy_id, StoryEnemy se, int enemy_level)
		{
			Enemy enemy = info_story.enemy.Find((Enemy c) => {return c.id == enemy_id;});
			if (enemy == null)
			{
				return null;
			}
			EnemyProperty ep = new EnemyProperty();
			if (se != null && !string.IsNullOrEmpty(se.enemy_skills))
			{
				Dictionary<int, int> enemySkills = null;
				try
				{
					enemySkills = JsonMapper.ToObject<Dictionary<int, int>>(se.enemy_skills);
				}
				catch(Exception)
				{
				}
				if (enemySkills != null)
				{
					foreach (int skillId in enemySkills.Keys)
					{
						Skill _skill = new Skill();
						_skill.id = skillId;
						if (ep.skills == null)
						{
							ep.skills = new List<SkillProperty>();
						}
						SkillProperty sp = new SkillProperty();
						sp.skill = _skill;
						sp.summon_skill_level = enemySkills[skillId];
						ep.skills.Add(sp);
					}
				}
			}

			int level = enemy_level < 1 ? 1 : enemy_level;
			ep.level = level;
			ep.enemy_id = enemy_id;
			ep.attack_type = enemy.attack_type; 
			ep.attack_object = enemy.attack_object; 
			ep.immunity_type = enemy.immunity_type; 
			ep.physical_atk = enemy.attack + enemy.attack_grow * level;
			ep.physical_def = enemy.defense + enemy.defense_grow * level; 
			ep.magic_atk = enemy.magic_attack + enemy.magic_attack_grow * level; 
			ep.magic_def = enemy.magic_defense + enemy.magic_defense_grow * level; 
			ep.life = enemy.life + enemy.life_grow * level; 
			ep.crit = enemy.crit + enemy.crit_grow * level;
			ep.dodge = enemy.dodge;
			ep.crit_hurt = enemy.crit_hurt;
			ep.block = enemy.block;
			ep.tough = enemy.tough; 
			ep.hit_rate = enemy.hit_rate; 
			ep.move_speed = enemy.move_speed;
			ep.attack_speed = enemy.attack_speed; 
			ep.attack_delay = enemy.attack_delay; 
			ep.attack_range = enemy.attack_range; 
			ep.view = enemy.view; 
			ep.vocation_id = enemy.vocation_id;
			ep.race = enemy.race; 
			ep.element_id = enemy.element_id; 
			ep.is_boss = enemy.is_boss; 
			ep.ai_type = enemy.ai_type; 
			ep.name = enemy.name; 
			ep.actionname = enemy.actionname; 
			ep.is_shakescreen = enemy.is_shakescreen; 
			ep.is_warning = enemy.is_warning;
			ep.action_interval = enemy.action_interval; 
			ep.fieldofview = enemy.fieldofview;
			return ep;
		}
		
		public static int GetSweepAllowVipLevel()
		{
			int level = -1;
			foreach (var s in info.vip)
			{	
				if(s.clean_allow > 0)
				{
					level = s.vip;
					break;
				}
			}	
			return level ;
		}

		/// <summary>
		/// 当前阵型配置
		/// </summary>
		/// <returns></returns>
		public static Dictionary<int, PVPFormationSetup.TeamProp> GetCurrentTeamProp()
		{
			// 队伍等级
			int teamLevel = GameRuntimeData.GameUserInfo.userInfo.formation_level;
			
			// 获取队伍属性配置
			Card2pb.Formation teamConfig = GameInfoDatabase.info.formation.Find(delegate (Card2pb.Formation s)
			                                                                    { 
				return s.level == teamLevel;
			});
			
			// 队伍属性
			Dictionary<int, PVPFormationSetup.TeamProp> teamPropDict = new Dictionary<int, PVPFormationSetup.TeamProp>();
			if (teamConfig != null)
			{
				teamPropDict.Add(1, new PVPFormationSetup.TeamProp (teamConfig.site_1_type, teamConfig.site_1_value));
				teamPropDict.Add(2, new PVPFormationSetup.TeamProp (teamConfig.site_2_type, teamConfig.site_2_value));
				teamPropDict.Add(3, new PVPFormationSetup.TeamProp (teamConfig.site_3_type, teamConfig.site_3_value));
				teamPropDict.Add(4, new PVPFormationSetup.TeamProp (teamConfig.site_4_type, teamConfig.site_4_value));
				teamPropDict.Add(5, new PVPFormationSetup.TeamProp (teamConfig.site_5_type, teamConfig.site_5_value));
				teamPropDict.Add(6, new PVPFormationSetup.TeamProp (teamConfig.site_6_type, teamConfig.site_6_value));
				teamPropDict.Add(7, new PVPFormationSetup.TeamProp (teamConfig.site_7_type, teamConfig.site_7_value));
				teamPropDict.Add(8, new PVPFormationSetup.TeamProp (teamConfig.site_8_type, teamConfig.site_8_value));
				teamPropDict.Add(9, new PVPFormationSetup.TeamProp (teamConfig.site_9_type, teamConfig.site_9_value));
			}
			
			return teamPropDict;
		}

		public static bool IOSReview()
		{
			return GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0;
		}

		#endregion
	}
