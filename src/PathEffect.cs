/*
 * Pairs a path and its unlocked stage with a trail object, which SetEffectObjPos places at the
 * point CurrentPoint indexes, offset by 0.3 on local z.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathEffect
{
	public GameObject PathObj;

	public MeshRenderer PathMeshRender;

	public StageObject StageObj;

	public Transform EffectTransform;

	public int CurrentPoint;

	public List<Vector3> Points = new List<Vector3>();

	public void SetEffectObjPos()
	{
		if (!(EffectTransform == null) && Points != null && Points.Count > CurrentPoint)
		{
			Vector3 localPosition = Points[CurrentPoint];
			localPosition.z += 0.3f;
			EffectTransform.localPosition = localPosition;
		}
	}
}
