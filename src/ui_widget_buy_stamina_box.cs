/*
 * Only keeps inspector-set references to the stamina purchase box. It has no Awake, so none of its
 * labels get text here.
 */
using UnityEngine;

public class ui_widget_buy_stamina_box : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_food;
	public UnityEngine.BoxCollider btn_left;
	public UnityEngine.BoxCollider btn_right;
	public UnityEngine.GameObject pgo_panel;
	public UILabel label_content;
	public UILabel label_food;
	public UILabel label_left;
	public UILabel label_right;
	public UILabel label_title;

	public void LinkUI()
	{
	}
}
