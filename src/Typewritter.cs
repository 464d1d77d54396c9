/*
 * Types text into a UILabel one character at a time. Set starts a new text and Append adds a line
 * to the current one. Update adds one character per interval unless suspended, or adds the whole
 * rest once fast display is requested. Label_AddChar copies NGUI tags whole, breaks lines at
 * maxCharsPerLine and clears the label after maxlineNum lines. SetNextAction finishes typing on
 * its first use and runs nextAction once the text is complete.
 */
using System;
using UnityEngine;

public class Typewritter : MonoBehaviour
{
	// all Typewritter using the same cps by default
	public int charsPerSecond = 100;

	public int maxlineNum = 10;            // max number line on the dialog 

	public int maxCharsPerLine = 25;       // max number of characters per line

	private UILabel label;
	private float seconds;
	private float speed;
	public string mText;
	public int total;
	private float delay;
	private bool fastShowTextB;
	
	public Action nextAction;
	
	private bool active;
	
	private bool suspended;
	/// <summary>
	/// Index of the next character of mText to type.
	/// </summary>
	public int mOffset;
	private float mNextChar;

	public int currentlineCharsCount;        // current line character count
	
	public int currentlineCount;             // current line index

	void Awake()
	{
		this.label = base.GetComponent<UILabel>();
		this.speed = 0.05f;

		// English lines wrap at 70 characters instead of 25.
		if(Config.Get().Language == LanguageType.en)
		{
			maxCharsPerLine = 70;
		}
	}

	public string MText
	{
		get
		{
			return mText;
		}
		set
		{
			mText = value;
		}
	}
	
	public float Speed
	{
		get
		{
			return this.speed;
		}
		set
		{
			this.speed = value;
		}
	}


	public void Suspend()
	{
		suspended = true;
	}

	public void Resume()
	{
		suspended = false;
	}

	public void Append(string text, Action nextAction)
	{
		if (string.IsNullOrEmpty(this.mText))
		{
			// With no current text, Append behaves exactly like Set.
			Set(text, nextAction);
			return;
		}

		// Offset and label are kept, so typing resumes with the new line after what is already
		// shown.
		this.mText += "\n" + text;

		this.total = this.mText.Length;
		this.nextAction = nextAction;
		this.active = true;
		this.fastShowTextB = false;
	}

	public void Set(string text, Action nextAction)
	{
		if (string.IsNullOrEmpty(text))
		{
			Logger.Out(typeof(Typewritter), LogLevel.ERROR, "text is null or empty", null);
			return;
		}

		mText = text;

		total = text.Length;
		seconds = 0f;
		mOffset = 0;
		this.nextAction = nextAction;
		label.text = string.Empty;
		active = true;
		fastShowTextB = false;

		currentlineCharsCount = 0;// current line character count
		currentlineCount = 0;
	}

	public void SetNextAction()
	{
		if (this.nextAction != null)
		{
			// we can't click NEXT until message is complete
			if (this.mOffset < this.total)
			{
				fastShowTextB = true;
			}
			else
			{
				this.nextAction();
			}
		}
	}

	public void SetFalstShow()
	{
		fastShowTextB = true;

		// Types all remaining text at once, with the same tag, wrapping and paging rules as normal
		// typing.
		while (mOffset < total)
		{
			Label_AddChar();
		}
	}

	public void ClearNextAction() 
	{
		nextAction = null;
	}

	void Update()
	{
		if (label == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(mText))
		{
			return;
		}

		if (this.active == false)
		{
			return;
		}
		
		if (suspended == true)
		{
			return;
		}

		if (this.mOffset < this.total)
		{
			if (fastShowTextB)
			{
				while (mOffset < total)
				{
					Label_AddChar();
				}
			}else{
				if (this.mNextChar <= RealTime.time)
				{
					// Clamping to at least 1 keeps the division below from dividing by zero.
					this.charsPerSecond = Mathf.Max(1, this.charsPerSecond);
					this.delay = 1f / this.charsPerSecond;
					Label_AddChar();
					// The wait is five times the per-character delay; 100 cps gives 0.01 s, so a
					// character every 0.05 s, about 20 per second.
					this.mNextChar = RealTime.time + this.delay * 5f;
				}
			}
		}

	}
	
	void Label_AddChar()
	{
		char currentChar = mText[mOffset];
		string labelText = label.text;

		// '[' starts an NGUI tag of up to 8 characters, e.g. "[FFFFFF]" or "[-]", copied whole so the
		// markup is never shown partially; a '[' without a nearby ']' is typed as a plain character.
		int tagLength = mText.IndexOf(']', mOffset) - mOffset + 1;
		if(currentChar == '[' && tagLength >= 2 && tagLength <= 8)
		{
			labelText += mText.Substring(mOffset, tagLength);
			mOffset += tagLength;
			label.text = labelText;
		}
		else if (currentChar == '\n')
		{
			label.text = labelText + mText.Substring(mOffset, 1);
			mOffset++;
			currentlineCharsCount++;
			// A typed newline starts a new line, so the count restarts at zero.
			currentlineCharsCount=0;
			currentlineCount++;
		}
		else
		{
			label.text = labelText + mText.Substring(mOffset, 1);
			mOffset++;
			currentlineCharsCount++;
		}

		// Once a line is full, the next character decides the break.
		if (currentlineCharsCount >= maxCharsPerLine)
		{
			if(mOffset>=total)
			{
				return;
			}

			currentChar = mText[mOffset];

			bool newLineB=false;
			if(Config.Get().Language == LanguageType.en)
			{
				// In English a following space is consumed and replaced by a line break; otherwise
				// no break is made, and the check repeats on each later character until a space
				// comes.
				if (currentChar== ' ')
				{
					newLineB=true;
					mOffset++;
				}
			}
			else
			{
				switch (currentChar) 
				{
				// A full-width punctuation mark is pulled onto the full line before breaking, so
				// no line starts with it. Any other character gets a break right away.
				case '！':
				case '？':
				case '，':
				case '。':
					label.text = label.text + mText.Substring(mOffset, 1);
					mOffset++;
					newLineB=true;
					break;
				default:
					newLineB=true;
					break;
				}
			}


			if(newLineB)
			{
				label.text = label.text + "\n";
				currentlineCharsCount = 0;
				currentlineCount++;
			}

		}

		if (label.text.EndsWith("@@@"))
		{
			// A trailing run of '@' is removed only once it is at least three long.
			label.text = label.text.TrimEnd('@');
		}

		if (currentlineCount >= maxlineNum)
		{
			// After maxlineNum lines the label is cleared and typing goes on in an empty label;
			// mText still holds the full text.
			label.text = string.Empty;
			currentlineCount = 0;
		}
	}

	/// <summary>
	/// Clears what is shown but not mOffset, so typing continues from the same point into an empty
	/// label.
	/// </summary>
	public void Reset()
	{
		label.text = string.Empty;
		currentlineCount = 0;
	}

}
