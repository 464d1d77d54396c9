/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in
 * baojigailvtigao0 and loads main_language/baojigailvtigao into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_baojigailvtigao : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture baojigailvtigao0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		baojigailvtigao0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		baojigailvtigao0.mainTexture = Resources.Load<Texture>("main_language/baojigailvtigao");
	}

	public void LinkUI()
	{
	}
}
