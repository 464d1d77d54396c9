/*
 * Fills one dan tier row: its description from MLExtension.desc, its bonus value in the mark
 * label, and its icon on a Texture child of the dan label; the score label ends up blank and
 * hidden.
 */
using Card2pb;
using UnityEngine;

public class ScoreDanRankitem : MonoBehaviour
{
	private score ui;

	public void InitUI()
	{
		this.ui = base.gameObject.GetComponent<score>();
	}

	public void InitUserData(PvpScore mscore)
	{
		this.InitUI();
		this.ui.label_dan.text = MLExtension.desc(mscore);
		this.ui.label_mark.text = string.Format(MLString.TextQuanShuXing, mscore.add_value);
		this.ui.label_prop.text = mscore.score.ToString();
		this.ui.label_prop.text = string.Empty;
		this.ui.label_prop.gameObject.SetActive(false);
		// The icon is only set when the Texture child exists.
		UITexture uitexture = GenericHelper.FindChildWidgetByName<UITexture>(this.ui.label_dan.gameObject, "Texture", true);
		if (uitexture != null)
		{
			uitexture.mainTexture = ResManager.LoadTexture(mscore.icon);
		}
	}
}
