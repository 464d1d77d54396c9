// Stand-in for NGUI's UILabel: a widget keeping its text and style; its size follows the text as the
// overflow method says (characters measured at half the font size for Latin, the full size otherwise).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	static readonly Regex sSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisu]|/?sub|/?sup|/?c|url=[^\]]*|/url)\]");

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text
	{
		get { return mText; }
		set
		{
			value = value ?? "";
			if (mText == value) return;
			mText = value;
			ProcessText();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			mFontSize = Mathf.Clamp(value, 0, 256);
			ProcessText();
		}
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			ProcessText();
		}
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Color gradientTop
	{
		get { return mGradientTop; }
		set { mGradientTop = value; }
	}

	public Color gradientBottom
	{
		get { return mGradientBottom; }
		set { mGradientBottom = value; }
	}

	// Resizes the label to its text where the overflow method lets the text decide the size.
	public void ProcessText()
	{
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		string plain = sSymbols.Replace(mText, "");
		float lineHeight = mFontSize;
		float wrap = mOverflow == Overflow.ResizeHeight ? width : float.MaxValue;
		float longest = 0f, line = 0f;
		int lines = 1;
		foreach (char c in plain)
		{
			if (c == '\n')
			{
				++lines;
				line = 0f;
				continue;
			}
			float w = c < 0x2E80 ? mFontSize * 0.5f : mFontSize;
			if (line + w > wrap && line > 0f)
			{
				++lines;
				line = 0f;
			}
			line += w;
			if (line > longest) longest = line;
		}
		if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(2, Mathf.CeilToInt(longest));
		mHeight = Mathf.Max(2, Mathf.CeilToInt(lines * lineHeight));
	}
}
