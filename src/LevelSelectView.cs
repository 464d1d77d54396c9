/*
 * Holds the scene objects and effect prefabs that level select states share; UpdateArrowObj moves
 * the stage arrow to the selected stage's arrow position.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelSelectView
{
	public GameObject SceneObj;

	public Transform SceneTransform;

	public Transform StagesTransfrom;

	public Transform SceneCameraTrans;

	public Camera SceneCamera;

	public GameObject StageArrow;

	public Transform BaseTransform;

	public Dictionary<int, StageObject> StageObjectDic = new Dictionary<int, StageObject>();

	public StageObject SelectStageObj;

	public Transform CloudTransform;

	public List<Material> FadeCloudMatList = new List<Material>();

	public StageParams Params;

	public Transform pathobj;

	public GameObject StageUI;

	public GameObject ChatUI;

	public WidgetStateTopbar Topbar;

	/// <summary>
	/// Paths animated by the unlock effect state, which uses fxPrefab0 as each path's trail,
	/// fxPrefab1 as a normal stage's burst and fxPrefab2 as a hero stage's burst.
	/// </summary>
	public List<PathEffect> PathEffectsList = new List<PathEffect>();

	public GameObject fxPrefab0;

	public GameObject fxPrefab1;

	public GameObject fxPrefab2;

	public void UpdateArrowObj()
	{
		if (!(StageArrow == null) && !(SelectStageObj == null))
		{
			StageArrow.transform.position = SelectStageObj.GetArrowPosition();
		}
	}
}
