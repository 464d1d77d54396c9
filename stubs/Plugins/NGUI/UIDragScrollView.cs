// Stand-in for NGUI's UIDragScrollView: on a row of a scroll view's list, hands the finger's press and
// drag on the row to the scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	UIScrollView scrollView;

	void OnPress(bool pressed)
	{
		if (scrollView == null) scrollView = NGUITools.FindInParentsOwn<UIScrollView>(gameObject);
		if (scrollView != null) scrollView.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (scrollView != null) scrollView.Drag(delta);
	}
}
