/*
 * Awake stores the UITexture at child Texture_1 in uistatus_xishou0 and picks its texture by
 * language; it skips all of this while edStr.Inst is null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_xishou : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture uistatus_xishou0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_xishou0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_xishou_en, and any other language
		// loads uistatus_xishou.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_xishou0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_xishou") : Resources.Load<Texture>("main_language/uistatus_xishou_en"));
		}
	}

	public void LinkUI()
	{
	}
}
