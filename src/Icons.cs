using UnityEngine;

/// <summary>
/// The icon of a reward (item, card, equipment, currency...) on an icon prefab. From RewardInfo
/// it shows the picture (texture_icon for a texture, sprite_icon for an atlas sprite), the rim
/// (sprite_rim_normal) and stars (sprite_star_normal); on request the amount
/// (label_number_normal), level (label_level), a tip text (label_tip), a hint mark (sprite_hint)
/// and a mark text (label_left_mark).
/// </summary>
public class Icons : MonoBehaviour
{
	private RewardInfo mRewardInfo;
	private bool mShowNum;
	private string mNumFormat;
	private bool mShowLevel;
	private bool mIsGrey;

	public static Icons Get(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		Icons icons = go.GetComponent<Icons>();
		if (icons == null)
		{
			icons = go.AddComponent<Icons>();
		}
		return icons;
	}

	public RewardInfo RewardInfo
	{
		get { return mRewardInfo; }
		set { mRewardInfo = value; }
	}

	public void Init(RewardInfo info)
	{
		mRewardInfo = info;
		UpdateUI();
	}

	public void Init(Card2pb.RandRewardDetail detail)
	{
		Init(new RewardInfo(detail));
	}

	private GameObject Child(string name)
	{
		Transform t = transform.Find(name);
		return t != null ? t.gameObject : GenericHelper.FindChildByName(gameObject, name, true);
	}

	private T Widget<T>(string name) where T : Component
	{
		GameObject go = Child(name);
		return go != null ? go.GetComponent<T>() : null;
	}

	private void SetLabel(string name, bool show, string text)
	{
		UILabel label = Widget<UILabel>(name);
		if (label == null)
		{
			return;
		}
		label.gameObject.SetActive(show);
		if (show)
		{
			label.text = text;
		}
	}

	private static void SetSprite(UISprite sprite, string spriteName)
	{
		if (sprite == null)
		{
			return;
		}
		bool show = !string.IsNullOrEmpty(spriteName);
		sprite.gameObject.SetActive(show);
		if (show)
		{
			sprite.spriteName = spriteName;
		}
	}

	/// <summary>
	/// Shows the current RewardInfo; with none the icon is emptied.
	/// </summary>
	public void UpdateUI()
	{
		RewardInfo info = mRewardInfo;
		UITexture texture = Widget<UITexture>("texture_icon");
		UISprite sprite = Widget<UISprite>("sprite_icon");
		bool isTexture = info != null && info.ImageIsTexture && !string.IsNullOrEmpty(info.ImageName);
		if (texture != null)
		{
			texture.gameObject.SetActive(isTexture);
			texture.mainTexture = isTexture ? ResManager.LoadTexture(info.ImageName) : null;
			texture.color = mIsGrey ? Color.gray : Color.white;
		}
		SetSprite(sprite, info != null && !info.ImageIsTexture ? info.ImageName : null);
		if (sprite != null)
		{
			sprite.color = mIsGrey ? Color.gray : Color.white;
		}
		SetSprite(Widget<UISprite>("sprite_rim_normal"), info != null ? info.RimName : null);
		SetSprite(Widget<UISprite>("sprite_star_normal"), info != null ? info.StarImageName : null);
		SetLabel("label_number_normal", mShowNum && info != null,
			info == null ? null : mNumFormat != null ? string.Format(mNumFormat, info.ObjectNum) : info.ObjectNum.ToString());
		SetLabel("label_level", mShowLevel && info != null && !string.IsNullOrEmpty(info.Level), info != null ? info.Level : null);
	}

	/// <summary>
	/// Shows the amount (formatted by format, e.g. "x{0}", when given).
	/// </summary>
	public void ShowObjectNum(string format = null)
	{
		mShowNum = true;
		mNumFormat = format;
		UpdateUI();
	}

	public void setObjectNum(int num)
	{
		if (mRewardInfo != null)
		{
			mRewardInfo.ObjectNum = num;
		}
		ShowObjectNum(mNumFormat);
	}

	public void ShowLevel()
	{
		mShowLevel = true;
		UpdateUI();
	}

	public string TipText
	{
		get
		{
			UILabel label = Widget<UILabel>("label_tip");
			return label != null ? label.text : null;
		}
		set
		{
			SetLabel("label_tip", !string.IsNullOrEmpty(value), value);
		}
	}

	public bool IsGrey
	{
		get { return mIsGrey; }
		set
		{
			mIsGrey = value;
			UpdateUI();
		}
	}

	/// <summary>
	/// Lets the icon take presses and clicks.
	/// </summary>
	public void EnableCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
		{
			box.enabled = true;
		}
	}

	public void EnableHint(bool show)
	{
		GameObject hint = Child("sprite_hint");
		if (hint != null)
		{
			hint.SetActive(show);
		}
	}

	public void ShowHint()
	{
		EnableHint(true);
	}

	public void HideRank()
	{
		GameObject rank = Child("sprite_rank");
		if (rank != null)
		{
			rank.SetActive(false);
		}
	}

	public void ShowLeftMark(string text)
	{
		SetLabel("label_left_mark", !string.IsNullOrEmpty(text), text);
	}

	/// <summary>
	/// Empties the icon: no reward, no amount, level, tip, hint or mark.
	/// </summary>
	public void RemoveAllInfo()
	{
		mRewardInfo = null;
		mShowNum = false;
		mShowLevel = false;
		TipText = null;
		EnableHint(false);
		ShowLeftMark(null);
		UpdateUI();
	}
}
