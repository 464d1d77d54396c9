/*
 * Holds references for a PVP rank-up popup. Awake fills two labels from edStr.Inst.GetStr, then
 * finds a texture child by a fixed path and, except for ja and sc, swaps its image for one loaded
 * from Resources.
 */
using UnityEngine;
using DG.Tweening;

public class ui_pvp_rank_up : MonoBehaviour
{
	//rank up
	public BoxCollider btn_close;
	public BoxCollider btn_close_2;

	public GameObject fx_icon_out;
	public GameObject fx_icon_round1;
	public GameObject fx_start_word01;

	public UILabel label_rank_name_after;
	public UILabel label_rank_name_before;
	public UILabel mltext_duanweijiangli;
	public UILabel mltext_queding;

	public UISprite sprite_image;
	public UITexture texture_bg;
	public UITexture texture_image;
    public UITexture duanweitisheng0;
    void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_duanweijiangli)
		{
			mltext_duanweijiangli.text = edStr.Inst.GetStr("ui_PVP_rank_up_mltext_duanweijiangli");
		}
		if(mltext_queding)
		{
			mltext_queding.text = edStr.Inst.GetStr("ui_PVP_rank_up_mltext_QueDing");
		}
        // Replaces any inspector value; if the path is missing, Find returns null and GetComponent
        // throws. This runs only when edStr.Inst exists, because of the early return above.
        duanweitisheng0 = this.transform.Find("Camera/Anchor/main_panel/Sprite/Texture").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            // en loads the _en image, and every other language outside ja and sc loads the base
            // image.
            if (Config.Get().Language == LanguageType.en)
            {
                duanweitisheng0.mainTexture = Resources.Load<Texture>("main_language/duanweitisheng_en");
            }
            else
            {
                duanweitisheng0.mainTexture = Resources.Load<Texture>("main_language/duanweitisheng");
            }
        }
	}

	public void LinkUI()
	{
	}
}
