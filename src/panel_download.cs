using UnityEngine;

/// <summary>
/// Awake localizes two labels and swaps the images on the child textures under btn_wx and btn_qq
/// for language-specific assets, provided edStr.Inst exists. ja and sc keep the prefab images, en
/// loads the _en variants, and every other language loads the base assets from main_language. The
/// remaining fields are only held.
/// </summary>
public class panel_download : MonoBehaviour
{
    public BoxCollider btn_autoenter;
    public BoxCollider btn_qq;
    public BoxCollider btn_wx;
    public GameObject fx_star1;
    public GameObject fx_star2;
    public GameObject pgo_fx_loading;
    public UILabel label_info;
    public UILabel label_status;
    public UILabel label_tip;
    public UILabel mltext_qq;
    public UILabel mltext_wx;
    public UITexture QQ1;
    public UISlider slider_progressbar;
    public UITexture weixin0;

    private void Awake()
    {
        if (edStr.Inst != null)
        {
            // An unassigned label tests false and is skipped.
            if (mltext_qq)
            {
                mltext_qq.text = edStr.Inst.GetStr("panel_download_mltext_qq");
            }
            if (mltext_wx)
            {
                mltext_wx.text = edStr.Inst.GetStr("panel_download_mltext_wx");
            }
            // The path btn_wx/Texture must exist; otherwise Find returns null, GetComponent
            // throws, and the QQ swap below never runs.
            weixin0 = base.transform.Find("btn_wx/Texture").GetComponent<UITexture>();
            if ((Config.Get().Language != LanguageType.ja) && (Config.Get().Language != LanguageType.sc))
            {
                if (Config.Get().Language == LanguageType.en)
                {
                    weixin0.mainTexture = Resources.Load<Texture>("main_language/weixin_en");
                }
                else
                {
                    // For example, a language other than en, ja or sc lands here and loads
                    // main_language/weixin.
                    weixin0.mainTexture = Resources.Load<Texture>("main_language/weixin");
                }
            }
            // The same rule as above is repeated for the second image, so both images always
            // follow the same language.
            QQ1 = base.transform.Find("btn_qq/Texture").GetComponent<UITexture>();
            if ((Config.Get().Language != LanguageType.ja) && (Config.Get().Language != LanguageType.sc))
            {
                if (Config.Get().Language == LanguageType.en)
                {
                    QQ1.mainTexture = Resources.Load<Texture>("main_language/QQ_en");
                }
                else
                {
                    QQ1.mainTexture = Resources.Load<Texture>("main_language/QQ");
                }
            }
        }
    }

    public void LinkUI()
    {
    }
}
