/*
 * Scrolls a UIScrollView vertically just far enough to show an item fully inside the panel's clip
 * area. It turns the clip rectangle into top and bottom edges, measures the item relative to the
 * scroll view, and moves by the overflow on the side where the item sticks out.
 */
using UnityEngine;

public static class UIScrollViewExtension
{
    public static void MoveTo(this UIScrollView scrollView, GameObject item)
    {
        if (scrollView == null || item == null)
        {
            return;
        }

        UIPanel panel = scrollView.GetComponent<UIPanel>();

        if (panel == null)
        {
            return;
        }

        Vector4 clipRegion = panel.baseClipRegion;
        Vector2 clipOffset = panel.clipOffset;

        // baseClipRegion holds center x,y and size z,w; with center y 0 and height 400, the top is
        // 200 and viewBottom is -200 before the offset.
        Vector2 viewTopLeft = new Vector2(clipRegion.x - clipRegion.z / 2f, clipRegion.y + clipRegion.w / 2f);

        float viewTop = viewTopLeft.y + clipOffset.y;
        float viewBottom = viewTopLeft.y + clipOffset.y - clipRegion.w;

        Transform panelTransform = scrollView.transform;
        Transform itemTransform = item.transform;
        Bounds calculateRelativeWidgetBounds = NGUIMath.CalculateRelativeWidgetBounds(panelTransform, itemTransform);
        Vector3 itemTransformLocalScale = itemTransform.localScale;
        calculateRelativeWidgetBounds.min = Vector3.Scale(calculateRelativeWidgetBounds.min, itemTransformLocalScale);
        calculateRelativeWidgetBounds.max = Vector3.Scale(calculateRelativeWidgetBounds.max, itemTransformLocalScale);
        // Softness widens the item on both sides, so it clears the faded edge band.
        float itemTop = calculateRelativeWidgetBounds.center.y + calculateRelativeWidgetBounds.extents.y + panel.clipSoftness.y;
        float itemBottom = calculateRelativeWidgetBounds.center.y - calculateRelativeWidgetBounds.extents.y - panel.clipSoftness.y;

        float offsetTop = itemTop - viewTop;
        float offsetBottom = viewBottom - itemBottom;

        // Top overflow is checked first, so an item taller than the view ends up aligned to the
        // top edge.
        if (offsetTop > 0f)
        {
            scrollView.MoveRelative(new Vector3(0, -offsetTop, 0));
        }
        else if (offsetBottom > 0f)
        {
            scrollView.MoveRelative(new Vector3(0, offsetBottom, 0));
        }
    }
}
