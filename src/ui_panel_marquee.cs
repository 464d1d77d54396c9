/*
 * Exposes only the marquee close collider; LinkUI has an empty body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_panel_marquee : MonoBehaviour
{
	//marquee btn
	public BoxCollider btn_marquee_close;

	public void LinkUI()
	{
	}
}
