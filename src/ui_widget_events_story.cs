/*
 * Keeps inspector-set references to the story event panel: enter, back and help buttons, a help
 * window, a scroll view, and labels for name, open time, remaining times and reward. On Awake it
 * fills five mltext_ labels with strings looked up by key. It does not show or hide the help
 * window.
 */
using UnityEngine;

public class ui_widget_events_story : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_close_help;
	public UnityEngine.BoxCollider btn_enter;
	public UnityEngine.BoxCollider btn_help;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.GameObject pgo_helpwindow;
	public UILabel label_name;
	public UILabel label_oblivion;
	public UILabel label_open_time;
	public UILabel label_remain_times;
	public UILabel label_reward;
	public UILabel label_trial_text;
	public UILabel label_urgent;
	public UILabel mltext_bravely_name;
	public UILabel mltext_helptitle;
	public UILabel mltext_jinrishengyucishu;
	public UILabel mltext_jinru;
	public UILabel mltext_trialhelp;
	public UIScrollView scrollview_proving_trial;
	public UISprite sprite_bak;
	public UISprite sprite_di;
	public UISprite sprite_kuang;

	private void Awake()
	{
		// Without a string source, none of the five labels are touched.
		if (edStr.Inst == null) return;
		if (mltext_bravely_name) mltext_bravely_name.text = edStr.Inst.GetStr("ui_widget_events_story_mltext_bravely_name");
		// The key's casing ("helpTitle", "trialHelp") differs from the lowercase field names, so
		// it has to be kept exactly as written.
		if (mltext_helptitle) mltext_helptitle.text = edStr.Inst.GetStr("ui_widget_events_story_mltext_helpTitle");
		if (mltext_jinrishengyucishu) mltext_jinrishengyucishu.text = edStr.Inst.GetStr("ui_widget_events_story_mltext_JinRiShengYuCiShu");
		if (mltext_jinru) mltext_jinru.text = edStr.Inst.GetStr("ui_widget_events_story_mltext_JinRu");
		if (mltext_trialhelp) mltext_trialhelp.text = edStr.Inst.GetStr("ui_widget_events_story_mltext_trialHelp");
    }

	public void LinkUI()
	{
	}
}
