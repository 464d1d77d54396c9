using UnityEngine;

/// <summary>
/// Fourth level select state: opens the loading clouds (LoadingUI_Cloud) over the screen and fades
/// out the scene's own cloud layer (LevelSelectView.FadeCloudMatList), then hides that layer and
/// hands over to LevelSelect_UnlockEffect.
/// </summary>
public class LevelSelect_CloudFade : LevelSelectState
{
	private const float FadeSeconds = 1f;

	private float mTime;

	private bool mFading;

	public override void OnEnter()
	{
		if (LoadingUI_Cloud.Share != null)
		{
			LoadingUI_Cloud.Share.CloudOpen();
		}
		mTime = 0f;
		mFading = mView.CloudTransform != null && mView.FadeCloudMatList.Count > 0;
		if (!mFading)
		{
			Finish();
		}
	}

	public override void OnUpdate()
	{
		if (!mFading)
		{
			return;
		}
		mTime += Time.deltaTime;
		float alpha = 1f - Mathf.Clamp01(mTime / FadeSeconds);
		SetAlpha(alpha);
		if (alpha <= 0f)
		{
			Finish();
		}
	}

	private void SetAlpha(float alpha)
	{
		foreach (Material material in mView.FadeCloudMatList)
		{
			if (material == null)
			{
				continue;
			}
			Color color = material.color;
			color.a = alpha;
			material.color = color;
		}
	}

	private void Finish()
	{
		mFading = false;
		if (mView.CloudTransform != null)
		{
			mView.CloudTransform.gameObject.SetActive(false);
		}
		mManager.ToUnlockEffect();
	}

	/// <summary>
	/// Leaving early hides the cloud layer at once.
	/// </summary>
	public override void OnLeave()
	{
		if (mFading && mView.CloudTransform != null)
		{
			mView.CloudTransform.gameObject.SetActive(false);
		}
		mFading = false;
	}
}
