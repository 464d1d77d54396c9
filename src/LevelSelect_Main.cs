using UnityEngine;

/// <summary>
/// Last level select state, the one the player plays in: the arrow marks the selected stage, a
/// tap on a stage that is shown and unlocked selects it and opens its stage info
/// (StateStageSelect.CreateStageInfoUI_Main), and dragging outside the UI turns the map camera
/// around the scene base within the limits of StageParams (sideways: RotZ, up and down: RotX).
/// </summary>
public class LevelSelect_Main : LevelSelectState
{
	private const float DegreesPerPixel = 0.05f;

	private bool mDragging;

	private Vector3 mLastMouse;

	public override void OnEnter()
	{
		mDragging = false;
		if (mView.StageArrow != null)
		{
			mView.StageArrow.SetActive(mView.SelectStageObj != null);
		}
		foreach (StageObject stageObj in mView.StageObjectDic.Values)
		{
			if (stageObj == null)
			{
				continue;
			}
			GameObject target = (stageObj.BaseObj != null) ? stageObj.BaseObj : stageObj.gameObject;
			UIEventListener.Get(target).onClick = OnClickStage;
		}
	}

	public override void OnLeave()
	{
		mDragging = false;
		foreach (StageObject stageObj in mView.StageObjectDic.Values)
		{
			if (stageObj == null)
			{
				continue;
			}
			GameObject target = (stageObj.BaseObj != null) ? stageObj.BaseObj : stageObj.gameObject;
			UIEventListener listener = target.GetComponent<UIEventListener>();
			if (listener != null)
			{
				listener.onClick = null;
			}
		}
	}

	private void OnClickStage(GameObject go)
	{
		StageObject stageObj = FindStageObject(go);
		if (stageObj == null || stageObj.IStageInfo == null)
		{
			return;
		}
		StageInfo info = stageObj.IStageInfo;
		if (!info.IsAppear || info.IsLock)
		{
			return;
		}
		mView.SelectStageObj = stageObj;
		if (mView.StageArrow != null)
		{
			mView.StageArrow.SetActive(true);
		}
		if (StateStageSelect.share != null)
		{
			StateStageSelect.share.CreateStageInfoUI_Main(info);
		}
	}

	private StageObject FindStageObject(GameObject go)
	{
		foreach (StageObject stageObj in mView.StageObjectDic.Values)
		{
			if (stageObj != null && (stageObj.gameObject == go || stageObj.BaseObj == go))
			{
				return stageObj;
			}
		}
		return null;
	}

	public override void OnUpdate()
	{
		if (mView.SceneCameraTrans == null || mView.Params == null)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			// A press on a UI widget is not a map drag; a press on a stage or on nothing is.
			GameObject hovered = UICamera.hoveredObject;
			mDragging = hovered == null || FindStageObject(hovered) != null;
			mLastMouse = Input.mousePosition;
			return;
		}
		if (!mDragging)
		{
			return;
		}
		if (!Input.GetMouseButton(0))
		{
			mDragging = false;
			return;
		}
		Vector3 mouse = Input.mousePosition;
		Vector3 delta = mouse - mLastMouse;
		mLastMouse = mouse;
		Vector3 pivot = (mView.BaseTransform != null) ? mView.BaseTransform.position : mView.SceneTransform.position;
		float rotZ = mView.Params.UpdateRotZ(-delta.x * DegreesPerPixel);
		if (rotZ != 0f)
		{
			RotateCamera(pivot, Vector3.up, rotZ);
		}
		float rotX = mView.Params.UpdateRotX(delta.y * DegreesPerPixel);
		if (rotX != 0f)
		{
			RotateCamera(pivot, mView.SceneCameraTrans.right, rotX);
		}
	}

	/// <summary>
	/// Turns the camera by angle degrees around the axis through pivot, keeping it aimed the same
	/// way relative to the scene.
	/// </summary>
	private void RotateCamera(Vector3 pivot, Vector3 axis, float angle)
	{
		Quaternion turn = Quaternion.AngleAxis(angle, axis);
		Transform cam = mView.SceneCameraTrans;
		cam.position = pivot + turn * (cam.position - pivot);
		cam.rotation = turn * cam.rotation;
	}
}
