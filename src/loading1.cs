/*
 * Holds a tips label and a background texture reference; it runs no logic.
 */
using UnityEngine;

public class loading1 : MonoBehaviour
{
	public UILabel label_tips;

	public UITexture texture_bg;

	
	public void LinkUI()
	{
	}
}
