/*
 * Awake stores the UITexture at Texture_bg/Texture_text in uistatus_win_tz0 and swaps its texture
 * by language. It skips this while edStr.Inst is null. The child path must exist, or GetComponent
 * runs on a null Transform.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_challenge_win : MonoBehaviour
{
	public GameObject fx_uistatus_win;

	public UITexture texture_bg;

	public UITexture texture_text;

	public UITexture uistatus_win_tz0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_win_tz0 = base.transform.Find("Texture_bg/Texture_text").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_win_tz_en, and other languages
		// load uistatus_win_tz.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_win_tz0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_win_tz") : Resources.Load<Texture>("main_language/uistatus_win_tz_en"));
		}
	}

	public void LinkUI()
	{
	}
}
