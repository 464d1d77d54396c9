/*
 * Drives an NGUI dialog panel. Attach adds the component and runs Init, which finds child widgets
 * by name and wires their click handlers. SetContent and SetQuestion pass text to the Typewritter,
 * and fullscreen clicks advance it. A question shows two choice buttons once its text finishes. A
 * pick stores the answer in DialogManager, then SelectEffect waits on the animations, applies the
 * spirit type and shows a score effect before running the stored continuation. Flash, blackout and
 * shake run timed coroutines that call ScriptManager.share.Resume when they finish, and off calls
 * it at once, so the script waits on them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DialogBase : MonoBehaviour
{
	public const string kStartBattle = "start_battle";
	public const string kZone = "zone";
	public const string kWin = "win";
	public const string kJudge = "judge";
	public const string kAfterJudge = "after_judge";
	public const string kNpc = "npc";
	public const string kStart = "start";
	public const string Nouser_dlg01 = "Nouser_dlg01";
	public const string Nouser_dlg02 = "Nouser_dlg02";
	public const string Nouser_dlg03 = "Nouser_dlg03";
	public const string Nouser_dlg21 = "Nouser_dlg21";
	public const string Nouser_dlg22 = "Nouser_dlg22";
	public const string Nouser_dlg23 = "Nouser_dlg23";
	public const string Nouser_dlg24 = "Nouser_dlg24";
	public const string Nouser_dlg25 = "Nouser_dlg25";
	public const string Nouser_dlg3 = "Nouser_dlg3";
	public const string Nouser_dlg6 = "Nouser_dlg6";
	public DialogType dialogType { get; set; }
	/// <summary>
	/// When false, fullscreen clicks and SetFalstShow leave the typewriter alone; it is changed
	/// through SetEnabledClick.
	/// </summary>
	protected bool isClickEnabled = true;
	private UILabel labelName;
	private UILabel labelText;
	private UITexture icon;
	private UITexture background;
	protected Typewritter typewritter;
	public GameObject btn_skip;
	protected BoxCollider bc_fullscreen;
	protected GameObject btn_select1;
	protected GameObject btn_select2;
	protected GameObject JudgementSelect;
	private Animator JudgementAnimator;
	private UtilityAnimation utilityAnim;
	protected UILabel label_select1;
	protected UILabel label_select2;
	/// <summary>
	/// selected_id stays empty until a choice is made, and a non-empty value makes both choice
	/// handlers ignore further clicks.
	/// </summary>
	protected string select1_id, select2_id, selected_id;
	protected UITexture black;
	protected UITexture white;
	protected GameObject shake_root;

	/// <summary>
	/// Resets the selection and the static skip flags, then caches child widgets by name. labelText
	/// and button_skip are used with no null check, so the prefab must contain them; the other
	/// children are optional. The fullscreen collider starts as a trigger and JudgementSelect
	/// starts hidden until a question's text finishes.
	/// </summary>
	protected virtual void Init()
	{
		selected_id = string.Empty;
		DialogManager.is_skipping = false;
		DialogManager.enable_skip = true;
		labelName = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_name", false);
		labelText = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_text", false);
		label_select1 = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_select1", false);
		label_select2 = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_select2", false);
		icon = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "icon", false);
		background = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "background", false);
		typewritter = labelText.GetComponent<Typewritter>();
		GameObject fullscreen = GenericHelper.FindChildByName(gameObject, "button_fullscreen", false);
		if (fullscreen != null) {
			GenericHelper.NGUIOnClickSoundNone(fullscreen, OnClick);
			bc_fullscreen = fullscreen.GetComponent<BoxCollider>();
			bc_fullscreen.isTrigger = true;
		}
		GameObject black_root = GenericHelper.FindChildByName (gameObject, "black", true);
		if (black_root) {
			black = black_root.GetComponent<UITexture>();
		}

		GameObject white_root = GenericHelper.FindChildByName (gameObject, "white", true);
		if (white_root) {
			white = white_root.GetComponent<UITexture>();
		}
		btn_skip = GenericHelper.FindChildByName(gameObject, "button_skip", false);
		GenericHelper.NGUIOnClickSound(btn_skip, OnSkip);
		
		btn_select1 = GenericHelper.FindChildByName(gameObject, "select1", false);
		if (btn_select1 != null) {
			GenericHelper.NGUIOnClickSound(btn_select1, OnSelect1);
		}
		btn_select2 = GenericHelper.FindChildByName(gameObject, "select2", false);
		if (btn_select2 != null) {
			GenericHelper.NGUIOnClickSound(btn_select2, OnSelect2);
		}
		JudgementSelect = GenericHelper.FindChildByName(gameObject, "JudgementSelect", false);
		if (JudgementSelect) {
			JudgementSelect.SetActive(false);
			JudgementAnimator = JudgementSelect.GetComponent<Animator>();
			utilityAnim = JudgementSelect.GetComponent<UtilityAnimation>();
		}

		shake_root = GenericHelper.FindChildByName (gameObject, "shake_root", false);
	}

	/// <summary>
	/// A click first turns a pending WaitForDestroy into Always; only otherwise, with clicks
	/// enabled and no blackout showing, does the typewriter move on.
	/// </summary>
	private void OnClick(GameObject go)
	{
		if (DialogManager.share.destroyState == DialogManager.DestroyState.WaitForDestroy) {
			DialogManager.share.destroyState = DialogManager.DestroyState.Always;
		} else if (isClickEnabled) {
			if (black == null || !black.gameObject.activeSelf) {
				typewritter.SetNextAction();
			}
		}
	}

	/// <summary>
	/// Uses the same guards as OnClick but skips the destroy-state check, and it tolerates a null
	/// typewriter.
	/// </summary>
	public void SetFalstShow()
	{
		if (isClickEnabled) {
			if (black == null || !black.gameObject.activeSelf) {
				if(typewritter != null)
					typewritter.SetFalstShow();
			}
		}
	}

	public Typewritter getTypeWriter()
	{
		return typewritter;
	}

	protected void SetEnabledClick(bool _enabled)
	{
		isClickEnabled = _enabled;
	}
	
	/// <summary>
	/// Forces the dialog's destruction, resumes the script and flags skipping; the next Init clears
	/// that flag again.
	/// </summary>
	public void OnSkip(GameObject go)//取消按钮  跳过剧情
	{
		Debug.Log("DialogBase::OnSkip()");
		DialogManager.share.destroyState = DialogManager.DestroyState.Always;
		DialogManager.share.DestroyDialog(true);
		ScriptManager.share.Resume();
		DialogManager.is_skipping = true;
	}


	/// <summary>
	/// Only the first pick after SetQuestion counts. If select1_id isn't an integer, TryParse sets
	/// DialogManager.answer to 0. The animator parameters start the selection animation that
	/// SelectEffect waits on.
	/// </summary>
	private void OnSelect1(GameObject go)
	{
		if (!string.IsNullOrEmpty(selected_id))
			return;
		selected_id = select1_id;
		Int32.TryParse(select1_id, out DialogManager.answer);
		bc_fullscreen.isTrigger = true;
        JudgementAnimator.SetBool("isSelect", true);
        JudgementAnimator.SetInteger("selectNum", 1);
        if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_1stChuangGuan_Go))
		{
			GuideManager.Share.InsertGuideGroup(GuideType.GuideData_FateChoose_Data);
		}
		StartCoroutine(SelectEffect(1));
	}
	
	/// <summary>
	/// Mirrors OnSelect1 for the second button, with selectNum 2.
	/// </summary>
	private void OnSelect2(GameObject go)
	{
		if (!string.IsNullOrEmpty(selected_id))
			return;
		selected_id = select2_id;
		Int32.TryParse(select2_id, out DialogManager.answer);
		bc_fullscreen.isTrigger = true;
        JudgementAnimator.SetBool("isSelect", true);
        JudgementAnimator.SetInteger("selectNum", 2);
        if (!GuideManager.Share.IsGroupFinish(GuideType.Guide_1stChuangGuan_Go))
        {
			GuideManager.Share.InsertGuideGroup(GuideType.GuideData_FateChoose_Data);
		}
		StartCoroutine(SelectEffect(2));
	}

	/// <summary>
	/// Continuation set by SetQuestion; SelectEffect calls it, if it isn't null, on each of its
	/// exit paths.
	/// </summary>
	private System.Action selectEndAction;
	
	/// <summary>
	/// After the choice animation ends and the choice UI is hidden, the question info is looked up
	/// by the button index 1 or 2, not by the parsed id.
	/// </summary>
	IEnumerator SelectEffect(int answer)
	{
        while (!utilityAnim.isEnd)
            yield return null;
        btn_select1.SetActive(false);
        btn_select2.SetActive(false);
        JudgementSelect.SetActive(false);
		Card2pb.QuestionInfo qi = BattleManager.questionInfo.Find (i => 
		                                                             i.answer == answer
		                                      );
		if (qi == null) {
			if (selectEndAction != null)
				selectEndAction();
			yield break;
		}
		int spirit_type = qi.rst_spirit_type;
		GameRuntimeData.userinfo.spirit_type = spirit_type;
		int spirit_mod = qi.spirit_point;
		// The sign picks the animation and the magnitude is shown. For spirit_point -3,
		// spirit_type_1 is -1, "3" is displayed and judgement_getnum_evil plays. A value of 0
		// counts as positive.
		int spirit_type_1 =  spirit_mod < 0 ? -1:1;
		if (spirit_mod < 0)
			spirit_mod = -spirit_mod;

		GameObject prefab = ResManager.LoadNGUIRes("prefabs/Eff_Judgement_Getnum");
		if (prefab == null) {
			if (selectEndAction != null)
				selectEndAction();
			yield break;
		}
		
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.name = "Eff_Judgement_Getnum";
		SoundPlayer2D.SetSoundVolume(go);
		go.SetActive(true);
		eff_judgement_getnum ejg = go.GetComponent<eff_judgement_getnum>();
		ejg.label_judge_number.text = string.Format ("{0}", spirit_mod);
		ejg.label_judge_tex01.text = MLString.JudgeText1;
		ejg.label_judge_tex02.text = MLString.JudgeText2;
		ejg.label_judge_tex03.text = MLString.JudgeText3;
		ejg.label_judge_tex04.text = MLString.JudgeText4;
		ejg.label_judge_tex05.text = MLString.JudgeText5;
		ejg.label_judge_tex06.text = MLString.JudgeText6;
		Animator animator = go.GetComponent<Animator>();
		if (animator != null) {
			if (spirit_type_1 == 1) {
				animator.Play("judgement_getnum_god");
			}else{
				animator.Play("judgement_getnum_evil");
			}

		}
        // Replaces the field with the effect's component so the wait below follows the effect; the
        // effect is destroyed once it ends.
        utilityAnim = go.GetComponent<UtilityAnimation>();
        while (!utilityAnim.isEnd)
            yield return null;
        UnityEngine.Object.Destroy (go);
		
		if (selectEndAction != null)
			selectEndAction();

		yield break;
	}

    /// <summary>
    /// Runs Init before returning, so the caller gets a dialog with its widgets cached and handlers
    /// wired.
    /// </summary>
    public static T Attach<T>(GameObject gameObject) where T : DialogBase
	{
		T dialog = gameObject.AddComponent<T>();
		dialog.Init();
		return dialog;
	}

	public virtual void Destroy()
	{
	}

	/// <summary>
	/// Falls back to the name entered in StateInputName when the account nickname is null or empty.
	/// </summary>
	private string ReplacePlayerName(string text)
	{
		string name = GameRuntimeData.userinfo.nickname;
		if (string.IsNullOrEmpty(name))
		{
			name = StateInputName.playerName;
		}
		text = text.Replace("○○○○○○○○", name);
		return text;
	}

	/// <summary>
	/// The icon path is modelName plus "_icon", so model "hero" loads "hero_icon". nextAction goes
	/// straight to the typewriter, which calls it when the text is done.
	/// </summary>
	public virtual void SetContent(string name, string modelName, DialogPosition position, string text, Action nextAction, string face)
	{
		if (icon)
		{
			icon.mainTexture = ResManager.LoadTexture(modelName + "_icon");
		}
		if (labelName)
		{
			labelName.text = name;
		}
		typewritter.Resume();
		typewritter.Set(ReplacePlayerName(text), nextAction);

	}

	/// <summary>
	/// For example, id "bg01" loads "image/bg01"; nothing happens without a background widget.
	/// </summary>
	public virtual void SetBackground(string id)
	{
		if (background)
		{
			background.mainTexture = ResManager.LoadTexture("image/" + id);
		}
	}

	/// <summary>
	/// Clears the previous pick so the choice handlers accept input again. nextAction is kept for
	/// SelectEffect instead of going to the typewriter. When the text finishes, the collider stops
	/// being a trigger, the choices appear and the typewriter's next action is cleared, so the
	/// continuation runs only after a choice.
	/// </summary>
	public virtual void SetQuestion(string name, string modelName, DialogPosition position, string text, string select1_id, string select1_text, string select2_id, string select2_text, Action nextAction, string face)
	{
		if (labelName)
		{
			labelName.text = name;
		}
		selected_id = string.Empty;
		this.select1_id = select1_id;
		this.select2_id = select2_id;
		label_select1.text = select1_text;
		label_select2.text = select2_text;

		selectEndAction = nextAction;

		typewritter.Resume();
		typewritter.Set(ReplacePlayerName(text), delegate() {
			bc_fullscreen.isTrigger = false;
			btn_select1.SetActive(true);
			btn_select2.SetActive(true);
            JudgementSelect.SetActive(true);
            typewritter.ClearNextAction();
		});
	}

	/// <summary>
	/// The first clip that loads creates the queue and starts the single playback coroutine. Later
	/// clips only join the queue, so voices play in order without overlapping. Clips that fail to
	/// load are dropped.
	/// </summary>
	public void PlayVoice(string modelName, string clipName)
	{
		AudioClip clip = ResManager.LoadSpeak(modelName, clipName);
		if (clip != null)
		{
			if (clipList == null)
			{
				clipList = new Queue<AudioClip>();
				clipList.Enqueue(clip);
				StartCoroutine(PlayVoiceDelay());
			}
			else
			{
				clipList.Enqueue(clip);
			}
		}
	}

	public int showTimes = 0;
	public bool destroyFullScreen = false;

	private Queue<AudioClip> clipList = null;
	/// <summary>
	/// Loops for the component's lifetime: it checks every 0.1 s while the queue is empty and waits
	/// out each clip's length before playing the next.
	/// </summary>
	IEnumerator PlayVoiceDelay()
	{
		while (true)
		{
			while (clipList.Count == 0)
			{
				yield return new WaitForSeconds(0.1f);
			}

			AudioClip clip = clipList.Dequeue();
			SoundPlayer2D.share.PlayVoice(clip);
			yield return new WaitForSeconds(clip.length);
		}
	}

	public string GetSelectedID()
	{
		return selected_id;
	}

	/// <summary>
	/// Returns false when there is no white overlay, so the caller must not wait for a Resume.
	/// </summary>
	public bool flash()
	{
		if (white == null)
		{
			return false;
		}
		white.color = Color.white;
		StartCoroutine(_flash());
		return true;
	}

	/// <summary>
	/// Same as flash, with the overlay tinted red.
	/// </summary>
	public bool redflash()
	{
		if (white == null)
		{
			return false;
		}
		white.color = Color.red;
		StartCoroutine(_flash());
		return true;
	}

	public bool overflow = false;//面相图溢出标记

	/// <summary>
	/// Fades alpha from 0 to 0.8 in 0.2 s, then back to 0 in 0.5 s, so about 0.7 s pass before the
	/// overlay hides and the script resumes.
	/// </summary>
	private IEnumerator _flash()
	{
		white.gameObject.SetActive(true);
		white.gameObject.GetComponent<TweenAlpha>().from = 0;
		float time = 0.2f;
		TweenAlpha.Begin(white.gameObject, time, 0.8f);
		yield return new WaitForSeconds(time);
		time = 0.5f;
		TweenAlpha.Begin(white.gameObject, time, 0f);
		yield return new WaitForSeconds(time);
		white.gameObject.SetActive(false);
		ScriptManager.share.Resume();
	}

	public bool blackout(int mode)
	{
		if (black == null)
		{
			return false;
		}
		StartCoroutine(_blackout(mode));
		return true;
	}

	/// <summary>
	/// Fades in for 0.5 s, holds 0.5 s for mode 0 or 1.5 s for any other mode, then fades out for
	/// 0.5 s. That totals 1.5 s or 2.5 s. While black is active, OnClick and SetFalstShow ignore
	/// input.
	/// </summary>
	private IEnumerator _blackout(int mode)
	{
		black.gameObject.SetActive(true);
		black.gameObject.GetComponent<TweenAlpha>().value = 0;
		float time = 0.5f;
		TweenAlpha.Begin(black.gameObject, time, 1f);
		yield return new WaitForSeconds(time);
		yield return new WaitForSeconds(mode == 0 ? 0.5f : 1.5f);
		time = 0.5f;
		TweenAlpha.Begin(black.gameObject, time, 0f);
		yield return new WaitForSeconds(time);
		black.gameObject.SetActive(false);
		ScriptManager.share.Resume();
	}

	public bool shake()
	{
		if (shake_root == null)
			return false;
		
		StartCoroutine(_shake());
		return true;
	}

	/// <summary>
	/// Shakes the battle camera when one exists, and shake_root by 0.3 on x and y, for 1 s, then
	/// resumes the script.
	/// </summary>
	private IEnumerator _shake()
	{
		float time = 1f;
		if (BattleCamera.share != null) {
			BattleCamera.share.Shake(0,time);
		}
		iTween.ShakePosition(shake_root, iTween.Hash("x", 0.3f, "y", 0.3f, "time", time));
		yield return new WaitForSeconds(time);
		ScriptManager.share.Resume();
	}

	/// <summary>
	/// The base version hides nothing; it resumes the script at once and reports success.
	/// </summary>
	public virtual bool off(DialogPosition position)
	{
		ScriptManager.share.Resume();
		return true;
	}
}
