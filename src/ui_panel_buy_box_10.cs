/*
 * Holds serialized references for a panel with two purchase colliders (btn_10 and btn_100), their
 * price labels, and an item's icon, frame, name, count and description. Awake fills the two
 * mltext_ labels by key when edStr.Inst exists, and LinkUI does nothing.
 */
using DG.Tweening;
using UnityEngine;

public class ui_panel_buy_box_10 : MonoBehaviour
{
    public BoxCollider btn_10;
    public BoxCollider btn_100;
    public BoxCollider btn_buy_close;
    public UILabel label_buylittle;
    public UILabel label_buymore;
    public UILabel label_item_name;
    public UILabel label_item_num;
    public UILabel label_itemdesc;
    public UILabel label_price_10;
    public UILabel label_price_100;
    public UILabel mltext_goumai;
    public UILabel mltext_yongyoushuliang;
    public UISprite sprite_item_kuang;
    public UITexture texture_item_icon;
	private void Awake()
	{
        if (edStr.Inst == null)
            return;
        
        if (mltext_goumai)
        {
            // The key suffix is written in mixed case, unlike the field name; keep it as written.
            mltext_goumai.text = edStr.Inst.GetStr("ui_panel_buy_box_10_mltext_GouMai");
        }
        if (mltext_yongyoushuliang)
        {
            mltext_yongyoushuliang.text = edStr.Inst.GetStr("ui_panel_buy_box_10_mltext_YongYouShuLiang");
        }
    }
    public void LinkUI()
    {

    }
}
