using UnityEngine;

/// <summary>
/// First level select state: loads the chapter's Unity scene (LevelSelectModel.SceneName, e.g.
/// "stage_03") under the closed clouds, then hands over to LevelSelect_InitScene.
/// </summary>
public class LevelSelect_LoadScene : LevelSelectState
{
	private AsyncOperation mAsyn;

	public override void OnEnter()
	{
		mAsyn = null;
		// Without a scene name (chapter data failed to load) the current scene is used as it is.
		if (mModel == null || string.IsNullOrEmpty(mModel.SceneName))
		{
			mManager.ToInitScene();
			return;
		}
		mAsyn = Application.LoadLevelAsync(mModel.SceneName);
		if (mAsyn == null)
		{
			mManager.ToInitScene();
		}
	}

	public override void OnUpdate()
	{
		if (mAsyn == null || !mAsyn.isDone)
		{
			return;
		}
		mAsyn = null;
		mManager.ToInitScene();
	}

	public override void OnLeave()
	{
		mAsyn = null;
	}
}
