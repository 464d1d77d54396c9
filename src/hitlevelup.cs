using UnityEngine;

/// <summary>
/// Works the same way as harmdown: it swaps the texture on the "Texture_1" child by language.
/// </summary>
public class hitlevelup : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture hitlevelup0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		// Throws if no direct child named "Texture_1" exists.
		hitlevelup0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the prefab image, en loads hitlevelup_en, and other languages load
		// hitlevelup.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			if (Config.Get().Language == LanguageType.en)
			{
				hitlevelup0.mainTexture = Resources.Load<Texture>("main_language/hitlevelup_en");
			}
			else
			{
				hitlevelup0.mainTexture = Resources.Load<Texture>("main_language/hitlevelup");
			}
		}
	}

	
	public void LinkUI()
	{
	}
}
