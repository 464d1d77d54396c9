/*
 * Holds one skill widget's icon, rim, hint, lock and highlight sprites, name and level labels,
 * upgrade and background colliders, and skill book and money markers. Awake sets only the upgrade
 * caption from edStr, and only when both the instance and the label exist.
 */
using UnityEngine;

public class heroskill : MonoBehaviour
{
	public UITexture texture_icon;

	public UISprite sprite_rim;

	public UISprite sprite_skill_hint;

	public UnityEngine.BoxCollider btn_skill_upgrade;

	public UILabel label_skill_name;

	public UILabel label_skill_level;

	public UILabel label_levelup;

	public GameObject pgo_upgrade_part;

	public UILabel mltext_skill_upgrade;

	public UISprite sprite_lock;

	public UnityEngine.BoxCollider btn_bg;

	public GameObject pgo_skill_book_icon;

	public GameObject pgo_skill_book_gou;

	public GameObject pgo_money_icon;

	public GameObject pgo_money_gou;

	public UISprite sprite_highlight;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_skill_upgrade)
		{
			mltext_skill_upgrade.text = edStr.Inst.GetStr("widget_heroskill_1_mltext_skill_upgrade");
		}
	}

	
	public void LinkUI()
	{
	}
}
