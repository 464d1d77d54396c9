/*
 * Only holds Inspector-assigned references: a button collider and two labels.
 */
using UnityEngine;

public class ui_attribute_pop_tip : MonoBehaviour
{
	public BoxCollider btn_close_rule;
	public UILabel label_info;
	public UILabel label_title;

	public void LinkUI ()
	{
	}
}
