/*
 * Holds the widget references for the seven-day login panel and fills its fixed labels with
 * localized text when the panel wakes.
 */
using UnityEngine;

public class ui_7days : MonoBehaviour
{
	public BoxCollider btn_close;

	public BoxCollider btn_confirm;

	public UILabel label_desc1;

	/// <summary>
	/// These mltext labels are the only fields written here; the buttons, sprite, texture and
	/// label_desc1 are left to other code.
	/// </summary>
	public UILabel mltext_2ljqdkzd;

	public UILabel mltext_denglujiangli;

	public UILabel mltext_denglujiangli1;

	public UILabel mltext_diertian;

	public UILabel mltext_diliutian;

	public UILabel mltext_diqitian;

	public UILabel mltext_disantian;

	public UILabel mltext_disitian;

	public UILabel mltext_diwutian;

	public UILabel mltext_diyitian;

	public UILabel mltext_lingqu;

	public UISprite sprite_image;

	public UITexture texture_image;

	/// <summary>
	/// Each key is "ui_7days_" followed by the field name, but with the key's own casing (for
	/// example mltext_DiYiTian), so a renamed field or key must keep that exact text to still
	/// resolve.
	/// </summary>
	private void Awake()
	{
		// When no string table exists yet, every label keeps the text baked into the prefab.
		if (!(edStr.Inst == null))
		{
			// The bool conversion is false for a label that is unassigned or destroyed, so a
			// prefab missing one label does not stop the rest.
			if ((bool)mltext_2ljqdkzd)
			{
				mltext_2ljqdkzd.text = edStr.Inst.GetStr("ui_7days_mltext_2LJQDKZD");
			}
			if ((bool)mltext_denglujiangli)
			{
				mltext_denglujiangli.text = edStr.Inst.GetStr("ui_7days_mltext_DengLuJiangLi");
			}
			if ((bool)mltext_denglujiangli1)
			{
				mltext_denglujiangli1.text = edStr.Inst.GetStr("ui_7days_mltext_DengLuJiangLi1");
			}
			if ((bool)mltext_diertian)
			{
				mltext_diertian.text = edStr.Inst.GetStr("ui_7days_mltext_DiErTian");
			}
			if ((bool)mltext_diliutian)
			{
				mltext_diliutian.text = edStr.Inst.GetStr("ui_7days_mltext_DiLiuTian");
			}
			if ((bool)mltext_diqitian)
			{
				mltext_diqitian.text = edStr.Inst.GetStr("ui_7days_mltext_DiQiTian");
			}
			if ((bool)mltext_disantian)
			{
				mltext_disantian.text = edStr.Inst.GetStr("ui_7days_mltext_DiSanTian");
			}
			if ((bool)mltext_disitian)
			{
				mltext_disitian.text = edStr.Inst.GetStr("ui_7days_mltext_DiSiTian");
			}
			if ((bool)mltext_diwutian)
			{
				mltext_diwutian.text = edStr.Inst.GetStr("ui_7days_mltext_DiWuTian");
			}
			if ((bool)mltext_diyitian)
			{
				mltext_diyitian.text = edStr.Inst.GetStr("ui_7days_mltext_DiYiTian");
			}
			if ((bool)mltext_lingqu)
			{
				mltext_lingqu.text = edStr.Inst.GetStr("ui_7days_mltext_LingQu");
			}
		}
	}

	/// <summary>
	/// Does nothing; the references are expected to be wired in the inspector.
	/// </summary>
	public void LinkUI()
	{
	}
}
