// Stand-in for the game's first scene (its file is not here): the objects it holds, made as the
// scene would make them, plus the start-up calls that no file of the game makes.
using UnityEngine;

public static class FirstScene
{
	// Returns the StateManager object. It survives scene loads (StateManager calls DontDestroyOnLoad),
	// so the scene's other scripts sit on it too: ui_text (AppInfo and the text table, in Awake) and
	// ScriptManager (the Lua state, in Awake). StateManager starts the state machine in its Start,
	// in the first frame.
	public static GameObject Build()
	{
		AppInfo.Get().Init();
		BattleStatus.curLanguage = Config.Get().Language.ToString();
		var go = new GameObject("StateManager");
		go.AddComponent<ui_text>();
		go.AddComponent<ScriptManager>();
		ResManager.CacheSound();
		// the skill table of the data package, as FileManager loads it after an update (a device
		// already up to date gets no update)
		if (FileManager.Get().GetBytes(SkillConfigInfo.binary_skill_data) != null)
			SkillConfigInfo.Share().LoadSkillConfig();
		Store.Init();
		BattleStatus.Init();
		ClientManager.Create();
		Alarmer.Attach(go);
		AudioListenerObject.Create();
		go.AddComponent<StateManager>();
		return go;
	}
}
