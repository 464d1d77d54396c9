/*
 * Holds two effect object references; LinkUI does nothing.
 */
using UnityEngine;

public class union_boss_3d : MonoBehaviour {
		
	public GameObject fx_change;
	
	public GameObject fx_gonghui_di;

	
		
	public void LinkUI()
	{
	}

}
