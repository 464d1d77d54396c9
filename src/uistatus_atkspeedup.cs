/*
 * Unless edStr.Inst is null, Awake stores the UITexture at Camera/Panel/Texture_boss in
 * gongjisidutishen0 and loads main_language/gongjisidutishen into it with no language check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_atkspeedup : MonoBehaviour
{
	public UITexture texture_boss;

	public UITexture gongjisidutishen0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		gongjisidutishen0 = base.transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		gongjisidutishen0.mainTexture = Resources.Load<Texture>("main_language/gongjisidutishen");
	}

	public void LinkUI()
	{
	}
}
