/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in
 * uistatus_atkphyup0 and loads main_language/uistatus_atkphyup into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_rbf_atkphyup : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture uistatus_atkphyup0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_atkphyup0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		uistatus_atkphyup0.mainTexture = Resources.Load<Texture>("main_language/uistatus_atkphyup");
	}

	public void LinkUI()
	{
	}
}
