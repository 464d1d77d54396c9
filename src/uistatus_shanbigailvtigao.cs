/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in
 * shanbigailvtigao0 and loads main_language/shanbigailvtigao into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_shanbigailvtigao : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture shanbigailvtigao0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		shanbigailvtigao0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		shanbigailvtigao0.mainTexture = Resources.Load<Texture>("main_language/shanbigailvtigao");
	}

	public void LinkUI()
	{
	}
}
