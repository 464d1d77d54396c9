/*
 * Holds serialized references to six labels, one sprite, two colliders and one GameObject. There
 * is no Awake, so nothing in this class sets their text or state.
 */
using UnityEngine;

public class ui_widget_hero_introduce : MonoBehaviour {

	public UILabel label_desc1;
	public UILabel label_desc2;
	public UILabel label_name;
	public UILabel label_skill_desc;
	public UILabel label_skill_name;
	public UILabel label_upgrade_tip;
	public UISprite sprite_rare;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider collider_skill_desc;
	public UnityEngine.GameObject obj_tip_panel;

	public void LinkUI() {
	}

}
