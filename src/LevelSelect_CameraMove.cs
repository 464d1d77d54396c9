using UnityEngine;

/// <summary>
/// Third level select state: slides the map camera sideways (keeping its height and angle) until
/// the selected stage is where the camera looks, then hands over to LevelSelect_CloudFade. With
/// no camera or no selected stage it hands over at once.
/// </summary>
public class LevelSelect_CameraMove : LevelSelectState
{
	private const float MoveSeconds = 0.6f;

	private Vector3 mFrom;

	private Vector3 mTo;

	private float mTime;

	private bool mMoving;

	public override void OnEnter()
	{
		mMoving = false;
		if (mView.SceneCameraTrans == null || mView.SelectStageObj == null)
		{
			mManager.ToCloudFade();
			return;
		}
		mFrom = mView.SceneCameraTrans.position;
		mTo = mFrom + GetOffsetToStage(mView.SceneCameraTrans, mView.SelectStageObj.GetArrowPosition());
		mTime = 0f;
		mMoving = true;
	}

	/// <summary>
	/// The horizontal offset that brings the point where the camera's forward ray meets the
	/// stage's height level onto the stage. A camera looking level or upwards does not move.
	/// </summary>
	public static Vector3 GetOffsetToStage(Transform cameraTrans, Vector3 stagePos)
	{
		Vector3 forward = cameraTrans.forward;
		if (forward.y > -0.01f)
		{
			return Vector3.zero;
		}
		float distance = (stagePos.y - cameraTrans.position.y) / forward.y;
		Vector3 lookAt = cameraTrans.position + forward * distance;
		Vector3 offset = stagePos - lookAt;
		offset.y = 0f;
		return offset;
	}

	public override void OnUpdate()
	{
		if (!mMoving)
		{
			return;
		}
		mTime += Time.deltaTime;
		float t = Mathf.Clamp01(mTime / MoveSeconds);
		mView.SceneCameraTrans.position = Vector3.Lerp(mFrom, mTo, t);
		if (t >= 1f)
		{
			mMoving = false;
			mManager.ToCloudFade();
		}
	}

	/// <summary>
	/// Leaving early puts the camera at its goal.
	/// </summary>
	public override void OnLeave()
	{
		if (mMoving && mView.SceneCameraTrans != null)
		{
			mView.SceneCameraTrans.position = mTo;
		}
		mMoving = false;
	}
}
