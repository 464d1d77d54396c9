/*
 * Awake stores the UITexture at Texture_bg/Texture_text in uistatus_start0 and swaps its texture
 * by language. It skips this while edStr.Inst is null, and the child path must exist.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_start : MonoBehaviour
{
	public UITexture texture_bg;

	public UITexture texture_text;

	public UITexture uistatus_start0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_start0 = base.transform.Find("Texture_bg/Texture_text").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_start_en, and any other language
		// loads uistatus_start.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_start0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_start") : Resources.Load<Texture>("main_language/uistatus_start_en"));
		}
	}

	public void LinkUI()
	{
	}
}
