/*
 * Sets five label captions from edStr in Awake and leaves the buttons, sprites and texture
 * untouched.
 */
using UnityEngine;

public partial class uiroot_win_devil01 : MonoBehaviour {
	void Awake(){
		if (edStr.Inst == null) {
			return;
		}
		// There is no per-label null check here, so all five labels must be assigned or Awake
		// throws.
		mltext_dangqianpaiming.text = edStr.Inst.GetStr ("uiroot_win_devil01_mltext_DangQianPaiMing");
		mltext_dianjipingmu.text = edStr.Inst.GetStr ("uiroot_win_devil01_mltext_DianJiPingMu");
		mltext_jinrizuigao.text = edStr.Inst.GetStr ("uiroot_win_devil01_mltext_JinRiZuiGao");
		mltext_lijijiangli.text = edStr.Inst.GetStr ("uiroot_win_devil01_mltext_LiJiJiangLi");
		mltext_lishizuigao.text = edStr.Inst.GetStr ("uiroot_win_devil01_mltext_LiShiZuiGao");
	}
}
