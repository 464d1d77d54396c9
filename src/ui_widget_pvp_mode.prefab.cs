/*
 * Holds serialized references to twelve labels, three textures, five colliders and three
 * GameObjects. There is no Awake, so no text is set here.
 */
using UnityEngine;

public class ui_widget_pvp_mode : MonoBehaviour {

	public UILabel label_3v3_fair_desc;
	public UILabel label_3v3_fair_enter;
	public UILabel label_3v3_fair_limit;
	public UILabel label_3v3_fair_name;
	public UILabel label_3v3_strength_desc;
	public UILabel label_3v3_strength_enter;
	public UILabel label_3v3_strength_limit;
	public UILabel label_3v3_strength_name;
	public UILabel label_5v5_enter;
	public UILabel label_5v5_limit;
	public UILabel label_5v5_lock;
	public UILabel label_5v5_name;
	public UITexture texture_3v3_fair;
	public UITexture texture_3v3_strength;
	public UITexture texture_5v5;
	public UnityEngine.BoxCollider btn_3v3_fair_enter;
	public UnityEngine.BoxCollider btn_3v3_strength_enter;
	public UnityEngine.BoxCollider btn_5v5_enter;
	public UnityEngine.BoxCollider btn_back;
	public UnityEngine.BoxCollider btn_mask;
	/// <summary>
	/// The three lock objects are plain GameObject references; this class never changes whether
	/// they are active.
	/// </summary>
	public UnityEngine.GameObject pgo_3v3_fair_lock;
	public UnityEngine.GameObject pgo_3v3_strength_lock;
	public UnityEngine.GameObject pgo_5v5_lock;

	public void LinkUI() {
	}

}
