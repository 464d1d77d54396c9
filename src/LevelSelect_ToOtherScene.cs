/*
 * Leaves level select: entering shows the cloud loading screen, whose callback starts loading the
 * entry scene; once loading is done, resources are cleared, the stored action runs and the clouds
 * open.
 */
using System;
using UnityEngine;

public class LevelSelect_ToOtherScene : LevelSelectState
{
	private AsyncOperation mAsyn;

	private Action mLoadedSceneAction;

	public void SetAction(Action action)
	{
		mLoadedSceneAction = action;
	}

	public override void OnEnter()
	{
		LoadingUI_Cloud.Create(delegate
		{
			mAsyn = Application.LoadLevelAsync("entry");
		});
	}

	public override void OnUpdate()
	{
		if (mAsyn == null || !mAsyn.isDone)
		{
			return;
		}
		ResManager.ClearUp();
		if (mLoadedSceneAction != null)
		{
			mLoadedSceneAction();
		}
		if (LoadingUI_Cloud.Share != null)
		{
			LoadingUI_Cloud.Share.CloudOpen();
		}
	}
}
