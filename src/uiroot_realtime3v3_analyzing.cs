/*
 * Holds inspector references for a 3v3 real-time result panel and, on Awake, picks the
 * result-status texture by the configured language, loading it from Resources.
 */
using UnityEngine;
using ProtoBuf;

public class uiroot_realtime3v3_analyzing : MonoBehaviour {

public BoxCollider btn_ok = null; 
public GameObject widget_realteamitem_1 = null; 
public GameObject widget_realteamitem_2 = null; 
public GameObject widget_realteamitem_3 = null; 
public GameObject widget_realteamitem_4 = null; 
public GameObject widget_realteamitem_5 = null; 
public GameObject widget_realteamitem_6 = null; 
public UILabel label_enemy_skillall = null; 
public UILabel label_enemyharm = null; 
public UILabel label_enemyscore = null; 
public UILabel label_enemyskillnum = null; 
public UILabel label_ok = null; 
public UILabel label_own_skillall = null; 
public UILabel label_ownharm = null; 
public UILabel label_ownscore = null; 
public UILabel label_ownskillnum = null; 
public UITexture texture_realtime_result = null; 
public UITexture uistatus_zdsl0 = null; 


    // Use this for initialization
    void Awake () 
    {
        // Returns before any lookup when edStr.Inst is null, so the texture is left as it is.
        if (edStr.Inst == null) return ;
		// The lookup replaces any reference assigned in the inspector; if that child path is
		// missing, Find returns null and the GetComponent call throws.
		uistatus_zdsl0 = this.transform.Find("Anchor_center/Panel/texture_realtime_result").GetComponent<UITexture>(); 
	// Japanese and sc keep the texture already on the widget; English loads the _en variant and
	// every other language the base one.
	if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc) 
	{ 
		if (Config.Get().Language != LanguageType.en)          
		{         
			uistatus_zdsl0.mainTexture = Resources.Load<Texture>("main_language/uistatus_zdsl"); 
		} 
	else 	{
		uistatus_zdsl0.mainTexture = Resources.Load<Texture>("main_language/uistatus_zdsl_en");
		}
	} 
 
    }


    public void LinkUI()
    {
    }
}
