// Stand-in for NGUI's UISpriteData: where a sprite lies in its atlas.
public class UISpriteData
{
	public string name = "Sprite";
	public int width;
	public int height;
}
