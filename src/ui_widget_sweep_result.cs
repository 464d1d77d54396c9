/*
 * Holds one panel's widgets, fills three mltext_ captions in Awake and then sets the texture of a
 * child sprite from Config.Get().Language. The texture step comes after the edStr.Inst check, so
 * when edStr.Inst is null neither the captions nor the texture change.
 */
using UnityEngine;

public class ui_widget_sweep_result : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.GameObject obj_icon;

    public UnityEngine.GameObject obj_icon_1;

    public UnityEngine.GameObject obj_icon_2;

    public UnityEngine.GameObject obj_icon_3;

    public UnityEngine.GameObject obj_icon_4;

    public UnityEngine.GameObject obj_icon_5;

    public UnityEngine.GameObject obj_icon_6;

    public UnityEngine.GameObject obj_textinfo;

    public UnityEngine.GameObject obj_title;

    public UILabel label_double;

    public UILabel label_exp;

    public UILabel label_gold;

    public UILabel label_noreward;

    public UILabel label_title;

    public UILabel mltext_ewaijiangli;

    public UILabel mltext_saodangjieguo;

    public UILabel mltext_saodangwancheng;

    public UISprite sprite_double;

    public UISprite sprite_iconbg;

    public UISprite sprite_itembg;

    public UISprite sprite_titlebg;

    public UITexture zhanli_exp0;

    public ui_widget_sweep_result()
    {
    }

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        if (this.mltext_ewaijiangli)
        {
            this.mltext_ewaijiangli.text = edStr.Inst.GetStr("ui_widget_sweep_result_mltext_EWaiJiangLi");
        }
        if (this.mltext_saodangjieguo)
        {
            this.mltext_saodangjieguo.text = edStr.Inst.GetStr("ui_widget_sweep_result_mltext_SaoDangJieGuo");
        }
        if (this.mltext_saodangwancheng)
        {
            this.mltext_saodangwancheng.text = edStr.Inst.GetStr("ui_widget_sweep_result_mltext_SaoDangWanCheng");
        }
        // Replaces any Inspector value with the UITexture at this fixed child path; the path must
        // exist, since Transform.Find returns null for a missing child and GetComponent cannot
        // then be called on it.
        this.zhanli_exp0 = base.transform.Find("Scroll View/Item/Obj_TextInfo/Label_Exp/Label_ExpText/Sprite").GetComponent<UITexture>();
        // For ja or sc the prefab texture stays; en loads main_language/zhanli_exp_en and any
        // other language main_language/zhanli_exp. Resources.Load returns null for a missing
        // asset, which leaves mainTexture empty.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            this.zhanli_exp0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/zhanli_exp") : Resources.Load<Texture>("main_language/zhanli_exp_en"));
        }
    }

    public void LinkUI()
    {
    }
}
