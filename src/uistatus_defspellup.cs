/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in
 * uistatus_defspellup0 and loads main_language/uistatus_defspellup into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_defspellup : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture uistatus_defspellup0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_defspellup0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		uistatus_defspellup0.mainTexture = Resources.Load<Texture>("main_language/uistatus_defspellup");
	}

	public void LinkUI()
	{
	}
}
