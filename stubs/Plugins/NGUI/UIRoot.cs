// Stand-in for NGUI's UIRoot: the top of the UI, scaling the screen to its virtual height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.FixedSize;
	public int manualHeight = 640;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	// UI units per screen pixel for a screen of the given size.
	public float GetPixelSizeAdjustment(Vector2 screenSize)
	{
		int height = Mathf.Max(2, Mathf.RoundToInt(screenSize.y));
		if (scalingStyle != Scaling.PixelPerfect) return (float)manualHeight / height;
		if (height < minimumHeight) return (float)minimumHeight / height;
		if (height > maximumHeight) return (float)maximumHeight / height;
		return 1f;
	}
}
