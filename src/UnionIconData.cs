using UnityEngine;

/// <summary>
/// A guild emblem: a symbol over a backing, each picked from a set, kept by the server as
/// "symbol,backing" (UserSociaty.icon). Each pick has its own picture and tint.
/// </summary>
public class UnionIconData
{
	private const int IconCount = 10;
	private const int IconBakCount = 10;

	private static readonly Color[] Tints = new Color[]
	{
		new Color(1f, 1f, 1f), new Color(0.93f, 0.11f, 0.14f), new Color(1f, 0.78f, 0.39f),
		new Color(0.55f, 0.87f, 0.4f), new Color(0.49f, 0.83f, 0.91f), new Color(0.93f, 0.48f, 1f),
		new Color(1f, 0.55f, 0.1f), new Color(0.6f, 0.6f, 0.6f), new Color(0.3f, 0.45f, 0.95f),
		new Color(0.95f, 0.9f, 0.3f)
	};

	private int mIcon;
	private int mIconBak;

	/// <summary>
	/// Reads "symbol,backing"; a missing or bad part keeps the first of its set.
	/// </summary>
	public void SetIconString(string icon)
	{
		mIcon = 0;
		mIconBak = 0;
		if (string.IsNullOrEmpty(icon))
		{
			return;
		}
		string[] parts = icon.Split(',');
		int value;
		if (parts.Length > 0 && int.TryParse(parts[0], out value))
		{
			mIcon = Mathf.Clamp(value, 0, IconCount - 1);
		}
		if (parts.Length > 1 && int.TryParse(parts[1], out value))
		{
			mIconBak = Mathf.Clamp(value, 0, IconBakCount - 1);
		}
	}

	public string GetIconString()
	{
		return mIcon + "," + mIconBak;
	}

	public void IncIcon()
	{
		mIcon = (mIcon + 1) % IconCount;
	}

	public void DecIcon()
	{
		mIcon = (mIcon + IconCount - 1) % IconCount;
	}

	public void IncIconBak()
	{
		mIconBak = (mIconBak + 1) % IconBakCount;
	}

	public void DecIconBak()
	{
		mIconBak = (mIconBak + IconBakCount - 1) % IconBakCount;
	}

	public string GetIconName()
	{
		return "image/union_icon_" + (mIcon + 1);
	}

	public string GetIconBakName()
	{
		return "image/union_iconbak_" + (mIconBak + 1);
	}

	/// <summary>
	/// The emblem's frame, the same for every emblem.
	/// </summary>
	public string GetIconMaskName()
	{
		return "image/union_iconmask";
	}

	public Color GetIconColor()
	{
		return Tints[mIcon % Tints.Length];
	}

	public Color GetIconBakColor()
	{
		return Tints[(mIconBak + 5) % Tints.Length];
	}
}
