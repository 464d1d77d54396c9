/*
 * Awake stores the UITexture at Texture_bg/Texture_text in uistatus_timeout0 and swaps its texture
 * by language. It skips this while edStr.Inst is null. The child path must exist, or GetComponent
 * runs on a null Transform.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_timeout : MonoBehaviour
{
	public GameObject fx_uistatus_win;

	public UITexture texture_bg;

	public UITexture texture_text;

	public UITexture uistatus_timeout0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_timeout0 = base.transform.Find("Texture_bg/Texture_text").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_timeout_en, and other languages
		// load uistatus_timeout.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_timeout0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_timeout") : Resources.Load<Texture>("main_language/uistatus_timeout_en"));
		}
	}

	public void LinkUI()
	{
	}
}
