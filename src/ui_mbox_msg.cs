/*
 * Only holds Inspector-assigned references to five labels, and no code here sets them.
 */
using UnityEngine;

public class ui_mbox_msg : MonoBehaviour
{
	public UILabel label_chat;
	public UILabel label_level;
	public UILabel label_name;
	public UILabel label_vip;
	public UILabel label_vip_mane;

	public void LinkUI ()
	{
	}
}
