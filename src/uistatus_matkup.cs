/*
 * Unless edStr.Inst is null, Awake stores the UITexture at child Texture_1 in uistatus_atkspellup0
 * and loads main_language/uistatus_atkspellup into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_matkup : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture uistatus_atkspellup0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_atkspellup0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		uistatus_atkspellup0.mainTexture = Resources.Load<Texture>("main_language/uistatus_atkspellup");
	}

	public void LinkUI()
	{
	}
}
