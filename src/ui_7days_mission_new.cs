/*
 * Holds the widget references for the newer seven-day mission panel: seven day tabs, a mission
 * list and a reward list each in a scroll view and grid, progress sliders, and hero artwork. On
 * Awake it localizes only its two fixed text labels.
 */
using UnityEngine;

public class ui_7days_mission_new : MonoBehaviour
{
	public BoxCollider btn_back;

	public BoxCollider btn_close;

	/// <summary>
	/// Seven day buttons, numbered 01 to 07, in step with the seven day labels, hint sprites and
	/// lock sprites.
	/// </summary>
	public BoxCollider btn_day_01;

	public BoxCollider btn_day_02;

	public BoxCollider btn_day_03;

	public BoxCollider btn_day_04;

	public BoxCollider btn_day_05;

	public BoxCollider btn_day_06;

	public BoxCollider btn_day_07;

	public BoxCollider btn_gift;

	public BoxCollider btn_hero;

	public BoxCollider btn_mission1;

	public BoxCollider btn_mission2;

	public BoxCollider btn_ok;

	public BoxCollider btn_reward;

	public GameObject pgo_heroinfo;

	public GameObject pgo_main_panel;

	public GameObject pgo_mask;

	public GameObject widget_giftitem;

	public GameObject widget_sevendayreward;

	public GameObject widget_seventdaymission;

	/// <summary>
	/// The content and mission grids pair with the content and mission scroll views of the same
	/// names.
	/// </summary>
	public UIGrid grid_content;

	public UIGrid grid_mission;

	public UILabel label_day_01;

	public UILabel label_day_02;

	public UILabel label_day_03;

	public UILabel label_day_04;

	public UILabel label_day_05;

	public UILabel label_day_06;

	public UILabel label_day_07;

	public UILabel label_gift;

	public UILabel label_mission;

	public UILabel label_mission1;

	public UILabel label_mission2;

	public UILabel label_progress;

	public UILabel label_thumb;

	public UILabel mltext_daystarget;

	public UILabel mltext_get;

	public UIScrollView scrollview_content;

	public UIScrollView scrollview_mission;

	/// <summary>
	/// Two sliders, one for missions and one for score; nothing in this class sets their values.
	/// </summary>
	public UISlider slider_mission;

	public UISlider slider_score;

	public UISprite sprite_hint01;

	public UISprite sprite_hint02;

	public UISprite sprite_hint03;

	public UISprite sprite_hint04;

	public UISprite sprite_hint05;

	public UISprite sprite_hint06;

	public UISprite sprite_hint07;

	public UISprite sprite_lock01;

	public UISprite sprite_lock02;

	public UISprite sprite_lock03;

	public UISprite sprite_lock04;

	public UISprite sprite_lock05;

	public UISprite sprite_lock06;

	public UISprite sprite_lock07;

	public UITexture texture_hero;

	public UITexture texture_herocard;

	public UITexture texture_title;

	/// <summary>
	/// Keys are "ui_7days_mission_new_mltext_daystarget" and "ui_7days_mission_new_mltext_Get", the
	/// second with a capital G, so they must be kept exactly.
	/// </summary>
	private void Awake()
	{
		// With no string table both labels keep their prefab text, and an unassigned label is
		// skipped.
		if (!(edStr.Inst == null))
		{
			if ((bool)mltext_daystarget)
			{
				mltext_daystarget.text = edStr.Inst.GetStr("ui_7days_mission_new_mltext_daystarget");
			}
			if ((bool)mltext_get)
			{
				mltext_get.text = edStr.Inst.GetStr("ui_7days_mission_new_mltext_Get");
			}
		}
	}

	public void LinkUI()
	{
	}
}
