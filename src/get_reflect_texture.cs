/*
 * On enable, copies ReflectTex1 from each active fx_center_change in the scene into this
 * renderer's _ReflectTex; with several, the last found wins.
 */
using UnityEngine;


public class get_reflect_texture : MonoBehaviour {

	void OnEnable () {
		fx_center_change[] obj = GameObject.FindObjectsOfType<fx_center_change>();
		foreach(fx_center_change o in obj)
		{
			if(o == null)continue;
			if(!o.gameObject.activeSelf)continue;
            if (GetComponent<Renderer>())
            {
                GetComponent<Renderer>().material.SetTexture("_ReflectTex", o.ReflectTex1);
            }
		}
	}
}
