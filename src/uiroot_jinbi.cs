/*
 * Holds one inspector-assigned background texture; LinkUI does nothing.
 */
using UnityEngine;

public class uiroot_jinbi : MonoBehaviour {
	public UITexture texture_bg;

	public void LinkUI()
	{

	}
}
