/*
 * Holds a multi event panel's background texture, reward collider, progress sprite, sale object
 * and eight labels; it sets no text itself.
 */
using UnityEngine;

public class huodong_multi_event : MonoBehaviour
{
	public UITexture texture_bg;

	public UnityEngine.BoxCollider btn_reward;

	public UILabel label_title;

	public UILabel label_name;

	public UILabel label_desc;

	public UILabel label_old;

	public UILabel label_progress;

	public UILabel label_now;

	public GameObject pgo_sale;

	public UILabel label_time;

	public UILabel label_finish;

	public UISprite sprite_progress;

	
	public void LinkUI()
	{
	}
}
