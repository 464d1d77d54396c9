/*
 * Awake stores the UITexture at child Texture_1 in uistatus_sb0 and picks its texture by language;
 * it skips all of this while edStr.Inst is null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class uistatus_sb : MonoBehaviour
{
	public UITexture texture_1;

	public UITexture uistatus_sb0;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		uistatus_sb0 = base.transform.Find("Texture_1").GetComponent<UITexture>();
		// ja and sc keep the current texture; en loads uistatus_sb_en, and any other language
		// loads uistatus_sb.
		if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
			uistatus_sb0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/uistatus_sb") : Resources.Load<Texture>("main_language/uistatus_sb_en"));
		}
	}

	public void LinkUI()
	{
	}
}
