/*
 * Holds references for a rob star screen: fourteen button colliders, main, member, info and title
 * objects, three grids and one scroll view, plus labels and sprites. Awake sets only the three
 * mltext_ labels from edStr.Inst.GetStr; everything else stays as the inspector assigned it.
 * LinkUI has an empty body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_rob_star : MonoBehaviour
{
	//ui_robstar button
	public BoxCollider btn_back;
	public BoxCollider btn_help;
	public BoxCollider btn_info_back;
	public BoxCollider btn_member_back;
	public BoxCollider btn_member_left;
	public BoxCollider btn_member_right;
	public BoxCollider btn_research;
	public BoxCollider btn_rob_line;
	/// <summary>
	/// The three robstar buttons share their 1 to 3 numbering with label_robstar1 to 3 and
	/// sprite_info_star1 to 3.
	/// </summary>
	public BoxCollider btn_robstar1;
	public BoxCollider btn_robstar2;
	public BoxCollider btn_robstar3;
	public BoxCollider btn_star_rank;
	public BoxCollider btn_union_left;
	public BoxCollider btn_union_right;

	public GameObject fx_ui_shua;
	public GameObject pgo_info_star;
	public GameObject pgo_member_info;
	public GameObject pgo_member_item;
	public GameObject pgo_memberpage;
	public GameObject pgo_page;
	public GameObject pgo_page_change;
	public GameObject pgo_robstar_main;
	public GameObject pgo_robstar_member;
	public GameObject pgo_robstar_title;
	public GameObject pgo_union_item;
	/// <summary>
	/// Icon widgets carry the suffixes q1a to q3a and q4b to q6b for unions, and q6a for the single
	/// member widget.
	/// </summary>
	public GameObject widget_membericon_q6a;
	public GameObject widget_unionicon_q1a;
	public GameObject widget_unionicon_q2a;
	public GameObject widget_unionicon_q3a;
	public GameObject widget_unionicon_q4b;
	public GameObject widget_unionicon_q5b;
	public GameObject widget_unionicon_q6b;

	public UIGrid grid_member;
	public UIGrid grid_union;
	public UIGrid grid_unionmember;
	public UILabel label_attr1;
	public UILabel label_attr2;
	public UILabel label_attr3;
	public UILabel label_can_rob;
	public UILabel label_info_name;
	public UILabel label_info_power;
	public UILabel label_member_page;
	public UILabel label_memeber_time;
	public UILabel label_page_num;
	public UILabel label_rob_reward_time;
	public UILabel label_rob_start_time;
	public UILabel label_rob_times;
	public UILabel label_robstar_name;
	public UILabel label_robstar1;
	public UILabel label_robstar2;
	public UILabel label_robstar3;
	public UILabel label_star_left;
	public UILabel label_time_title;
	public UILabel label_union_rob;
	public UILabel label_union_robnum;
	public UILabel mltext_research;
	public UILabel mltext_star_rank;
	public UILabel mltext_zhenrong;
	public UIScrollView scrollview_unionmember;
	public UISprite sprite_info_star1;
	public UISprite sprite_info_star2;
	public UISprite sprite_info_star3;
	public UISprite sprite_member_select;
	public UISprite sprite_select;

	void Awake()
	{
		// With no edStr.Inst, the three labels keep their authored text.
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_research)
		{
			mltext_research.text = edStr.Inst.GetStr("ui_rob_star_mltext_research");
		}
		if(mltext_star_rank)
		{
			mltext_star_rank.text = edStr.Inst.GetStr("ui_rob_star_mltext_star_rank");
		}
		if(mltext_zhenrong)
		{
			// The key ends in ZhenRong while the field is lowercase, as in the arena panel, so
			// keys are kept literal.
			mltext_zhenrong.text = edStr.Inst.GetStr("ui_rob_star_mltext_ZhenRong");
		}
	}

	public void LinkUI()
	{
	}
}
