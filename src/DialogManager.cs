/*
 * A lazily created singleton that owns at most one dialog. It instantiates the prefab for the
 * requested DialogType under the NGUI 2D root and attaches the matching DialogBase subclass. A
 * battle UI object is hidden while the dialog exists and shown again when it is destroyed. Most
 * public calls forward to the current dialog and log an error when there is none. is_skipping
 * turns creation, content, background and default destroy into no-ops. destroyState lets
 * SetContent defer itself until a pending destroy completes and a new dialog is built.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DialogManager : MonoBehaviour
{
	/// <summary>
	/// WaitForDestroy holds back teardown and SetContent until destroyState is set back to Always.
	/// </summary>
	public enum DestroyState
	{
		Always			= 1,
		CanNot			= 2,
		WaitForDestroy	= 3,
	}

	public static bool		is_skipping	= false;
	public static	int			answer		= 0;
	public	DestroyState		destroyState				= DestroyState.Always;
	
	protected static DialogManager	mShare		= null;

	/// <summary>
	/// The first access creates a GameObject carrying the component. A destroyed instance compares
	/// equal to null under Unity's overloaded operator, so a new one is created.
	/// </summary>
	public static DialogManager share
	{
		get
		{
			if (mShare != null)
			{
				return mShare;
			}
			else
			{
				GameObject gameObject = new GameObject();
				gameObject.name = "DialogManager";
				mShare = gameObject.AddComponent<DialogManager>();
				return mShare;
			}
		}
	}
	
	GameObject				ui				= null;	
	DialogBase				dialogBase		= null;
	/// <summary>
	/// Type that SetContentDelay uses when it recreates the dialog.
	/// </summary>
	DialogType				nextDialogType	= DialogType.Text;
			
	public static bool enable_skip = true;
	public	DialogBase GetDialog()
	{
		return dialogBase;
	}
	
	/// <summary>
	/// Resets destroyState to Always. If a dialog already exists it only logs an error and keeps
	/// the old one.
	/// </summary>
	public void CreateDialog(DialogType type)
	{
		if (is_skipping)
		{
			return;
		}
		destroyState = DestroyState.Always;

		if (dialogBase == null)
		{
			// The battle UI is looked up only before a new dialog is built, so it can be hidden
			// now and restored in DefaultDestroy.
			ui = GameObject.Find("root_battle_new02(Clone)");
		}
		if (dialogBase == null)
		{
			string prefabName = getPrefabName(type);
			UnityEngine.GameObject prefab = ResManager.LoadNGUIRes(prefabName);
			UnityEngine.GameObject go = NGUITools.AddChild(StateManager.share.ngui_2d_root, prefab);			
			if (ui != null)
			{
				ui.SetActive(false);
			}
			
			
			if (type == DialogType.Model)
			{
				dialogBase = DialogBase.Attach<DialogCharacterImage>(go);
				dialogBase.dialogType = type;
				dialog_model_2d dialog_model = go.GetComponent<dialog_model_2d>();
				// Only on a pad aspect with a cover sprite: fills the choice labels with localized
				// text and hides the cover.
				if (dialog_model != null && dialog_model.sprite_cover != null && AppSettings.IsPadAspect())
				{
					dialog_model.label_select1.text = MLString.DialogSelect1;
					dialog_model.label_select2.text = MLString.DialogSelect2;
					dialog_model.sprite_cover.gameObject.SetActive(false);
				}
			}
			else if (type == DialogType.Text)
			{
				dialogBase = DialogBase.Attach<DialogText>(go);
				dialogBase.dialogType = type;
				dialog_text dialog_text = go.GetComponent<dialog_text>();
				// showTimes is reset so the skip button still appears, whatever the timing of an
				// earlier skip.
				dialogBase.showTimes = 0; // skipの際のタイミングによってスキップボタン表示されないバグ対応
				if (dialog_text != null)
				{
					dialog_text.label_button_skip.text = MLString.Skip;
				}
			}
			else
			{
				// Any other type gets a plain DialogBase; for Icon, getPrefabName logs an error
				// and returns an empty name.
				dialogBase = DialogBase.Attach<DialogBase>(go);
				dialogBase.dialogType = type;
			}
		}
		else
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog not destroy");
		}
	}
	
	string getPrefabName(DialogType type)
	{
		if (type == DialogType.Text)
		{
			return "dialog_text";
		}
		else if (type == DialogType.Icon)
		{
			Debug.LogError("dialog icon mode not supported now");
			return string.Empty;
		}
		else if (type == DialogType.Model)
		{
			return "dialog_model_2d";
		}
		return string.Empty;
	}

	/// <summary>
	/// Passes force as false, so while is_skipping is set the dialog is kept.
	/// </summary>
	public void DestroyDialog(bool force = false)
	{
		Debug.Log("DialogManager::DestroyDialog()");
		if (dialogBase == null)
		{
			return;
		}
		
		// デフォルトDestroy関数で破棄
		DefaultDestroy(false);
		
		return;
	}
	
	/// <summary>
	/// Stops the voice, restores the battle UI, lets the dialog tear itself down, then destroys its
	/// GameObject. Clearing dialogBase lets CreateDialog build a new one. destroyState is reset
	/// even when there was no dialog.
	/// </summary>
	private void DefaultDestroy(bool force = false)
	{
		Debug.Log("DialogManager::DefaultDestroy()");
		if (!force && is_skipping)
		{
			return;
		}
		if (dialogBase != null)
		{
			SoundPlayer2D.share.StopVoice();
			if (ui != null) {
				ui.SetActive(true);
			}
			dialogBase.Destroy();
			MonoBehaviour.Destroy(dialogBase.gameObject);
			dialogBase = null;
			Debug.Log("DialogManager::Destroy(dialogBase.gameObject)");
		}
		destroyState = DestroyState.Always;
	}
	
	/// <summary>
	/// Marks a destroy as pending, then checks every frame until destroyState is Always before
	/// tearing down.
	/// </summary>
	private IEnumerator WaitForDestroySignal(bool force = false)
	{
		destroyState = DestroyState.WaitForDestroy;
		while (destroyState != DestroyState.Always)
		{
			yield return 0;
		}
		DefaultDestroy(force);
	}
	
	// ダイアログの内容設定(外部から呼ばれる)
	public void SetContent(string name, string modelName, DialogPosition position, string text, Action nextAction, string face)
	{
		if (is_skipping)
		{
			return;
		}
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return;
		}
		
		// SetContentDelay waits until no destroy is pending and dialogBase is null, then recreates
		// the dialog and sets its content.
		if (destroyState == DestroyState.WaitForDestroy)
		{
			StartCoroutine(SetContentDelay(name, modelName, position, text, nextAction, face));
		}
		else
		{
			// Plain content shows the skip button; SetQuestion hides it.
			dialogBase.btn_skip.SetActive(true);
			dialogBase.SetContent(name, modelName, position, text, nextAction, face);
		}
	}
	
	public void SetBackground(string id)
	{
		if (is_skipping)
		{
			return;
		}
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return;
		}
		
		dialogBase.SetBackground(id);
	}

	private IEnumerator SetContentDelay(string name, string modelName, DialogPosition position, string text, Action nextAction, string face)
	{
		while (destroyState == DestroyState.WaitForDestroy || dialogBase != null)
		{
			yield return 0;
		}
		CreateDialog(nextDialogType);
		dialogBase.btn_skip.SetActive(true);
		dialogBase.SetContent(name, modelName, position, text, nextAction, face);
	}


	/// <summary>
	/// Unlike SetContent, this runs even while is_skipping is set.
	/// </summary>
	public void SetQuestion(string name, string modelName, DialogPosition position, string text, string select1_id, string select1_text, string select2_id, string select2_text, Action nextAction, string face)
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return;
		}
		dialogBase.btn_skip.SetActive(false);
		dialogBase.SetQuestion(name, modelName, position, text, select1_id, select1_text, select2_id, select2_text, nextAction, face);
	}

	public void PlayVoice(string modelName, string clipName)
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return;
		}
		dialogBase.PlayVoice(modelName, clipName);
	}

	public string GetSelectedID()
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return string.Empty;
		}
		return dialogBase.GetSelectedID();
	}

	public bool flash()
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return false;
		}

		return dialogBase.flash();
	}
	public bool redflash()
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return false;
		}

		return dialogBase.redflash();
	}
	
	public bool blackout(int mode)
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return false;
		}

		return dialogBase.blackout(mode);
	}

	public bool shake()
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return false;
		}

		return dialogBase.shake();
	}

	public bool off(DialogPosition position)
	{
		if (dialogBase == null)
		{
			Logger.Out(typeof(DialogManager), LogLevel.ERROR, "dialog is null");
			return false;
		}
		
		return dialogBase.off(position);
	}

	/// <summary>
	/// Must be started as a coroutine; the effect plays at the current sound volume and is
	/// destroyed after 5 s.
	/// </summary>
	public IEnumerator judge_effect()
	{
		UnityEngine.GameObject prefab = ResManager.LoadNGUIRes("prefabs/Eff_Judgement");
		UnityEngine.GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.name = "Eff_Judgement";
		SoundPlayer2D.SetSoundVolume(go);
		go.SetActive(true);
		
		yield return new WaitForSeconds(5.0f);

		MonoBehaviour.Destroy(go);
	}
	public void	LoadBackground()
	{
	}
}
