/*
 * On Awake, binds harmdown0 to the Texture_1 child and, unless the language is ja or sc, loads
 * harmdown_en for en or harmdown for any other language.
 */
using UnityEngine;

public class harmdown : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture harmdown0;

	private void Awake()
	{
		// This return also skips the texture swap, though the swap never uses edStr.
		if (edStr.Inst == null)
		{
			return;
		}
		harmdown0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			if (Config.Get().Language == LanguageType.en)
			{
				harmdown0.mainTexture = Resources.Load<Texture>("main_language/harmdown_en");
			}
			else
			{
				harmdown0.mainTexture = Resources.Load<Texture>("main_language/harmdown");
			}
		}
	}

	
	public void LinkUI()
	{
	}
}
