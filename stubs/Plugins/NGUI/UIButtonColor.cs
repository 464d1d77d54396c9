// Stand-in for NGUI's UIButtonColor: base of buttons; a button is enabled while its collider is.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}
}
