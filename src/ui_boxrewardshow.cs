/*
 * Only holds Inspector-assigned references: close and get button colliders, one reward object and
 * three labels.
 */
using UnityEngine;

public class ui_boxrewardshow : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_get;
	public GameObject obj_reward_1;
	public UILabel label_baoxiang;
	public UILabel label_jiangli;
	public UILabel label_lingqu;

	public void LinkUI ()
	{
	}
}
