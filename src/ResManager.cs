/*
 * Finds and loads game assets by name: effect prefabs, card models, textures, audio clips, skill
 * behaviour trees and scene prefabs. Most loaders try an AssetBundle first and then fall back to
 * Resources. Bundles are taken from a file under the data path, or from a packaged Android asset,
 * or from bundles that are already open. CacheSound must run before LoadSound, because LoadSound
 * reads soundList directly. Before a battle, CreateCachedFXObjects walks the battle configuration
 * and its skills to register every effect with CacheMgr. UnloadAllAssets and ClearUp release the
 * shared caches and then ask Unity to drop unused assets.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

/**
 * this class loads various游戏文件 resources, including
 * 1. Card and its equipments (ch_prefabs/)
 * 2. (attack) Special effect (flyobj_prefabs/)
 * 3. Skill configuration (skill_bt_prefabs/)
 * 4. Game scene (scene_prefabs/)
 */

public class ResManager : ScriptableObject {
	/// <summary>
	/// Effect prefabs found through Resources by LoadFXRes, keyed by the exact fx name. It holds
	/// prefab references, not instances, and UnloadFXAssets empties it.
	/// </summary>
	public static Dictionary<string, GameObject> FXAssets = new Dictionary<string, GameObject>();
	/// <summary>
	/// UnloadUIAssets clears this dictionary; no method in this class adds entries to it.
	/// </summary>
	public static Dictionary<string, GameObject> UIAssets = new Dictionary<string, GameObject>();

	/// <summary>
	/// Folder prefix in Resources for the scene and position prefabs loaded by LoadSceneTest,
	/// LoadSceneSelectHero and LoadModelPositionObj.
	/// </summary>
	private const string dir_scene_prefabs 		    = "scene_prefabs/";
	private const string dir_ch_prefabs    		    = "ch_prefabs/";
	private const string dir_flyobj_prefabs		    = "flyobj_prefabs/";
	private const string dir_card_icon_textures     = "icon/";

	/// <summary>
	/// Stays null until CacheSound runs. LoadSound calls TryGetValue on it without a null check, so
	/// every sound lookup depends on CacheSound having run first.
	/// </summary>
	public static Dictionary<string, AudioClip> soundList = null;
	/// <summary>
	/// Sound names that CacheSound preloads. Each entry must be unique, because Dictionary.Add
	/// throws on a duplicate key.
	/// </summary>
	private static string[] cached_clips_names_ = new string[] 
	{
        "arrow",
        "arrow_hit",
        "beast01",
        "beast02",
        "beast03",
        "beast04",
        "beast05",
        "bigarrow",
        "bird",
        "bird02",
        "bomb",
        "bomb02",
        "bomb03",
        "bonfire",
        "boxing",
        "brid_loop",
        "btsound001",
        "btsound002",
        "btsound003",
        "btsound004",
        "btsound005",
        "btsound006",
        "btsound007",
        "btsound008",
        "btsound009",
        "btsound010",
        "btsound011",
        "btsound012",
        "btsound013",
        "btsound014",
        "btsound015",
        "btsound016",
        "btsound017",
        "btsound019",
        "btsound020",
        "btsound023",
        "btsound025",
        "btsound026",
        "btsound027",
        "btsound029",
        "btsound030",
        "btsound038",
        "btsound040",
        "btsound041",
        "btsound042",
        "btsound0421",
        "btsound043",
        "btsound046",
        "btsound047",
        "btsound048",
        "btsound049",
        "btsound050",
        "btsound057",
        "btsound057_loop",
        "btsound058",
        "btsound059",
        "btsound060",
        "btsound061",
        "btsound062",
        "btsound063",
        "btsound064",
        "btsound065",
        "btsound066",
        "btsound067",
        "btsound068",
        "btsound069",
        "btsound070",
        "btsound071",
        "btsound072",
        "btsound073",
        "btsound074",
        "btsound075",
        "btsound076",
        "btsound077",
        "btsound078",
        "btsound079",
        "btsound080",
        "btsound081",
        "btsound082",
        "btsound083",
        "btsound084",
        "btsound085",
        "btsound086",
        "btsound087",
        "btsound13130",
        "btsound2020",
        "btsound3005",
        "click",
        "dq-01",
        "fire",
        "fire_fly",
        "fire_loop",
        "frozen",
        "ghoul01",
        "ghoul02",
        "gold",
        "gun-01",
        "heal",
        "hp",
        "knife_loop",
        "knife_speak",
        "knight",
        "lighting",
        "lighting2",
        "magic-05",
        "magic-07",
        "magic",
        "magic1",
        "monster12022",
        "pig",
        "pike-01",
        "pike-02",
        "pike-03",
        "poison01",
        "poison02",
        "puncture01",
        "roar01",
        "roar02",
        "roar03",
        "roll01",
        "run",
        "saber",
        "sharp-03",
        "sst001",
        "sst002",
        "sst003",
        "sst004",
        "sst005",
        "sst006",
        "sst007",
        "sst008",
        "sst010",
        "sst012",
        "sst013",
        "sst014",
        "stick-01",
        "stick-02",
        "stick01",
        "throw-01",
        "throw-02",
        "unknow-01",
        "unknow-02",
        "unknow-03",
        "unknow-04",
        "unknow-05",
        "warrior",
        "waving",
        "waving1",
        "wolf",
        "zhansha",
        "icon_wash",
        "icon_body_power",
        "icon_equip_in",
        "icon_boss_guwu"
    };

	public static void CacheSound()
	{
		// The null check limits the preload to a single run. Later calls return at once.
		if (soundList == null)
		{
			// The dictionary is assigned before the loop because LoadSound reads it. Inside the
			// loop each lookup misses, so LoadSound falls through to LoadAudioClip("sound", name).
			soundList = new Dictionary<string, AudioClip>();
			foreach (string clipName in cached_clips_names_) 
			{
				AudioClip clip = LoadSound(clipName);
				// The UnityEngine.Object bool conversion skips clips that could not be found. A
				// missing sound is not cached, so a later LoadSound call tries the disk again.
				if (clip)
				{
					soundList.Add(clipName, clip );
				}
			}
		}
	}

	public static void CacheCommonFX()
	{
		// Empty entries in AutoNames.commonfx are skipped and are never passed to AddCache.
		foreach (var fxname in AutoNames.commonfx)
		{
			if (string.IsNullOrEmpty(fxname)) {
				continue;
			}
			CacheMgr.Inst.AddCache(fxname);
		}

		// Fixed effects that are always registered, on top of the configurable common list.
		foreach (var fxname in new string[] {
			"hit/hit_baoji",
			"select/fx_go",
			"ui_skill",
			"scene/fx_nuqi",
			"box01/treasurebox"
		})
		{
			CacheMgr.Inst.AddCache(fxname);
		}
	}

	public static void AddCommonFX(string attack_remote_fx)
	{
		// Passes the name through LoadFXRes with checkrawload set to false. LoadFXRes ignores an
		// empty name or "0", and any prefab it finds ends up in CacheMgr or FXAssets.
		LoadFXRes(attack_remote_fx, false);
	}

	// Try to retrieve bundle from internal or external
	private static AssetBundle GetBundle(string filepath){
		// Checks a file under the data path first and then a packaged Android asset. Returns null
		// when neither holds the bundle, and callers then fall back to Resources.
		AssetBundle bundle = null;
		string asset_path = FileManager.Get().GetDataPath(filepath);
		string res_path = FileManager.Get().GetAssetPath(filepath);
		if (File.Exists(asset_path)) {
			bundle = AssetBundle.LoadFromFile(asset_path);
		} else if (AndroidUtility.existsAsset(filepath)) {
			// LoadFromMemory takes the whole byte array that readAsset returns.
			bundle = AssetBundle.LoadFromMemory(AndroidUtility.readAsset(filepath));
		}
		return bundle;
	}

	/// <summary>
	/// Unloads the assets. will use when update app;
	/// </summary>
	public static void UnloadAllAssets()
	{
		// Releases everything in order: the name-keyed dictionaries, the CacheMgr pool, the
		// tracked skill bundles, the bundle manager, the model pool and the icons.
		// UnloadUnusedAssets and GC run last, so that every reference dropped above can be
		// collected.
		Debug.Log("ResManager.UnloadAllAssets");
		
		UnloadFXAssets();
		UnloadUIAssets();
		
		CacheMgr.Inst.ClearCache();
		
		AssetBundleHelper.UnloadTrackedBundles(skillbundles);
		AssetBundleManager.Get().UnloadAll();
		ModelAssetsPool.Get().UnloadAll();
        HttpIconManager.Get().Clear();
        Resources.UnloadUnusedAssets();
		GC.Collect ();
    }

	/// <summary>
	/// Unloads the FX assets.
	/// </summary>
	public static void UnloadFXAssets()
	{
		// Clear only drops the references. The prefab memory itself is freed later by
		// Resources.UnloadUnusedAssets.
		FXAssets.Clear();
	}
	/// <summary>
	/// Unloads the UI assets.
	/// </summary>
	public static void UnloadUIAssets()
	{
		UIAssets.Clear();
	}
	
	/// <summary>
	/// Skill bundles stay open after LoadSkillAsset so that later requests for the same tree reuse
	/// them. UnloadAllAssets releases them through AssetBundleHelper.
	/// </summary>
	private static List<AssetBundle> skillbundles = new List<AssetBundle>();
	public static BehaviorDesigner.Runtime.ExternalBehaviorTree LoadSkillAsset(string assetName)
	{
		if (skillbundles != null){
			// Matches an open bundle whose name equals assetName, ignoring case. On a hit, the
			// asset is loaded from that bundle and nothing is read from disk.
			AssetBundle foundAsset = skillbundles.Find(x => x.name.ToLower() == assetName.ToLower());
			if (foundAsset != null){
				UnityEngine.Object obj = foundAsset.LoadAsset<BehaviorDesigner.Runtime.ExternalBehavior>(assetName);
				return (obj as BehaviorDesigner.Runtime.ExternalBehaviorTree);
			}
		}

		BehaviorDesigner.Runtime.ExternalBehaviorTree objFile = null;
		// For example, assetName "fireball" becomes SkillBTreePath + "fireball.unity3d". The same
		// prefix without the extension is the Resources fallback path below.
		string assetFile = BattleSkillManager.SkillBTreePath + assetName + ".unity3d";
		AssetBundle bundle = GetBundle(assetFile);
		if (bundle != null){
			// The bundle is tracked before the asset is loaded, so it stays in skillbundles even
			// when it does not contain the tree.
			AssetBundleHelper.TrackBundle(ref skillbundles, bundle);
			UnityEngine.Object obj = bundle.LoadAsset<BehaviorDesigner.Runtime.ExternalBehavior>(assetName);
			objFile = (obj as BehaviorDesigner.Runtime.ExternalBehaviorTree);
			if (objFile != null){
				return objFile;
			}
		}

		// Last fallback: a tree compiled into Resources under the same folder prefix. The result
		// is null if that is missing too.
		objFile = Resources.Load<BehaviorDesigner.Runtime.ExternalBehaviorTree>(BattleSkillManager.SkillBTreePath + assetName);

		return objFile;
	}
	
	public static T LoadRes<T>(string res) where T : UnityEngine.Object
	{
		// Resources.Load returns null for a missing asset. An exception, for example from an
		// invalid type, is logged with the name, and null is returned too.
		T obj = null;
		try{
			obj = Resources.Load<T>(res);
		}
		catch (Exception ex){
			Debug.LogWarning(ex.Message + ",resource name:" + res);
		}
		return obj;
	}

	//----------------------
	// Common resources
	//----------------------
	public static GameObject CreateObject(string resname)
	{
		GameObject loadobj = LoadRes<GameObject>(resname);
		// The resource must exist. Unity's Instantiate throws an ArgumentException when it is
		// given a null original.
		return GameObject.Instantiate(loadobj);
	}

	public static GameObject LoadNGUIRes(string guiname)
	{
		GameObject gameobj = null;
		if (gameobj == null) {
			gameobj = LoadRes<GameObject>(guiname);
		}
		return gameobj;
	}

	//----------------------
	// Card's model
	//----------------------
	public static GameObject LoadCardModel(string ch_name, string aniname)
	{
		// For example, ("hero01", "idle") gives "hero01/hero01@idle", and an empty animation gives
		// "hero01/hero01".
		string assetName = GetCardModelPath(ch_name, aniname);
		GameObject o;
		// Bundle caching is requested when the user setting allows it or while a battle is
		// running.
		bool cache = Config.Get().UserCache || BattleStatus.IsInBattle;
		// AssetBundleManager is tried first and Resources second. Null is returned only after both
		// miss.
		o = AssetBundleManager.Get().Load(assetName, typeof(GameObject), cache) as GameObject;
		if (o != null) return o;

		o = LoadRes<GameObject>(assetName);
		if (o != null) return o;

		Logger.Out("ResManager.LoadCardModel: Can not find the asset: " + assetName);
		return null;
	}

	// this loads image as GameObject
	public static GameObject LoadImage(string imageName){
		// The image prefab is expected at "name/name". For example, "banner" gives
		// "banner/banner". The lookup then follows the same bundle-then-Resources order as
		// LoadCardModel.
		string assetName = imageName + "/" + imageName;;
		GameObject o;
		bool cache = Config.Get().UserCache || BattleStatus.IsInBattle;
		o = AssetBundleManager.Get().Load(assetName, typeof(GameObject), cache) as GameObject;
		if (o != null) return o;
		
		o = LoadRes<GameObject>(assetName);
		if (o != null) return o;
		
		Logger.Out("ResManager.LoadCardModel: Can not find the asset: " + assetName);
		return null;
	}

	public static void LoadAsyncImage(string imageName, System.Action<Texture2D, AssetBundle> doneAction=null)
    {
		// Loading runs through ServerImageManager. doneAction receives the texture and the bundle
		// it came from, and may be null.
		ServerImageManager.Get().Load(imageName, doneAction);
	}

	private static string GetCardModelPath(string modelName, string animationName){
		string assetName = modelName + "/" + modelName;
		
		if (!string.IsNullOrEmpty(animationName)) {
			assetName += "@" + animationName;
		}
		
		return assetName;
	}

	/// <summary>
	/// Loads the static card model.
	/// </summary>
	/// <returns>The static card model.</returns>
	/// <param name="ch_name">Character name.</param>
	/// <param name="status">Status.</param>
	public static GameObject LoadStaticCardModel(string ch_name, string status)
	{
		string modeldir = ch_name + "/";
		// Status is appended with no separator. For example, ("hero01", "_s") gives
		// "hero01/hero01_s". No bundle is consulted.
		string assetName = modeldir + ch_name +  status;
		GameObject o = LoadRes<GameObject>(assetName);
		return o;
	}

	/// <summary>
	/// Loads the FX.
	/// </summary>
	/// <returns>The FX.</returns>
	/// <param name="fxname">Name.</param>
	public static GameObject LoadFXRes(String fxname, bool checkrawload=true)
	{
		// "0" is treated like an empty name, meaning no effect.
		if (string.IsNullOrEmpty(fxname) || fxname == "0") {
			return null;
		}

		// Lookup order is the CacheMgr prefab pool, then FXAssets, then Resources. Only a
		// Resources hit is added to FXAssets.
		GameObject gameobj = CacheMgr.Inst.GetPrefab(fxname);
		if (gameobj == null) {
			FXAssets.TryGetValue(fxname, out gameobj);
		}

		if (gameobj == null) {
			gameobj = LoadRes<GameObject>(fxname);
			if (null != gameobj){
				// Add cannot hit a duplicate key, because the TryGetValue above missed for this
				// name.
				FXAssets.Add(fxname, gameobj );
			}
		}

		return gameobj;
	}

	/// <summary>
	/// Loads the model image.
	/// </summary>
	/// <returns>The model image.</returns>
	/// <param name="spriteName">Sprite name.</param>
	public static Texture LoadModelImage(String spriteName)
	{
		if (string.IsNullOrEmpty(spriteName)) {
			return null;
		}
		
		Texture texture = null;
		// Reads the bundle file straight from the data path. Unlike GetBundle, it has no Android
		// asset fallback.
		string dir = AppInfo.Get().GetPath("data");
		string fileName = Path.Combine(dir, spriteName + ".unity3d");
		if (File.Exists(fileName))
		{
			try
			{
				AssetBundle bundle = AssetBundle.LoadFromFile(fileName);
				
				if (bundle != null)
				{
					texture = bundle.LoadAsset<Texture>(spriteName);
					// Unload(false) closes the bundle but keeps the texture that was already
					// loaded from it usable.
					bundle.Unload(false);
					if (texture != null) {
						return texture;
					}
					Logger.Out("texture == null");
				}
			}
			catch (Exception ex) {
				Debug.LogException(ex);
			}
		}
		
		try
		{
			// If there is no bundle file, or the bundle lacks the texture, the texture is looked
			// up in Resources by the bare sprite name.
			texture = Resources.Load<Texture>(spriteName);
			if (texture == null){
				texture = Resources.Load<Texture>(spriteName);
			}
		}
		catch (Exception ex) {
			Debug.LogException(ex);
		}
		
		return texture;
	}

	public static Texture LoadTexture(String textureName)
	{
        // The name is lower-cased so that the prefix checks and the bundle-name comparison below
        // match regardless of how callers spell it.
        textureName = textureName.ToLower();
		if (string.IsNullOrEmpty(textureName)) {
			return null;
		}
		
		string resname = string.Copy(textureName);

		Texture texture = null;
		string dir = AppInfo.Get().GetPath("data");
		string res_path = string.Empty;
		// A known prefix picks the bundle folder and is stripped from the name. For example,
		// "guild/flag" gives folder "guild/", name "flag" and bundle "guild/flag.unity3d". Any
		// other name goes to "pic/" unchanged, so "hero_bg" gives "pic/hero_bg.unity3d".
		if (resname.StartsWith("guild/")) {
			res_path = "guild/";
			resname = resname.Substring("guild/".Length);
		}
		else if (resname.StartsWith("image/")) {
			res_path = "image/";
			resname = resname.Substring("image/".Length);
		}
		else if (resname.StartsWith("activity/")) {
			res_path = "activity/";
			resname = resname.Substring("activity/".Length);
		}
		else if (resname.StartsWith("gacha/")) {
			res_path = "gacha/";
			resname = resname.Substring("gacha/".Length);
		}
		else {
			res_path = "pic/";
		}
			
		string filepath = string.Concat(res_path, resname + ".unity3d");
		
		try
		{
			// Reuses a bundle that is already open with the matching file name, instead of loading
			// the same file a second time.
			var abs = AssetBundle.GetAllLoadedAssetBundles();
			foreach (var ab in abs) {
				if (ab.name == resname + ".unity3d") {
					texture = ab.LoadAsset<Texture>(resname);
					if (texture != null) {
						return texture;
					}
				}
			}
			
			// This bundle is not unloaded, so on the next call the scan above finds it among the
			// loaded bundles.
			AssetBundle bundle = GetBundle(filepath);
			if(bundle != null)
			{
				texture = bundle.LoadAsset<Texture>(resname);
				if (texture != null) {
					return texture;
				}
				Logger.Out("texture == null: " + filepath);
			}
		}
		catch(Exception ex){
			Debug.LogError(ex.Message);
		}
		
		try
		{
			// Resources fallback: the folder-qualified path first, then the bare name. Failures
			// here are ignored, and null is returned.
			texture = Resources.Load(res_path + resname) as Texture;
			if (texture == null){
				texture = Resources.Load(resname) as Texture;
			}
		}
		catch(Exception){
			
		}
		
		return texture;
	}
	
	/// <summary>
	/// Loads the shader.
	/// </summary>
	/// <returns>The shader.</returns>
	/// <param name="shadername">Shader name.</param>
	public static Shader LoadShader(string shadername)
	{
		// Shader.Find returns null for a shader that is not included in the build. That case is
		// logged, and null is returned.
		Shader shader = Shader.Find(shadername);
		if (shader == null)
		{
			Debug.LogError("ResManager.LoadShader: Can not find the shader: " + shadername);
		}
		return shader;
	}
	
	// Load audio clip from an asset bundle, falling back to resources
	private static AudioClip LoadAudioClip(string dir, string name){
		AudioClip audioClip = null;
		
		// For example, ("sound", "click") gives "sound/click.unity3d". The clip inside is expected
		// to be named "click".
		string fileName = dir + "/" + name + ".unity3d";
		try
		{
			AssetBundle bundle = GetBundle(fileName);
			
			if (bundle != null)
			{
				audioClip = bundle.LoadAsset<AudioClip>(name);
				// Unload(false) releases the bundle and keeps the loaded clip alive.
				bundle.Unload(false);
				if (audioClip != null) {
					return audioClip;
				}
				Logger.Out("audioClip == null: " + dir + " " + name);
			}
		}
		catch (Exception ex) {
			Debug.LogException(ex);
		}

		
		// The Resources fallback tries "dir/name" and then the bare name. A miss is only logged at
		// INFO level.
		audioClip = Resources.Load<AudioClip>(dir + "/" + name);
		if (audioClip == null){
			audioClip = Resources.Load<AudioClip>(name);
		}
		
		if (audioClip == null){
			Logger.Out("AudioClip is not found : " + dir + "/" + name, LogLevel.INFO, null);
		}
		return audioClip;
	}

	/// <summary>
	/// Loads the music.
	/// </summary>
	/// <returns>The music.</returns>
	/// <param name="musicName">Music name.</param>
	public static AudioClip LoadMusic(string musicName)
	{
		AudioClip audioClip = LoadAudioClip("music", musicName);
		return audioClip;
	}

	/// <summary>
	/// Loads the sound.
	/// </summary>
	/// <returns>The sound.</returns>
	/// <param name="soundName">Sound name.</param>
	public static AudioClip LoadSound(string soundName)
	{
		AudioClip audioClip = null;
		// A preloaded clip is returned without touching disk. Otherwise the clip is loaded from
		// the "sound" folder and is not added to soundList.
		if (soundList.TryGetValue(soundName, out audioClip))
		{
			return audioClip;
		}
		
		audioClip = LoadAudioClip("sound", soundName);
		return audioClip;
	}
	
	/// <summary>
	/// Loads the speak.
	/// </summary>
	/// <returns>The speak.</returns>
	/// <param name="speakName">Speak name.</param>
	public static AudioClip LoadSpeak(string speakName){
		// The suffix is appended, so "hero01" is looked up as "hero01_speak" under "speak".
		speakName += "_speak";
		
		AudioClip audioClip = LoadAudioClip("speak", speakName);
		return audioClip;
	}
	
	/// <summary>
	/// Each value is an index into VoiceNameFormat, so the order here must match the order of that
	/// array.
	/// </summary>
	public enum VoiceType : int
	{
		Home1,
		Home2,
		Home3,
		Summon,
		Boss,
		Dead,
		Win
	}
	public static readonly string[] VoiceNameFormat = { "vo_base_{0:D5}_001", "vo_base_{0:D5}_002", "vo_base_{0:D5}_003", "vo_summon_{0:D5}_001", "vo_battle_{0:D5}_001", "vo_battle_{0:D5}_006", "vo_battle_{0:D5}_007" };
	public static AudioClip LoadSpeak(int cardNo, VoiceType type){
		// For example, cardNo 12 with Summon gives the directory "speak/00012" and the clip
		// "vo_summon_00012_001". D5 pads the number to five digits.
		string dir = string.Format("speak/{0:D5}", cardNo);
		string name = string.Format(VoiceNameFormat[(int)type], cardNo);
		AudioClip audioClip = LoadAudioClip(dir, name);
		return audioClip;
	}
	
	/// <summary>
	/// Loads the speak.
	/// </summary>
	/// <returns>The speak.</returns>
	/// <param name="cardPath">Card path.</param>
	/// <param name="clipName">Clip name.</param>
	public static AudioClip LoadSpeak(string cardPath, string clipName){
		
		// Path.Combine keeps the existing trailing slash, so "speak/" with "00012" gives
		// "speak/00012".
		string dir = System.IO.Path.Combine("speak/", cardPath);
		
		AudioClip audioClip = LoadAudioClip(dir, clipName);
		return audioClip;
	}

	/// <summary>
	/// Loads the scene_test.
	/// </summary>
	/// <returns>The scene_test.</returns>
	public static GameObject LoadSceneTest()
	{
		// The scene prefabs come only from Resources, using the scene_prefabs folder prefix. The
		// cast returns null when the prefab is missing.
		return (GameObject)Resources.Load(dir_scene_prefabs + "testscene" , typeof(GameObject));
	}
	public static GameObject LoadSceneSelectHero()
	{
		return (GameObject)Resources.Load(dir_scene_prefabs + "selectheroscene" , typeof(GameObject));
	}

	public static GameObject LoadModelPositionObj()
	{
		return (GameObject)Resources.Load(dir_scene_prefabs + "positionobject" , typeof(GameObject));
	}
	public static GameObject LoadFxSimpleHit()
	{
		// Fixed Resources paths, with no bundle lookup.
		return (GameObject)Resources.Load("PhysicalEffects/SimpleHitEffect" , typeof(GameObject));
	}
	
	public static GameObject LoadFxTranslate()
	{
		return (GameObject)Resources.Load("Buffs/BlessedGlyph" , typeof(GameObject));
	}

	// cach asset support
	public static CachedObject InstantiateCached(string assetname, Vector3 pos, Vector3 euler, Vector3 offset, Transform parent=null, float autodestroy = 0.0f)
	{
		// The position, rotation, offset, parent and auto-destroy delay are passed unchanged to
		// CacheMgr, which builds the instance from its pool.
		return CacheMgr.Inst.CreateAsset(assetname, pos, euler, offset, parent, autodestroy);
	}

	public static void CreateCachedFXObjects(Card2pb.BattleCardsPropertyResponse battleconfig)
	{
		// The common effects, the normal hit effect and the card appear effect are registered
		// before any card-specific ones.
		CacheCommonFX();
		CacheMgr.Inst.AddCache("hit/hit_normal");
		CacheMgr.Inst.AddCache("common/fx_tibu_appear"); // card appear fx

		if (battleconfig.playerProperty != null) {
			foreach (Card2pb.PlayerProperty p in battleconfig.playerProperty) {
				Card2pb.Card char_data = GameInfoDatabase.FindCard(p.card_id);
				if (char_data == null) {
					Debug.LogError("card is not found " + p.card_id);
					continue;
				}
				// A servant position caches only its support skills. It skips the card's remote,
				// attack and extra-attack effects.
				if (GameRuntimeData.IsServant(p.position))
				{
					foreach(var skillData in p.supportskill)
						AddFXObjectsForCache(skillData, battleconfig);
				}
				else
				{
					AddCommonFX(char_data.attack_remote_fx);
					// For example, model "m01" gives "atk/m01_atk" and "atk/m01_atk_A". LoadFXRes
					// returns null for a missing name, so models without these effects are
					// harmless.
					string atk_fx = "atk/" + char_data.model + "_atk";
					AddCommonFX(atk_fx);

					atk_fx = "atk/" + char_data.model + "_atk_A"; // ex_atk
					AddCommonFX(atk_fx);

					foreach (var skillData in p.skills)
						AddFXObjectsForCache(skillData, battleconfig);
				}
			}
		}

		// The player's own cards get the same treatment as playerProperty above.
		foreach (Card2pb.PlayerProperty p in battleconfig.myProperty) {
			Card2pb.Card char_data = GameInfoDatabase.FindCard(p.card_id);
			if (char_data == null) {
				Debug.LogError("myProperty card is not found " + p.card_id);
				continue;
			}
			if (GameRuntimeData.IsServant(p.position))
			{
				foreach(var skillData in p.supportskill)
					AddFXObjectsForCache(skillData, battleconfig);
			}
			else
			{
				AddCommonFX(char_data.attack_remote_fx);
				string atk_fx = "atk/" + char_data.model + "_atk";
				AddCommonFX(atk_fx);

				atk_fx = "atk/" + char_data.model + "_atk_A"; // ex_atk
				AddCommonFX(atk_fx);

				foreach (var skillData in p.skills)
					AddFXObjectsForCache(skillData, battleconfig);
			}
		}

		// Each enemy in every scene point gets its model attack effects and its skill effects
		// cached. Enemies missing from the database are logged and skipped.
		if (battleconfig.storyProperty != null && battleconfig.storyProperty.sceneProperty != null) {
			foreach (Card2pb.SceneProperty scene in battleconfig.storyProperty.sceneProperty) {
				foreach (Card2pb.EnemyPoint ep in scene.enemyPoint) {
					foreach (var enemydata in ep.enemyProperty) {
						Card2pb.Enemy enemy = GameInfoDatabase.FindEnemy(enemydata.enemy_id);
						if (enemy == null) {
							// The placeholders are numbered out of order: {3} takes currentStage,
							// {1} the scene and {2} the point.
							Debug.LogError(string.Format("not found enemy {0} at stage {3} - scene {1} - point {2}", enemydata.enemy_id, scene.id, ep.id, GameRuntimeData.currentStage));
							continue;
						}

						AddCommonFX(enemy.attack_remote_fx);
						string atk_fx = "atk/" + enemy.model + "_atk";
						AddCommonFX(atk_fx);

						atk_fx = "atk/" + enemy.model + "_atk_A";
						AddCommonFX(atk_fx);

						foreach (Card2pb.SkillProperty skillData in enemydata.skills) {
							if (skillData == null || skillData.skill == null) {
								Logger.Out(string.Format("enemy {0}({1}) no skill data", enemydata.name, enemydata.enemy_id), LogLevel.ERROR, null);
								continue;
							}
				
							AddFXObjectsForCache(skillData, battleconfig);
						}
					}
				}
			}
		}

		// Event enemies and random-buff enemies contribute only their skill effects, not their
		// model attack effects.
		if (battleconfig.storyProperty != null && battleconfig.storyProperty.eventEnemyProperty != null)
		{
			foreach (Card2pb.EnemyProperty enemydata in battleconfig.storyProperty.eventEnemyProperty)
			{
				foreach (Card2pb.SkillProperty skillData in enemydata.skills) {
					AddFXObjectsForCache(skillData, battleconfig);
				}
			}
		}

		if (battleconfig.storyProperty != null && battleconfig.storyProperty.randomBuffEnemyProperty != null)
		{
			foreach (Card2pb.EnemyProperty enemydata in battleconfig.storyProperty.randomBuffEnemyProperty)
			{
				foreach (var skillData in enemydata.skills)
					AddFXObjectsForCache(skillData, battleconfig);
			}
		}

		if (battleconfig.storyProperty != null && battleconfig.storyProperty.friendProperty != null)
		{
			// The friend card contributes only its skill effects.
			Card2pb.PlayerProperty friend = battleconfig.storyProperty.friendProperty;
			if (friend != null)
			{
				foreach (var skillData in friend.skills)
					AddFXObjectsForCache(skillData, battleconfig);
			}	
		}

		if(battleconfig.starChartSkill != null){
			foreach(Card2pb.SkillProperty scp in battleconfig.starChartSkill){
				AddFXObjectsForCache(scp, battleconfig);
			}
		}

		// A second pass over the story enemies. For ai_type 1 with scene-item rewards, each reward
		// item's buff effect is registered. The loop repeats once per enemy count.
		if (battleconfig.storyProperty != null && battleconfig.storyProperty.sceneProperty != null) {
			foreach (Card2pb.SceneProperty scene in battleconfig.storyProperty.sceneProperty) {
				foreach (Card2pb.EnemyPoint ep in scene.enemyPoint) {
					foreach (var enemydata in ep.enemyProperty) {
						for (int i = 0; i < enemydata.count; i++)
						{
							if (enemydata.ai_type == 1 && enemydata.reward != null && enemydata.reward.sceneItem != null)
							{
								foreach (var itemdata in enemydata.reward.sceneItem)
								{
									Card2pb.Item item = GameInfoDatabase.FindItem(itemdata.object_id);
									SkillEffectInfo info = GameInfoDatabase.FindBuff(item.object_id);
									// A false result from AddCache is logged together with the
									// item ids that led to the effect name.
									if (!CacheMgr.Inst.AddCache(info.fx))
									{
										Debug.LogError("can not find asset " + info.fx + " from item." + itemdata.object_id + ".object_id." + item.object_id);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Registers every effect name that one skill can show: main, warning, hit, throw and the
	/// per-effect fx. It recurses into summoned skills.
	/// </summary>
	protected static void AddFXObjectsForCache(SkillDataInfo skillData, Card2pb.BattleCardsPropertyResponse battleconfig)
	{
		if (skillData == null)
			return;
		
		GameObject gameobj = null;
		// Length is read directly on fx, skill_hit and throw_fx, so these fields are expected to
		// be non-null strings.
		if (skillData.fx.Length > 0) {
			CacheMgr.Inst.AddCache(skillData.fx);
		}

		gameobj = null;
		if (skillData.warning_fx.Length > 0) {
			// The warning effect is registered with CacheMgr only if LoadFXRes actually found the
			// prefab.
			gameobj = LoadFXRes(skillData.warning_fx, false);
			if (gameobj != null) {
				CacheMgr.Inst.AddCache(skillData.warning_fx);
			}
		}
		
		gameobj = null;
		if (skillData.skill_hit.Length > 0) {
			CacheMgr.Inst.AddCache(skillData.skill_hit);
		}
		
		List<int> effectlist = GenericHelper.ParseStringToIntList(skillData.effect_id);
		// A list whose first id is 0 or negative is treated as "no effects" and skipped as a
		// whole.
		if (effectlist.Count != 0 && effectlist != null && effectlist[0] > 0) {
			foreach (int effectid in effectlist) {
				SkillEffectInfo effectinfo = SkillConfigInfo.Share().GetSkillEffectInfo(effectid);

				if (effectinfo == null) {
					Debug.LogError(string.Format(skillData.name + "'s skill effect (id:{0}) can not be null", effectid));
					continue;
				}
				
				// Each effect can add up to four more effect names. Empty or null names are
				// skipped.
				if (effectinfo.fx != null && effectinfo.fx.Length > 0) {
					CacheMgr.Inst.AddCache(effectinfo.fx);
				}
				
				if (effectinfo.baseInfo.attacked_fx != null && effectinfo.baseInfo.attacked_fx.Length > 0) {
					CacheMgr.Inst.AddCache(effectinfo.baseInfo.attacked_fx);
				}
				
				if (effectinfo.baseInfo.attacked_crit_fx != null && effectinfo.baseInfo.attacked_crit_fx.Length > 0) {
					CacheMgr.Inst.AddCache(effectinfo.baseInfo.attacked_crit_fx);
				}
				
				if (effectinfo.baseInfo.attack_remote_fx != null && effectinfo.baseInfo.attack_remote_fx.Length > 0) {
					CacheMgr.Inst.AddCache(effectinfo.baseInfo.attack_remote_fx);
				}
			}
		}
		
		if (skillData.throw_fx.Length > 0) {
			CacheMgr.Inst.AddCache(skillData.throw_fx);
		}

		// Summon skills are parsed into ids and resolved through the int overload, which may
		// recurse back into this method.
		if (skillData.summon > 0 && !string.IsNullOrEmpty(skillData.summon_skills)) {
			List<int> summonskillIDs = GenericHelper.ParseStringToIntList(skillData.summon_skills);
			if (summonskillIDs != null) {
				foreach(int summonsid in summonskillIDs) {
					AddFXObjectsForCache(summonsid, battleconfig);
				}
			}
		}
	}
	
	protected static void AddFXObjectsForCache(int sID, Card2pb.BattleCardsPropertyResponse battleconfig)
	{
		SkillDataInfo skillData = null;
		
		// An id that names a skill group expands to all its member skills. Otherwise it is treated
		// as a single skill id. An empty group adds nothing.
		SkillGroupInfo skillGroup = SkillConfigInfo.Share().GetSkillGroup(sID);
		if(skillGroup==null)
		{
			skillData = SkillConfigInfo.Share().GetSkillDataInfo(sID);
			AddFXObjectsForCache(skillData, battleconfig);
		}
		else{
			if(skillGroup.m_listSkill.Count == 0)
				return ;
			
			foreach(int skillID in skillGroup.m_listSkill){
				skillData = SkillConfigInfo.Share().GetSkillDataInfo(skillID);
				AddFXObjectsForCache(skillData, battleconfig);
			}
		}
	}
	
	protected static void AddFXObjectsForCache(Card2pb.SkillProperty s, Card2pb.BattleCardsPropertyResponse battleconfig)
	{
		// A property with no skill attached is skipped. Otherwise its skill id is resolved through
		// the int overload.
		if(s == null)
			return;
		if(s.skill == null) {
			return ;
		}
		AddFXObjectsForCache(s.skill.id, battleconfig);
	}


	/// <summary>
	/// Clears up the assets
	/// </summary>
	public static void ClearUp()
	{
		Debug.Log("ResManager.ClearUp Remove unused assets from resources");
		// Unused Resources assets are released first, and then a garbage collection runs.
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	public static IEnumerator coClearUp()
	{
		// Waits one frame, runs a collection, then waits until the UnloadUnusedAssets operation
		// finishes. It must be run as a coroutine, for example with StartCoroutine.
		yield return null;
		GC.Collect();
		yield return Resources.UnloadUnusedAssets();
	}
}
