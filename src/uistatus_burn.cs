/*
 * Awake stores the UITexture at child Texture_1 in uistatus_burn0 and picks its texture by
 * language; it skips all of this while edStr.Inst is null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_burn : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture uistatus_burn0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_burn0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_burn_en, and other languages load
		// uistatus_burn.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_burn0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_burn") : Resources.Load<Texture>("main_language/uistatus_burn_en"));
		}
	}

	public void LinkUI()
	{
	}
}
