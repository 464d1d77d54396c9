/*
 * On Awake, unless edStr.Inst is null, replaces the texture on Camera/Panel/Texture_boss with the
 * main_language/xuelianghuifu resource; LinkUI does nothing.
 */
using UnityEngine;

public class uistatus_xuelianghuifu : MonoBehaviour {
		
	public UITexture texture_boss;
	
	public  UITexture xuelianghuifu0; 

	
    void Awake()
    {
        if (edStr.Inst == null)
            return;
		
		xuelianghuifu0 = transform.Find("Camera/Panel/Texture_boss").GetComponent<UITexture>();
		xuelianghuifu0.mainTexture = Resources.Load("main_language/xuelianghuifu",typeof(Texture)) as Texture;
    }
		
	public void LinkUI()
	{
	}

}
