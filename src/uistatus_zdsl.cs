/*
 * Loads the language-specific uistatus_zdsl text texture onto Texture_bg/Texture_text on Awake,
 * skipped when edStr.Inst is null.
 */
using UnityEngine;

public class uistatus_zdsl : MonoBehaviour {
		
	public GameObject fx_uistatus_win;
	
	public UITexture texture_bg;
	
	public UITexture texture_text;
	
	public  UITexture uistatus_zdsl0; 

	
    void Awake()
    {
        if (edStr.Inst == null)
            return;
		
		uistatus_zdsl0 = transform.Find("Texture_bg/Texture_text").GetComponent<UITexture>();
		// ja and sc leave the existing texture; en picks uistatus_zdsl_en, and any other language
		// picks uistatus_zdsl.
		if(Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		     if(Config.Get().Language == LanguageType.en)
		     {
                uistatus_zdsl0.mainTexture = Resources.Load("main_language/uistatus_zdsl_en",typeof(Texture)) as Texture;
		     }
		     else
		     {
                uistatus_zdsl0.mainTexture = Resources.Load("main_language/uistatus_zdsl",typeof(Texture)) as Texture;
		     }
		}
    }
		
	public void LinkUI()
	{
	}

}
