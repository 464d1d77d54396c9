/*
 * Exposes a notice container and nine notice labels, numbered 1 to 9, as inspector-assigned
 * fields; it sets no text, and LinkUI is empty.
 */
using UnityEngine;
using DG.Tweening;

public class ui_panel_lawchaosnotice : MonoBehaviour
{
	public GameObject pgo_notice;
	//UILabel
	public UILabel label_notice1;
	public UILabel label_notice2;
	public UILabel label_notice3;
	public UILabel label_notice4;
	public UILabel label_notice5;
	public UILabel label_notice6;
	public UILabel label_notice7;
	public UILabel label_notice8;
	public UILabel label_notice9;

	public void LinkUI()
	{
	}
}
