/*
 * Swaps the text texture of a status panel by language on Awake, and skips this entirely when
 * edStr.Inst is null.
 */
using UnityEngine;

public class uistatus_zdks : MonoBehaviour {
		
	public GameObject fx_uistatus_win;
	
	public UILabel label_damageadd;
	
	public UILabel label_dan;
	
	public UITexture texture_bg;
	
	public UITexture texture_dan;
	
	public UITexture texture_text;
	
	public  UITexture uistatus_zdks0; 

	
    void Awake()
    {
        if (edStr.Inst == null)
            return;
		
		uistatus_zdks0 = transform.Find("Texture_bg/Texture_text").GetComponent<UITexture>();
		// ja and sc keep the texture already on the widget; en loads the _en resource, and every
		// other language loads the unsuffixed one.
		if(Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
		{
		     if(Config.Get().Language == LanguageType.en)
		     {
                uistatus_zdks0.mainTexture = Resources.Load("main_language/uistatus_zdks_en",typeof(Texture)) as Texture;
		     }
		     else
		     {
                uistatus_zdks0.mainTexture = Resources.Load("main_language/uistatus_zdks",typeof(Texture)) as Texture;
		     }
		}
    }
		
	public void LinkUI()
	{
	}

}
