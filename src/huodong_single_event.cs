/*
 * Holds only a background texture and a reward collider; it has no logic.
 */
using UnityEngine;

public class huodong_single_event : MonoBehaviour
{
	public UITexture texture_bg;

	public UnityEngine.BoxCollider btn_reward;

	
	public void LinkUI()
	{
	}
}
