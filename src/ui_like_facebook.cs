/*
 * Only holds Inspector-assigned GameObject references for buttons, images, a checkmark and a mask.
 * Awake does nothing.
 */
using UnityEngine;

public class ui_like_facebook : MonoBehaviour
{
	public GameObject btn_like;
	public GameObject btn_back;
	public GameObject background;
	public GameObject Sprite;
	public GameObject imageTexture;
	public GameObject Checkmark;
	public GameObject label_like;
	public GameObject mask;

	// Use this for initialization
	void Awake ()
	{

	}
	
	public void LinkUI ()
	{
	}
}
