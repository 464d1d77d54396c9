/*
 * On Awake, binds lifeup0 to the Texture_1 child and, unless the language is ja or sc, loads
 * lifeup_en for en or lifeup otherwise.
 */
using UnityEngine;

public class lifeup : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture lifeup0;

	private void Awake()
	{
		// Returning here also skips the texture swap, though the swap never uses edStr.
		if (edStr.Inst == null)
		{
			return;
		}
		lifeup0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			if (Config.Get().Language == LanguageType.en)
			{
				lifeup0.mainTexture = Resources.Load<Texture>("main_language/lifeup_en");
			}
			else
			{
				lifeup0.mainTexture = Resources.Load<Texture>("main_language/lifeup");
			}
		}
	}

	
	public void LinkUI()
	{
	}
}
