/*
 * Holds Inspector-assigned references for a scrollable announcement view with a grid, an item
 * object and an image texture. On Awake it sets its title label from edStr.Inst unless that
 * instance is null.
 */
using UnityEngine;

public class ui_game_announce : MonoBehaviour
{
	public BoxCollider btn_back;
	public GameObject pgo_announce_item;
	public UIGrid grid_announce;
	public UILabel label_desc;
	public UILabel label_title;
	public UILabel mltext_title;
	public UIScrollView scrollview_desc;
	public UITexture texture_image_normal;

	// Use this for initialization
	void Awake ()
	{
		if (edStr.Inst == null) {
			return;
		}
		if (mltext_title) {
			mltext_title.text = edStr.Inst.GetStr ("ui_game_announce_mltext_title");
		}
	}

	public void LinkUI ()
	{
	}
}
