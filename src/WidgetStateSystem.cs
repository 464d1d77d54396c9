/*
 * Runs the settings panel: three volume toggles, push-alarm toggles and a language switch. Each
 * control is seeded from SystemSettings, the Alarmer or Config before its handler is added, so
 * seeding cannot reach the handlers. Volume toggles write 1 or 0 back and tell the players to
 * refresh. Choosing English or Simplified Chinese saves it and reloads the text tables, then
 * closes the widget, logs out and re-enters the game from startup.
 */
using UnityEngine;
using System;

public class WidgetStateSystem : WidgetState 
{
    private CountdownTimer endTimer = new CountdownTimer();

    private UILabel lable_language_change;

    private GameObject languageButton;

    public static WidgetStateSystem share = null;
	ui_widget_system ui = null;

	public static WidgetStateSystem Create(SceneState state_parent, GameObject ui_parent , bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
	{
		share = CreateWidget<WidgetStateSystem>(state_parent, ui_parent, data , action_destroy_me);
		return share;
	}

	public override void OnEnter()
	{
        CreateUIRoot("ui_new/ui_widget_system");
		ui = mUIRoot.GetComponent<ui_widget_system>();
		GenericHelper.NGUIOnClickSound(ui.but_close.gameObject, OnButConfirm);
		
		// A stored volume above 0, such as 0.5, shows as on; toggling writes back exactly 1 or 0.
		ui.toggle_music.value = SystemSettings.Music_Volume>0;
		EventDelegate.Add(ui.toggle_music.onChange, OnMusicChange);

		ui.toggle_sound.value = SystemSettings.Sound_Volume>0;
		EventDelegate.Add(ui.toggle_sound.onChange, OnSoundChange);

		ui.toggle_voice.value = SystemSettings.Voice_Volume>0;
		EventDelegate.Add(ui.toggle_voice.onChange, OnVoiceChange);

		// OnPush writes three alarms from three toggles, so each toggle first shows its own
		// stored alarm: push "Tili", the other two "FreeTili1" and "Shop1".
		ui.toggle_push.value = Alarmer.Get().GetEnable("Tili");
		ui.toggle_action_get.value = Alarmer.Get().GetEnable("FreeTili1");
		ui.toggle_shoprefresh.value = Alarmer.Get().GetEnable("Shop1");
		// Only the push toggle gets a handler here, so changes to the other two alarm toggles are
		// written when the push toggle next changes.
		EventDelegate.Add(ui.toggle_push.onChange, OnPush);

        languageButton = GenericHelper.FindChildByName(mUIRoot, "btn_change_language");
        GenericHelper.NGUIOnClickSound(mUIRoot, "btn_change_language", OnLanguageSelect, "", false);
        lable_language_change = languageButton.transform.Find("Lable").GetComponent<UILabel>();
        languageButton.SetActive(true);
        // The button is shown only under sc, en, ge or fr; under any other language it is hidden.
        if (Config.Get().Language == LanguageType.sc || Config.Get().Language == LanguageType.en
            || Config.Get().Language == LanguageType.ge || Config.Get().Language == LanguageType.fr)
        {
            lable_language_change.text = edStr.Inst.GetStr("ui_widget_userinfo_base_mltext_yuyanshezhi");
        }
        else
        {
            languageButton.SetActive(false);
        }
	}

    void OnLanguageSelect(GameObject go)
    {
        // Only English and Simplified Chinese are offered; the checkmark marks the current one,
        // and neither is checked under ge or fr.
        GameObject panel_language = GenericHelper.FindChildByName(mUIRoot, "panel_language", true);
        panel_language.SetActive(true);

        GameObject btn_english = GenericHelper.FindChildByName(panel_language, "btn_english");
        GameObject btn_chinese = GenericHelper.FindChildByName(panel_language, "btn_chinese");

        GameObject en_check = GenericHelper.FindChildByName(btn_english, "checkmark", true);
        GameObject sc_check = GenericHelper.FindChildByName(btn_chinese, "checkmark", true);
        UILabel lable_sc = btn_chinese.transform.Find("Label").GetComponent<UILabel>();
        UILabel lable_en = btn_english.transform.Find("Label").GetComponent<UILabel>();

        lable_sc.text = "简体中文";
        lable_en.text = "English";

        en_check.SetActive(false);
        sc_check.SetActive(false);
        if (Config.Get().Language == LanguageType.sc)
        {
            sc_check.SetActive(true);
        }
        else if (Config.Get().Language == LanguageType.en)
        {
            en_check.SetActive(true);
        }

        GenericHelper.NGUIOnClickSound(panel_language, "btn_close", OnLanguageSelectClose, "");

        GenericHelper.NGUIOnClick(btn_english, OnLanguageSelectEn);
        GenericHelper.NGUIOnClick(btn_chinese, OnLanguageSelectSc);
    }

    void OnLanguageSelectClose(GameObject go)
    {
        GameObject panel_language = GenericHelper.FindChildByName(mUIRoot, "panel_language", false);
        panel_language.SetActive(false);
    }
    void OnLanguageSelectEn(GameObject go)
    {
        OnLanguageSelectClose(null);
        OnLanguageChange(LanguageType.en);
    }
    void OnLanguageSelectSc(GameObject go)
    {
        OnLanguageChange(LanguageType.sc);
    }

    void OnLanguageSelectGe(GameObject go)
    {
        OnLanguageChange(LanguageType.ge);
    }
    void OnLanguageSelectFr(GameObject go)
    {
        OnLanguageChange(LanguageType.fr);
    }
    /// <summary>
    /// Saves the choice in PlayerPrefs under Language and reads it back into
    /// BattleStatus.curLanguage. It then rebuilds the string table, skill descriptions and enemy
    /// chat, and passes the language to the platform helper. Any type other than en or sc returns
    /// before anything is saved or closed, so ge and fr leave everything as it was.
    /// </summary>
    void OnLanguageChange(LanguageType type)
    {
        if (type == LanguageType.en)
        {
            PlayerPrefs.SetString("Language", "en");
            BattleStatus.curLanguage = PlayerPrefs.GetString("Language");
            edStr.CreateInst();
            SkillConfigInfo.Share().ReLoadAllSkillDesc();
            EnemyChat.Init();
            PlatformFactory.getPlatformHelper().SetLanguage(BattleStatus.curLanguage);
        }
		else if (type == LanguageType.sc)
		{
			PlayerPrefs.SetString("Language","sc");
			BattleStatus.curLanguage = PlayerPrefs.GetString("Language");
			edStr.CreateInst();
			SkillConfigInfo.Share().ReLoadAllSkillDesc();
			EnemyChat.Init();
			PlatformFactory.getPlatformHelper().SetLanguage(BattleStatus.curLanguage);
		}
        else 
        {
            return;
        }
        // Order: close this widget, log out, then re-enter the game from startup with the new
        // language already stored.
        DestroyMe();
        StateManager.share.ToLogout();
        StateStartup.share.GotoEnterGame();//跳入更新
    }


	void UpdateTime()
	{
		// Converts the server's unix time and shows only its time of day.
		DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
		ui.label_current_time.text = string.Format("{0:hh:mm:ss}",now.TimeOfDay);
	}

	void OnPush()
	{
		Alarmer.Get().SetEnable("Tili",ui.toggle_push.value);
		Alarmer.Get().SetEnable("FreeTili1",ui.toggle_action_get.value);
		Alarmer.Get().SetEnable("Shop1",ui.toggle_shoprefresh.value);

	}

	void OnToggle1()
	{
		Alarmer.Get().SetEnable("FreeTili1",ui.toggle_action_get.value);
	}

	void OnToggle2()
	{
		Alarmer.Get().SetEnable("Shop1",ui.toggle_shoprefresh.value);

	}

	void OnToggle3()
	{
		Alarmer.Get().SetEnable("Tili",ui.toggle_action_full.value);

	}

	void OnToggleHD()
	{
		SystemSettings.IsHD = ui.toggle_hd.value;
	}

	public override void OnLeave()
	{
        share = null;
		// Stops any pending Invoke of UpdateTime before the UI it writes is destroyed.
		CancelInvoke("UpdateTime");
        if (mUIRoot != null)
        {
            GameObject.Destroy(mUIRoot);
        }
	}

	public override void OnUpdate()
	{
	
	}

	void OnButConfirm(GameObject go)
	{
		DestroyMe();
	}

	void OnMusicChange()
	{
		SystemSettings.Music_Volume = ui.toggle_music.value? 1: 0;
		// The stored value alone does not change playback; the music player must refresh to apply
		// it.
		MusicPlayer2D.share.UpdateVolume();
	}

	void OnSoundChange()
	{
		SystemSettings.Sound_Volume = ui.toggle_sound.value? 1: 0;
		SoundPlayer2D.share.UpdateVolume();
		// The sound change also reaches the main stage, which the music and voice changes don't.
		StateMainStage.share.UpdateSoundVolume();
	}

	void OnVoiceChange()
	{
		SystemSettings.Voice_Volume = ui.toggle_voice.value? 1: 0;
		// Voice uses the same 2D sound player refresh as sound effects.
		SoundPlayer2D.share.UpdateVolume();
	}
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }
}
