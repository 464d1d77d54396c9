using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Second level select state: finds the parts of the loaded chapter scene and fills the
/// LevelSelectView: the scene root (the object carrying StageParams; one is made when the scene
/// has none, since StateLevelSelectScene.ShowStage needs it), its "stages" holder with one child
/// per stage named by StoryStage.point, the map camera ("battle camera", as the stage follow in
/// StateLevelSelectScene looks it up), "base", "arrow", "cloud" and "path". Each stage child gets
/// a StageObject (StageObject_Boss for hero stages), and the stages just unlocked get a
/// PathEffect so LevelSelect_UnlockEffect can animate their path. Then the scene's states and UI
/// are created (StateLevelSelectScene.CreateUI) and the camera move starts.
/// </summary>
public class LevelSelect_InitScene : LevelSelectState
{
	public const string CameraName = "battle camera";

	public const string StagesName = "stages";

	public const string BaseName = "base";

	public const string ArrowName = "arrow";

	public const string CloudName = "cloud";

	public const string PathName = "path";

	/// <summary>
	/// Effect prefabs of the unlock animation: the light moving along a path, the burst on a normal
	/// stage and the burst on a hero stage.
	/// </summary>
	public const string FxPathMove = "effect/fx_stage_path";

	public const string FxStageOpen = "effect/fx_stage_open";

	public const string FxHeroStageOpen = "effect/fx_stage_open_hero";

	public override void OnEnter()
	{
		try
		{
			FindScene();
			CreateStageObjects();
			CreatePathEffects();
			SelectStage();
		}
		catch (System.Exception e)
		{
			Debug.LogException(e);
		}
		if (StateLevelSelectScene.share != null)
		{
			StateLevelSelectScene.share.CreateUI();
		}
		mManager.ToCameraMove();
	}

	private void FindScene()
	{
		StageParams stageParams = Object.FindObjectOfType<StageParams>();
		if (stageParams == null && !string.IsNullOrEmpty(mModel.SceneName))
		{
			// The loaded scene's root by its name; a blank scene (engine stand-in) takes the component.
			GameObject loaded = GameObject.Find(mModel.SceneName);
			stageParams = loaded != null ? loaded.GetComponent<StageParams>() : null;
		}
		if (stageParams == null)
		{
			GameObject root = new GameObject(string.IsNullOrEmpty(mModel.SceneName) ? "stage" : mModel.SceneName);
			stageParams = root.AddComponent<StageParams>();
		}
		mView.Params = stageParams;
		mView.SceneObj = stageParams.gameObject;
		mView.SceneTransform = stageParams.transform;
		mView.StagesTransfrom = Part(mView.SceneTransform, StagesName);
		if (mView.StagesTransfrom == null)
		{
			mView.StagesTransfrom = mView.SceneTransform;
		}
		mView.BaseTransform = Part(mView.SceneTransform, BaseName);
		if (mView.BaseTransform == null)
		{
			mView.BaseTransform = mView.SceneTransform;
		}
		GameObject cameraObj = GameObject.Find(CameraName);
		if (cameraObj == null)
		{
			Camera main = Camera.main;
			cameraObj = (main != null) ? main.gameObject : new GameObject(CameraName);
			cameraObj.name = CameraName;
		}
		mView.SceneCamera = cameraObj.GetComponent<Camera>();
		if (mView.SceneCamera == null)
		{
			mView.SceneCamera = cameraObj.AddComponent<Camera>();
		}
		mView.SceneCameraTrans = cameraObj.transform;
		Transform arrow = Part(mView.SceneTransform, ArrowName);
		mView.StageArrow = (arrow != null) ? arrow.gameObject : new GameObject(ArrowName);
		mView.StageArrow.SetActive(false);
		mView.CloudTransform = FindDeep(mView.SceneTransform, CloudName);
		mView.FadeCloudMatList.Clear();
		if (mView.CloudTransform != null)
		{
			foreach (Renderer renderer in mView.CloudTransform.GetComponentsInChildren<Renderer>(true))
			{
				if (renderer.material != null)
				{
					mView.FadeCloudMatList.Add(renderer.material);
				}
			}
		}
		mView.pathobj = FindDeep(mView.SceneTransform, PathName);
		mView.fxPrefab0 = Resources.Load<GameObject>(FxPathMove);
		mView.fxPrefab1 = Resources.Load<GameObject>(FxStageOpen);
		mView.fxPrefab2 = Resources.Load<GameObject>(FxHeroStageOpen);
	}

	private void CreateStageObjects()
	{
		mView.StageObjectDic.Clear();
		if (mModel.SortedStoryStages == null)
		{
			return;
		}
		foreach (Card2pb.StoryStage stage in mModel.SortedStoryStages)
		{
			if (stage == null || string.IsNullOrEmpty(stage.point))
			{
				continue;
			}
			StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(stage.id);
			Transform point = Part(mView.StagesTransfrom, stage.point);
			if (info == null || point == null)
			{
				continue;
			}
			StageObject stageObj = point.GetComponent<StageObject>();
			if (stageObj == null)
			{
				stageObj = info.IsHero ? point.gameObject.AddComponent<StageObject_Boss>() : point.gameObject.AddComponent<StageObject>();
			}
			stageObj.BaseObj = point.gameObject;
			stageObj.IStageInfo = info;
			mView.StageObjectDic[stage.id] = stageObj;
			stageObj.UpdateBountyTask();
			point.gameObject.SetActive(info.IsAppear);
		}
	}

	/// <summary>
	/// A path for each stage unlocked by the last battle, named "path_" + point under the path
	/// holder; its child transforms are the points the light runs along. The stage and the path
	/// stay hidden until the effect reaches the stage.
	/// </summary>
	private void CreatePathEffects()
	{
		mView.PathEffectsList.Clear();
		if (mView.pathobj == null || mView.fxPrefab0 == null || UserRuntimeData.Share == null)
		{
			return;
		}
		List<StageInfo> unlocked = new List<StageInfo>();
		if (UserRuntimeData.Share.UnlockMainStageInfoForPerform != null)
		{
			unlocked.Add(UserRuntimeData.Share.UnlockMainStageInfoForPerform);
		}
		if (UserRuntimeData.Share.UnlockHeroStageInfoForPerform != null)
		{
			unlocked.Add(UserRuntimeData.Share.UnlockHeroStageInfoForPerform);
		}
		foreach (StageInfo info in unlocked)
		{
			StageObject stageObj;
			if (info.StoryStage == null || !mView.StageObjectDic.TryGetValue(info.StoryStage.id, out stageObj))
			{
				continue;
			}
			Transform path = FindDeep(mView.pathobj, "path_" + info.StoryStage.point);
			if (path == null)
			{
				continue;
			}
			PathEffect effect = new PathEffect();
			effect.PathObj = path.gameObject;
			effect.PathMeshRender = path.GetComponent<MeshRenderer>();
			if (effect.PathMeshRender == null)
			{
				effect.PathMeshRender = path.gameObject.AddComponent<MeshRenderer>();
			}
			effect.StageObj = stageObj;
			for (int i = 0; i < path.childCount; i++)
			{
				effect.Points.Add(path.GetChild(i).localPosition);
			}
			effect.PathMeshRender.enabled = false;
			stageObj.gameObject.SetActive(false);
			mView.PathEffectsList.Add(effect);
		}
	}

	/// <summary>
	/// The arrow goes to the newest stage of the chapter, or else to the last stage shown.
	/// </summary>
	private void SelectStage()
	{
		StageObject selected = null;
		if (UserRuntimeData.Share != null)
		{
			mView.StageObjectDic.TryGetValue(UserRuntimeData.Share.NewestStage, out selected);
		}
		if (selected == null)
		{
			foreach (StageObject stageObj in mView.StageObjectDic.Values)
			{
				if (stageObj.IStageInfo != null && stageObj.IStageInfo.IsAppear)
				{
					selected = stageObj;
				}
			}
		}
		mView.SelectStageObj = selected;
		mView.StageArrow.SetActive(selected != null && mView.PathEffectsList.Count == 0);
	}

	/// <summary>
	/// A part of the scene by name: anywhere under root, or else made as root's child when root is
	/// a blank scene of the engine stand-in (Find makes missing children there, and only there).
	/// </summary>
	private static Transform Part(Transform root, string name)
	{
		Transform found = FindDeep(root, name);
		return found != null || root == null ? found : root.Find(name);
	}

	/// <summary>
	/// Depth-first search for a descendant (or the root itself) with the given name.
	/// </summary>
	public static Transform FindDeep(Transform root, string name)
	{
		if (root == null)
		{
			return null;
		}
		if (root.name == name)
		{
			return root;
		}
		for (int i = 0; i < root.childCount; i++)
		{
			Transform found = FindDeep(root.GetChild(i), name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
