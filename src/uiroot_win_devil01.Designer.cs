using UnityEngine;

public partial class uiroot_win_devil01 : MonoBehaviour
{
	public BoxCollider btn_next;
	public BoxCollider btn_ok;
	public UILabel mltext_dangqianpaiming;
	public UILabel mltext_dianjipingmu;
	public UILabel mltext_jinrizuigao;
	public UILabel mltext_lijijiangli;
	public UILabel mltext_lishizuigao;
	public UISprite sprite_rewarddesc;
	public UISprite sprite_rewardicon;
	public UITexture texture_bg;
	public void LinkUI(){
	}

}
