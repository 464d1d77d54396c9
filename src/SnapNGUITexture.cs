/*
 * Makes this object's UITexture pixel perfect on awake and each enable.
 */
using UnityEngine;

public class SnapNGUITexture : MonoBehaviour
{
	void Awake ()
	{
		Snap ();
	}

	void Snap ()
	{
		UITexture tex = GetComponent<UITexture> ();
		
		if (tex) {
			tex.MakePixelPerfect ();	
		}
	}

	void OnEnable ()
	{
		
		Snap ();
	}
}
