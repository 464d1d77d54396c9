/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in wudishike0
 * and loads main_language/wudishike with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_wudishike : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture wudishike0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		wudishike0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		wudishike0.mainTexture = Resources.Load<Texture>("main_language/wudishike");
	}

	public void LinkUI()
	{
	}
}
