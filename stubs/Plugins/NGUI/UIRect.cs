// Stand-in for NGUI's UIRect: base of widgets and panels, carrying an alpha.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;

	// The nearest widget or panel above this one (a blank prefab's parent becomes a widget).
	public UIRect parent
	{
		get
		{
			Transform up = transform.parent;
			if (up == null) return null;
			return NGUITools.FindInParentsOwn<UIRect>(up.gameObject) ?? up.gameObject.GetComponent<UIWidget>();
		}
	}
}
