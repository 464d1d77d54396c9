// Stand-in for NGUI's UIScrollView: moves its content inside the panel's clip region (the panel
// transform one way, the clip offset the other), resets to the content's top-left, scrolls by wheel
// and by a finger's drag (kept inside the view when lifted).
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits;
	public float scrollWheelFactor = 0.25f;
	public Vector2 customMovement = new Vector2(1f, 0f);

	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	// The content's offset inside the view: the panel's clip offset.
	public Vector3 offset
	{
		get { return panel.clipOffset; }
		set { panel.clipOffset = new Vector2(value.x, value.y); }
	}

	bool canMoveHorizontally => movement == Movement.Horizontal || movement == Movement.Unrestricted
		|| (movement == Movement.Custom && customMovement.x != 0f);

	bool canMoveVertically => movement == Movement.Vertical || movement == Movement.Unrestricted
		|| (movement == Movement.Custom && customMovement.y != 0f);

	Bounds bounds => NGUIMath.CalculateRelativeWidgetBounds(transform, transform);

	public void ResetPosition()
	{
		if (!gameObject.activeInHierarchy) return;
		SetDragAmount(0f, 0f, false);
		SetDragAmount(0f, 0f, true);
	}

	// Shows the part of the content at the given fraction (0 = left/top, 1 = right/bottom).
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = p.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx, bottom = b.min.y + hy, top = b.max.y - hy;
		if (p.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= p.clipSoftness.x;
			right += p.clipSoftness.x;
			bottom -= p.clipSoftness.y;
			top += p.clipSoftness.y;
		}
		float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
		if (!updateScrollbars)
		{
			Vector3 pos = transform.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			transform.localPosition = pos;
		}
		if (canMoveHorizontally) clip.x = ox;
		if (canMoveVertically) clip.y = oy;
		Vector4 cr = p.clipping == UIDrawCall.Clipping.None ? Vector4.zero : p.baseClipRegion;
		p.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
	}

	// The finger put on the content or lifted: lifted, the content is kept inside the view when restricted.
	public void Press(bool pressed)
	{
		if (enabled && gameObject.activeInHierarchy && !pressed && restrictWithinPanel) RestrictWithinBounds();
	}

	// The finger moved by delta pixels: the content follows it along its axis, in the UI's units.
	public void Drag(Vector2 delta)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		delta *= NGUIMath.ScreenSize(gameObject).y / Screen.height;
		MoveRelative(new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f));
	}

	// A mouse wheel step: moves the content along its axis, kept inside the view when restricted.
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || scrollWheelFactor == 0f) return;
		float amount = delta * scrollWheelFactor * 100f;
		MoveRelative(new Vector3(canMoveHorizontally ? amount : 0f, canMoveVertically ? -amount : 0f, 0f));
		if (restrictWithinPanel) RestrictWithinBounds();
	}

	void RestrictWithinBounds()
	{
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float dx = 0f, dy = 0f;
		if (canMoveHorizontally)
		{
			if (b.size.x <= clip.z || b.min.x > clip.x - hx) dx = clip.x - hx - b.min.x;
			else if (b.max.x < clip.x + hx) dx = clip.x + hx - b.max.x;
		}
		if (canMoveVertically)
		{
			if (b.size.y <= clip.w || b.max.y < clip.y + hy) dy = clip.y + hy - b.max.y;
			else if (b.min.y > clip.y - hy) dy = clip.y - hy - b.min.y;
		}
		if (dx != 0f || dy != 0f) MoveRelative(new Vector3(dx, dy, 0f));
	}
}
