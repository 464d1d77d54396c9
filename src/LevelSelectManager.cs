/*
 * Runs the level select scene as a state machine: Create builds a host GameObject, Init stores the
 * shared model and view, and OnEnter builds seven child states and starts with the scene-loading
 * one. Each frame, the current child state is ticked and the stage arrow follows the selection.
 * Child states pass control to one another through the To methods.
 */
using UnityEngine;

public class LevelSelectManager : SceneState
{
	private LevelSelectModel mModel;

	private LevelSelectView mView;

	private LevelSelect_CameraMove mCameraMove;

	private LevelSelect_CloudFade mCloudFade;

	private LevelSelect_InitScene mInitScene;

	private LevelSelect_LoadScene mLoadScene;

	private LevelSelect_Main mMain;

	private LevelSelect_ToOtherScene mToOtherScene;

	private LevelSelect_UnlockEffect mUnlockEffect;

	public static LevelSelectManager Create(Transform parent)
	{
		GameObject gameObject = new GameObject("LevelSelectManager");
		gameObject.transform.parent = parent;
		LevelSelectManager levelSelectManager = gameObject.AddComponent<LevelSelectManager>();
		return levelSelectManager;
	}

	/// <summary>
	/// Must run before OnEnter, because each child state copies the model and view through GetModel
	/// and GetView when it is added.
	/// </summary>
	public void Init(LevelSelectModel model, LevelSelectView view)
	{
		mModel = model;
		mView = view;
	}

	public LevelSelectModel GetModel()
	{
		return mModel;
	}

	public LevelSelectView GetView()
	{
		return mView;
	}

	private T AddChild<T>() where T : LevelSelectState
	{
		T result = AddChild<T>(base.gameObject);
		result.Init(this);
		return result;
	}

	public override void OnEnter()
	{
		mLoadScene = AddChild<LevelSelect_LoadScene>();
		mInitScene = AddChild<LevelSelect_InitScene>();
		mCameraMove = AddChild<LevelSelect_CameraMove>();
		mCloudFade = AddChild<LevelSelect_CloudFade>();
		mUnlockEffect = AddChild<LevelSelect_UnlockEffect>();
		mMain = AddChild<LevelSelect_Main>();
		mToOtherScene = AddChild<LevelSelect_ToOtherScene>();
		ChangeState(mLoadScene);
	}

	public override void OnUpdate()
	{
		if (mCurrent != null)
		{
			mCurrent.OnUpdate();
		}
		// Runs even when no state is current, so the arrow keeps tracking SelectStageObj.
		mView.UpdateArrowObj();
	}

	public void ToInitScene()
	{
		ChangeState(mInitScene);
	}

	public void ToCameraMove()
	{
		ChangeState(mCameraMove);
	}

	public void ToCloudFade()
	{
		ChangeState(mCloudFade);
	}

	public void ToUnlockEffect()
	{
		ChangeState(mUnlockEffect);
	}

	public void ToMain()
	{
		ChangeState(mMain);
	}

	public override void OnLeave()
	{
		Object.Destroy(base.gameObject);
	}

	public void ToOtherScene(System.Action action)
	{
		// The callback is stored before the switch, and the target state runs it once the scene
		// load is done.
		mToOtherScene.SetAction(action);
		ChangeState(mToOtherScene);
	}
}
