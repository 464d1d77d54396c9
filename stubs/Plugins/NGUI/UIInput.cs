// Stand-in for NGUI's UIInput: an editable text value; every change of it runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	static UIInput selection;

	public int characterLimit;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";

	// What is typed or set; a set longer than characterLimit (when one is set) is cut to it.
	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	// Whether this input has the keyboard focus (the one input being typed into).
	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) selection = this;
			else if (selection == this) selection = null;
		}
	}

	void OnSelect(bool isSelected)
	{
		this.isSelected = isSelected;
	}

	void OnDisable()
	{
		if (selection == this) selection = null;
	}
}
