/*
 * Plays the stage unlock animation. Each path gets a trail object that moves one point per frame.
 * When every trail has run out, the new stages appear with a burst effect and a sound, and control
 * passes to the main state.
 */
using UnityEngine;

public class LevelSelect_UnlockEffect : LevelSelectState
{
	private int count;

	private bool goon;

	public override void OnEnter()
	{
		if (mView.PathEffectsList.Count == 0)
		{
			mManager.ToMain();
			return;
		}
		count = 0;
		goon = true;
		foreach (PathEffect pathEffects in mView.PathEffectsList)
		{
			GameObject original = mView.fxPrefab0;
			GameObject effectObject = NGUITools.AddChild(pathEffects.PathObj, original);
			pathEffects.EffectTransform = effectObject.transform;
			pathEffects.CurrentPoint = count;
			pathEffects.SetEffectObjPos();
		}
	}

	public override void OnUpdate()
	{
		// count is this frame's point index; goon was set by the previous frame's check, so the
		// finish branch runs one frame after the last move.
		count++;
		if (!goon)
		{
			mView.StageArrow.SetActive(true);
			foreach (PathEffect pathEffects in mView.PathEffectsList)
			{
				if (pathEffects.EffectTransform != null)
				{
					UnityEngine.Object.DestroyObject(pathEffects.EffectTransform.gameObject);
					pathEffects.EffectTransform = null;
				}
				pathEffects.StageObj.gameObject.SetActive(true);
				pathEffects.PathMeshRender.enabled = true;
				GameObject original = null;
				if (pathEffects.StageObj.IStageInfo.IsHero)
				{
					original = mView.fxPrefab2;
					GameObject burstFx = NGUITools.AddChild(pathEffects.StageObj.gameObject, original);
					UnityEngine.Object.Destroy(burstFx, 3.5f);
					// Hero stages must hold a StageObject_Boss, whose model appears 0.6 seconds
					// after the burst.
					StartCoroutine(((StageObject_Boss)pathEffects.StageObj).ShowModelDelay(0.6f));
				}
				else
				{
					original = mView.fxPrefab1;
					GameObject burstFx = NGUITools.AddChild(pathEffects.StageObj.gameObject, original);
					UnityEngine.Object.Destroy(burstFx, 2f);
				}
				SoundPlayer2D.share.PlayEffect("new_stageopen");
			}
			mManager.ToMain();
			return;
		}
		goon = false;
		foreach (PathEffect pathEffects in mView.PathEffectsList)
		{
			// For example, with paths of 3 and 5 points, the first stops at point 2 and the second
			// reaches point 4 when count is 4; at count 5, goon stays false.
			if (count < pathEffects.Points.Count)
			{
				goon = true;
			}
			else
			{
				continue;
			}
			pathEffects.CurrentPoint = count;
			pathEffects.SetEffectObjPos();
		}
	}

	public override void OnLeave()
	{
		foreach (PathEffect pathEffects in mView.PathEffectsList)
		{
			if (pathEffects.EffectTransform != null)
			{
				UnityEngine.Object.DestroyObject(pathEffects.EffectTransform.gameObject);
				pathEffects.EffectTransform = null;
			}
			pathEffects.StageObj.gameObject.SetActive(true);
			pathEffects.PathMeshRender.enabled = true;
		}
	}
}
