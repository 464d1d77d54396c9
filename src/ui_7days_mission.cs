/*
 * Holds the widget references for a seven-day mission panel with daily pages, growth rewards, hero
 * and equipment sections, and reward popups. Its only behaviour is localizing 46 fixed text labels
 * in Awake; every other field is read or written by other code.
 */
using UnityEngine;

public class ui_7days_mission : MonoBehaviour
{
	/// <summary>
	/// Fourteen button colliders; the reward buttons are spelled getreward, getreward_02,
	/// getreward01 and getreward03, so any lookup by name must use them exactly.
	/// </summary>
	public BoxCollider btn_back;

	public BoxCollider btn_changegrowthreward;

	public BoxCollider btn_close_panel;

	public BoxCollider btn_drawcard;

	public BoxCollider btn_equip;

	public BoxCollider btn_getgrowthreward;

	public BoxCollider btn_getreward;

	public BoxCollider btn_getreward_02;

	public BoxCollider btn_getreward01;

	public BoxCollider btn_getreward03;

	public BoxCollider btn_goto_main_panel;

	public BoxCollider btn_hero;

	public BoxCollider btn_levelup;

	public BoxCollider btn_mask;

	/// <summary>
	/// Two anchors and the top-level panels and popups follow; none of them is shown or hidden in
	/// this class.
	/// </summary>
	public GameObject pgo_anchor_center;

	public GameObject pgo_anchor_right;

	/// <summary>
	/// Seven day containers numbered 01 to 07, in step with the seven label_day, label_title,
	/// sprite_hint and numbered texture fields below.
	/// </summary>
	public GameObject pgo_day_01;

	public GameObject pgo_day_02;

	public GameObject pgo_day_03;

	public GameObject pgo_day_04;

	public GameObject pgo_day_05;

	public GameObject pgo_day_06;

	public GameObject pgo_day_07;

	public GameObject pgo_fail_panel;

	public GameObject pgo_growing_reward;

	/// <summary>
	/// The six growth reward objects are numbered from 0, while the six growth description, goto
	/// label, goto sprite and goal sprite fields are numbered from 01.
	/// </summary>
	public GameObject pgo_growthreward_0;

	public GameObject pgo_growthreward_1;

	public GameObject pgo_growthreward_2;

	public GameObject pgo_growthreward_3;

	public GameObject pgo_growthreward_4;

	public GameObject pgo_growthreward_5;

	public GameObject pgo_heropanel;

	public GameObject pgo_main_panel;

	public GameObject pgo_mission;

	public GameObject pgo_pivot3d;

	public GameObject pgo_reward;

	public GameObject pgo_singleitem_panel;

	public GameObject pgo_threeitem_panel;

	/// <summary>
	/// None of the label_ fields is written in this class; their text stays as the prefab has it
	/// until other code sets it.
	/// </summary>
	public UILabel label_currentleveltarget;

	public UILabel label_day_01;

	public UILabel label_day_02;

	public UILabel label_day_03;

	public UILabel label_day_04;

	public UILabel label_day_05;

	public UILabel label_day_06;

	public UILabel label_day_07;

	public UILabel label_getgrowthreward;

	public UILabel label_getreward;

	public UILabel label_getreward_02;

	public UILabel label_getreward01;

	public UILabel label_getreward03;

	public UILabel label_goto_item_01;

	public UILabel label_goto_item_02;

	public UILabel label_goto_item_03;

	public UILabel label_growth_desc_01;

	public UILabel label_growth_desc_02;

	public UILabel label_growth_desc_03;

	public UILabel label_growth_desc_04;

	public UILabel label_growth_desc_05;

	public UILabel label_growth_desc_06;

	public UILabel label_growthgoto_item_01;

	public UILabel label_growthgoto_item_02;

	public UILabel label_growthgoto_item_03;

	public UILabel label_growthgoto_item_04;

	public UILabel label_growthgoto_item_05;

	public UILabel label_growthgoto_item_06;

	/// <summary>
	/// The leave time has a second label for the three-item panel, so a countdown shown in both
	/// places needs both updated.
	/// </summary>
	public UILabel label_leavetime;

	public UILabel label_leavetime_threeitempanel;

	public UILabel label_nextgrowthreward;

	public UILabel label_rechargenum;

	public UILabel label_rechargenum2;

	/// <summary>
	/// Three request descriptions, numbered 01 to 03, line up with the three isgoal sprites and the
	/// three goto item labels.
	/// </summary>
	public UILabel label_request_desc_01;

	public UILabel label_request_desc_02;

	public UILabel label_request_desc_03;

	public UILabel label_requestgoal_01;

	public UILabel label_sign_num;

	public UILabel label_signdesc;

	public UILabel label_stagedesc;

	public UILabel label_title_01;

	public UILabel label_title_02;

	public UILabel label_title_03;

	public UILabel label_title_04;

	public UILabel label_title_05;

	public UILabel label_title_06;

	public UILabel label_title_07;

	public UILabel label_wholerecharge;

	/// <summary>
	/// These mltext labels and mltxt_summon are exactly the 46 fields Awake localizes.
	/// </summary>
	public UILabel mltext_chengchangzhushou;

	public UILabel mltext_daliangjinbi;

	public UILabel mltext_daystarget;

	public UILabel mltext_daystarget1;

	public UILabel mltext_daystarget2;

	public UILabel mltext_daystarget3;

	public UILabel mltext_de;

	public UILabel mltext_dianjipingmujixu;

	public UILabel mltext_diertianzhidiqitian;

	public UILabel mltext_diertianzhidiqitian2;

	public UILabel mltext_dqdjddj;

	public UILabel mltext_equip;

	public UILabel mltext_gailun;

	public UILabel mltext_genghuanjiangli;

	public UILabel mltext_hanbingsheshou;

	public UILabel mltext_hdsysj;

	public UILabel mltext_hero;

	public UILabel mltext_huo;

	public UILabel mltext_jikelingqu;

	public UILabel mltext_levelup;

	public UILabel mltext_na;

	public UILabel mltext_qiang;

	public UILabel mltext_qiangliyingxiong;

	public UILabel mltext_qiangliyingxiong2;

	public UILabel mltext_qianglizizhuang;

	public UILabel mltext_qu;

	public UILabel mltext_sevenday_desc;

	public UILabel mltext_sevendayreward;

	public UILabel mltext_sevenmission;

	public UILabel mltext_sevenmission1;

	public UILabel mltext_shou;

	public UILabel mltext_singleitemdesc;

	public UILabel mltext_song;

	public UILabel mltext_tip;

	public UILabel mltext_tsslzdgq;

	public UILabel mltext_wcmrmbjk;

	public UILabel mltext_wubaizuanshi;

	public UILabel mltext_xiongmao;

	public UILabel mltext_yijingchongzhizuan;

	public UILabel mltext_yingxionghuoban;

	public UILabel mltext_zhenxiwuqi;

	public UILabel mltext_zhuangbeibaoshi;

	public UILabel mltext_ziseshipin;

	public UILabel mltext_zlwshstx;

	public UILabel mltext_zlwshstx2;

	public UILabel mltxt_summon;

	/// <summary>
	/// Sprites come in numbered sets: six growth goto items, seven hints, three goal marks and six
	/// growth goal marks, plus separate locks for the equipment and hero sections.
	/// </summary>
	public UISprite sprite_growthgoto_item_01;

	public UISprite sprite_growthgoto_item_02;

	public UISprite sprite_growthgoto_item_03;

	public UISprite sprite_growthgoto_item_04;

	public UISprite sprite_growthgoto_item_05;

	public UISprite sprite_growthgoto_item_06;

	public UISprite sprite_hint01;

	public UISprite sprite_hint02;

	public UISprite sprite_hint03;

	public UISprite sprite_hint04;

	public UISprite sprite_hint05;

	public UISprite sprite_hint06;

	public UISprite sprite_hint07;

	public UISprite sprite_isgoal_01;

	public UISprite sprite_isgoal_02;

	public UISprite sprite_isgoal_03;

	public UISprite sprite_isgrowthgoal_01;

	public UISprite sprite_isgrowthgoal_02;

	public UISprite sprite_isgrowthgoal_03;

	public UISprite sprite_isgrowthgoal_04;

	public UISprite sprite_isgrowthgoal_05;

	public UISprite sprite_isgrowthgoal_06;

	public UISprite sprite_lock_equip;

	public UISprite sprite_lock_hero;

	/// <summary>
	/// Each of the seven numbered textures has a _tw partner, and there are day textures for 2 to 7
	/// only; nothing here picks between a texture and its partner.
	/// </summary>
	public UITexture texture_01;

	public UITexture texture_01_tw;

	public UITexture texture_02;

	public UITexture texture_02_tw;

	public UITexture texture_03;

	public UITexture texture_03_tw;

	public UITexture texture_04;

	public UITexture texture_04_tw;

	public UITexture texture_05;

	public UITexture texture_05_tw;

	public UITexture texture_06;

	public UITexture texture_06_tw;

	public UITexture texture_07;

	public UITexture texture_07_tw;

	public UITexture texture_day2;

	public UITexture texture_day3;

	public UITexture texture_day4;

	public UITexture texture_day5;

	public UITexture texture_day6;

	public UITexture texture_day7;

	/// <summary>
	/// The three hero textures also come with _tw partners.
	/// </summary>
	public UITexture texture_hero_01;

	public UITexture texture_hero_01_tw;

	public UITexture texture_hero_02;

	public UITexture texture_hero_02_tw;

	public UITexture texture_hero_03;

	public UITexture texture_hero_03_tw;

	/// <summary>
	/// Keys are "ui_7days_mission_" plus the field name in the key's own casing (for example
	/// mltext_ChengChangZhuShou), so renaming a field does not rename its key.
	/// </summary>
	private void Awake()
	{
		// With no string table every label keeps its prefab text.
		if (!(edStr.Inst == null))
		{
			// Each label is checked on its own with the Unity bool conversion, so a label that is
			// unassigned or destroyed is skipped and does not block the others.
			if ((bool)mltext_chengchangzhushou)
			{
				mltext_chengchangzhushou.text = edStr.Inst.GetStr("ui_7days_mission_mltext_ChengChangZhuShou");
			}
			if ((bool)mltext_daliangjinbi)
			{
				mltext_daliangjinbi.text = edStr.Inst.GetStr("ui_7days_mission_mltext_DaLiangJinBi");
			}
			if ((bool)mltext_daystarget)
			{
				mltext_daystarget.text = edStr.Inst.GetStr("ui_7days_mission_mltext_daystarget");
			}
			if ((bool)mltext_daystarget1)
			{
				mltext_daystarget1.text = edStr.Inst.GetStr("ui_7days_mission_mltext_daystarget1");
			}
			if ((bool)mltext_daystarget2)
			{
				mltext_daystarget2.text = edStr.Inst.GetStr("ui_7days_mission_mltext_daystarget2");
			}
			if ((bool)mltext_daystarget3)
			{
				mltext_daystarget3.text = edStr.Inst.GetStr("ui_7days_mission_mltext_daystarget3");
			}
			if ((bool)mltext_de)
			{
				mltext_de.text = edStr.Inst.GetStr("ui_7days_mission_mltext_De");
			}
			if ((bool)mltext_dianjipingmujixu)
			{
				mltext_dianjipingmujixu.text = edStr.Inst.GetStr("ui_7days_mission_mltext_DianJiPingMuJiXu");
			}
			if ((bool)mltext_diertianzhidiqitian)
			{
				mltext_diertianzhidiqitian.text = edStr.Inst.GetStr("ui_7days_mission_mltext_DiErTianZhiDiQiTian");
			}
			if ((bool)mltext_diertianzhidiqitian2)
			{
				mltext_diertianzhidiqitian2.text = edStr.Inst.GetStr("ui_7days_mission_mltext_DiErTianZhiDiQiTian2");
			}
			if ((bool)mltext_dqdjddj)
			{
				mltext_dqdjddj.text = edStr.Inst.GetStr("ui_7days_mission_mltext_DQDJDDJ");
			}
			if ((bool)mltext_equip)
			{
				mltext_equip.text = edStr.Inst.GetStr("ui_7days_mission_mltext_equip");
			}
			if ((bool)mltext_gailun)
			{
				mltext_gailun.text = edStr.Inst.GetStr("ui_7days_mission_mltext_GaiLun");
			}
			if ((bool)mltext_genghuanjiangli)
			{
				mltext_genghuanjiangli.text = edStr.Inst.GetStr("ui_7days_mission_mltext_GengHuanJiangLi");
			}
			if ((bool)mltext_hanbingsheshou)
			{
				mltext_hanbingsheshou.text = edStr.Inst.GetStr("ui_7days_mission_mltext_HanBingSheShou");
			}
			if ((bool)mltext_hdsysj)
			{
				mltext_hdsysj.text = edStr.Inst.GetStr("ui_7days_mission_mltext_HDSYSJ");
			}
			if ((bool)mltext_hero)
			{
				mltext_hero.text = edStr.Inst.GetStr("ui_7days_mission_mltext_hero");
			}
			if ((bool)mltext_huo)
			{
				mltext_huo.text = edStr.Inst.GetStr("ui_7days_mission_mltext_Huo");
			}
			if ((bool)mltext_jikelingqu)
			{
				mltext_jikelingqu.text = edStr.Inst.GetStr("ui_7days_mission_mltext_JiKeLingQu");
			}
			if ((bool)mltext_levelup)
			{
				mltext_levelup.text = edStr.Inst.GetStr("ui_7days_mission_mltext_levelup");
			}
			if ((bool)mltext_na)
			{
				mltext_na.text = edStr.Inst.GetStr("ui_7days_mission_mltext_Na");
			}
			if ((bool)mltext_qiang)
			{
				mltext_qiang.text = edStr.Inst.GetStr("ui_7days_mission_mltext_Qiang");
			}
			if ((bool)mltext_qiangliyingxiong)
			{
				mltext_qiangliyingxiong.text = edStr.Inst.GetStr("ui_7days_mission_mltext_QiangLiYingXiong");
			}
			if ((bool)mltext_qiangliyingxiong2)
			{
				mltext_qiangliyingxiong2.text = edStr.Inst.GetStr("ui_7days_mission_mltext_QiangLiYingXiong2");
			}
			if ((bool)mltext_qianglizizhuang)
			{
				mltext_qianglizizhuang.text = edStr.Inst.GetStr("ui_7days_mission_mltext_QiangLiZiZhuang");
			}
			if ((bool)mltext_qu)
			{
				mltext_qu.text = edStr.Inst.GetStr("ui_7days_mission_mltext_Qu");
			}
			if ((bool)mltext_sevenday_desc)
			{
				mltext_sevenday_desc.text = edStr.Inst.GetStr("ui_7days_mission_mltext_sevenday_desc");
			}
			if ((bool)mltext_sevendayreward)
			{
				mltext_sevendayreward.text = edStr.Inst.GetStr("ui_7days_mission_mltext_sevendayreward");
			}
			if ((bool)mltext_sevenmission)
			{
				mltext_sevenmission.text = edStr.Inst.GetStr("ui_7days_mission_mltext_sevenmission");
			}
			if ((bool)mltext_sevenmission1)
			{
				mltext_sevenmission1.text = edStr.Inst.GetStr("ui_7days_mission_mltext_sevenmission1");
			}
			if ((bool)mltext_shou)
			{
				mltext_shou.text = edStr.Inst.GetStr("ui_7days_mission_mltext_Shou");
			}
			if ((bool)mltext_singleitemdesc)
			{
				mltext_singleitemdesc.text = edStr.Inst.GetStr("ui_7days_mission_mltext_singleitemdesc");
			}
			if ((bool)mltext_song)
			{
				mltext_song.text = edStr.Inst.GetStr("ui_7days_mission_mltext_Song");
			}
			if ((bool)mltext_tip)
			{
				mltext_tip.text = edStr.Inst.GetStr("ui_7days_mission_mltext_tip");
			}
			if ((bool)mltext_tsslzdgq)
			{
				mltext_tsslzdgq.text = edStr.Inst.GetStr("ui_7days_mission_mltext_TSSLZDGQ");
			}
			if ((bool)mltext_wcmrmbjk)
			{
				mltext_wcmrmbjk.text = edStr.Inst.GetStr("ui_7days_mission_mltext_WCMRMBJK");
			}
			if ((bool)mltext_wubaizuanshi)
			{
				mltext_wubaizuanshi.text = edStr.Inst.GetStr("ui_7days_mission_mltext_WuBaiZuanShi");
			}
			if ((bool)mltext_xiongmao)
			{
				mltext_xiongmao.text = edStr.Inst.GetStr("ui_7days_mission_mltext_XiongMao");
			}
			if ((bool)mltext_yijingchongzhizuan)
			{
				mltext_yijingchongzhizuan.text = edStr.Inst.GetStr("ui_7days_mission_mltext_YiJingChongZhiZuan");
			}
			if ((bool)mltext_yingxionghuoban)
			{
				mltext_yingxionghuoban.text = edStr.Inst.GetStr("ui_7days_mission_mltext_YingXiongHuoBan");
			}
			if ((bool)mltext_zhenxiwuqi)
			{
				mltext_zhenxiwuqi.text = edStr.Inst.GetStr("ui_7days_mission_mltext_ZhenXiWuQi");
			}
			if ((bool)mltext_zhuangbeibaoshi)
			{
				mltext_zhuangbeibaoshi.text = edStr.Inst.GetStr("ui_7days_mission_mltext_ZhuangBeiBaoShi");
			}
			if ((bool)mltext_ziseshipin)
			{
				mltext_ziseshipin.text = edStr.Inst.GetStr("ui_7days_mission_mltext_ZiSeShiPin");
			}
			if ((bool)mltext_zlwshstx)
			{
				mltext_zlwshstx.text = edStr.Inst.GetStr("ui_7days_mission_mltext_ZLWSHSTX");
			}
			if ((bool)mltext_zlwshstx2)
			{
				mltext_zlwshstx2.text = edStr.Inst.GetStr("ui_7days_mission_mltext_ZLWSHSTX2");
			}
			// This key keeps the mltxt spelling of its field, unlike the mltext keys above.
			if ((bool)mltxt_summon)
			{
				mltxt_summon.text = edStr.Inst.GetStr("ui_7days_mission_mltxt_summon");
			}
		}
	}

	/// <summary>
	/// Empty; the references come from the inspector.
	/// </summary>
	public void LinkUI()
	{
	}
}
