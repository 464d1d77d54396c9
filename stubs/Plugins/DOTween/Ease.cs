// Stand-in for DOTween's Ease (the eases the game uses, and OutQuad, DOTween's default).
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutQuad,
		OutCubic,
		InQuart,
		OutQuart,
		OutElastic,
		OutBack,
		OutBounce
	}
}
