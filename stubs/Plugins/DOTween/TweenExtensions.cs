// Stand-in for DOTween's TweenExtensions: control of a tween after it is made.
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			t.KillTween(complete);
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			t.isPlaying = false;
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			t.isPlaying = true;
			return t;
		}
	}
}
