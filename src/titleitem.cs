/*
 * Holds a title list item's widget references and, on Awake, fills its two fixed captions with
 * localized text.
 */
using UnityEngine;

public class titleitem : MonoBehaviour
{
	public BoxCollider btn_status;

	public UILabel label_attr;

	public UILabel label_attr2;

	public UILabel label_cond;

	public UILabel label_status;

	public UILabel label_timeout;

	public UILabel mltext_attr;

	public UILabel mltext_cond;

	public UITexture texture_title;

	private void Awake()
	{
		// Without a string table both captions keep their prefab text; an unassigned label is
		// skipped.
		if (!(edStr.Inst == null))
		{
			if ((bool)mltext_attr)
			{
				mltext_attr.text = edStr.Inst.GetStr("widget_TitleItem_mltext_attr");
			}
			if ((bool)mltext_cond)
			{
				mltext_cond.text = edStr.Inst.GetStr("widget_TitleItem_mltext_cond");
			}
		}
	}

	public void LinkUI()
	{
	}
}
