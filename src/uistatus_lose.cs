/*
 * Awake stores the UITexture at Texture_bg/Texture_text in uistatus_lose0 and swaps its texture by
 * language. It skips this while edStr.Inst is null, and the child path must exist.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_lose : MonoBehaviour
{
	public UITexture texture_bg;

	public UITexture texture_text;

	public UITexture uistatus_lose0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_lose0 = base.transform.Find("Texture_bg/Texture_text").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_lose_en, and other languages load
		// uistatus_lose.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_lose0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_lose") : Resources.Load<Texture>("main_language/uistatus_lose_en"));
		}
	}

	public void LinkUI()
	{
	}
}
