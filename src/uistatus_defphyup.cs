/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in
 * uistatus_defphyup0 and loads main_language/uistatus_defphyup into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_defphyup : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture uistatus_defphyup0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_defphyup0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		uistatus_defphyup0.mainTexture = Resources.Load<Texture>("main_language/uistatus_defphyup");
	}

	public void LinkUI()
	{
	}
}
