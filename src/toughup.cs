/*
 * Swaps the toughup artwork on Awake: ja and sc keep the prefab texture, en loads the _en image,
 * and any other language loads the default image.
 */
using UnityEngine;

public class toughup : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture toughup0;

	private void Awake()
	{
		if (!(edStr.Inst == null))
		{
			// The child lookup overwrites whatever was assigned to toughup0 in the inspector.
			toughup0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
			if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
			{
				toughup0.mainTexture = ((Config.Get().Language == LanguageType.en) ? Resources.Load<Texture>("main_language/toughup_en") : Resources.Load<Texture>("main_language/toughup"));
			}
		}
	}

	public void LinkUI()
	{
	}
}
