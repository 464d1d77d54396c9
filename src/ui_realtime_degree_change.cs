/*
 * Exposes a mask collider and two labels; nothing is set here.
 */
using UnityEngine;
using DG.Tweening;

public class ui_realtime_degree_change : MonoBehaviour
{
	//mask btn
	public BoxCollider btn_mask;

	//label
	public UILabel label_click;
	public UILabel label_degree_change;

	public void LinkUI()
	{
	}
}
