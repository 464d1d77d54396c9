/*
 * Awake stores the UITexture at child Texture_1 in wudishike0 and picks its texture by language;
 * it skips all of this while edStr.Inst is null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_immune : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture wudishike0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		wudishike0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads wudishike_en, and other languages load
		// wudishike.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			wudishike0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/wudishike") : Resources.Load<Texture>("main_language/wudishike_en"));
		}
	}

	public void LinkUI()
	{
	}
}
