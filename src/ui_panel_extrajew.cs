/*
 * Fills the panel's three mltext_ labels from keyed text in Awake, provided edStr.Inst exists, and
 * holds references to a button, a name label and an icon texture.
 */
using UnityEngine;

public class ui_panel_extrajew : MonoBehaviour
{
	public  BoxCollider btn_know ;
	public  UILabel label_jew_name ;
	public  UILabel mltext_baoshifanhuan ;
	public  UILabel mltext_notice ;
	public  UILabel mltext_zhidaoliao ;
	public  UITexture texture_jewicon ;


	void Awake ()
	{
		// Without edStr.Inst, all three labels keep their serialized text.
		if (edStr.Inst == null) {
			return;
		}

		if (mltext_baoshifanhuan) {
			// The key's suffix casing differs from the field name and must match the string source
			// as written.
			mltext_baoshifanhuan.text = edStr.Inst.GetStr ("ui_panel_extrajew_mltext_BaoShiFanHuan");
		}

		if (mltext_notice) {
			mltext_notice.text = edStr.Inst.GetStr ("ui_panel_extrajew_mltext_notice");
		}

		if (mltext_zhidaoliao) {
			mltext_zhidaoliao.text = edStr.Inst.GetStr ("ui_panel_extrajew_mltext_ZhiDaoLiao");
		}


	}

	public void LinkUI ()
	{
	}
}
