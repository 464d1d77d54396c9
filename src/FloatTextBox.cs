/*
 * Short-lived floating text popup. Create sets Text, OnEnter builds the UI under the top NGUI
 * panel, and a coroutine destroys the state 1.2 seconds after the UI is created.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Pathfinding;
using ProtoBuf;

public class FloatTextBox : TempState
{
	//窗口宽度填充
	const int mWidthPadding = 40;
	//窗口高度填充
	const int mHeightPadding = 40;
	string mText;
	ui_floattextbox ui;
	public string Text
	{
		get { return mText; }
		set
		{
			// Setting the same text again skips the UI refresh.
			if (mText == value) return;
			mText = value;
			// UpdateUI reads ui, which CreateUI assigns in OnEnter and OnLeave clears.
			UpdateUI();
		}
	}

	public static FloatTextBox Create(GameObject parentObj, string text)
	{
		FloatTextBox t = CreateTempState<FloatTextBox>(parentObj, null, null, null);
		t.Text = text;
		return t;
	}

	public static FloatTextBox Create(string text)
	{
		return Create(StateManager.share.uiroot,text);
	}

	public static FloatTextBox Create(GameObject parentObj, SceneState state, string text, Action<int> callback)
	{
		FloatTextBox t = CreateTempState<FloatTextBox>(parentObj, state, null, callback);
		t.Text = text;
		return t;
	}

	public override void OnEnter()
	{
		CreateUI();
	}

	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;
	}

	public override void OnUpdate()
	{
		
	}

	void CreateUI()
	{
		GameObject o = ResManager.LoadNGUIRes("ui_floatTextBox");

		mUIRoot = NGUITools.AddChild(StateManager.share.ngui_top_panel, o);
		mUIRoot.transform.localPosition = new Vector3(0, 0, -300);
		ui = mUIRoot.GetComponent<ui_floattextbox>();

        // The 1.2 second lifetime starts when the UI is built, not when the text is set.
        StartCoroutine(SelfDestory());

	}

    IEnumerator SelfDestory()
    {
        yield return new WaitForSeconds(1.2f);
        DestroyMe();
    }

	void UpdateUI()
	{
		ui.label_text.text = Text;
		ui.label_text.ProcessText();
	}
}
