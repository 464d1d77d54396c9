// Stand-in for DOTween's TweenSettingsExtensions: the chained settings and sequence building.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease, float overshootOrAmplitude, float period) where T : Tween
		{
			t.ease = ease;
			t.overshoot = overshootOrAmplitude;
			t.period = period;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T SetRelative<T>(this T t) where T : Tween
		{
			t.isRelative = true;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			// As in DOTween, 0 loops means one play; DOTween also turns any count below -1 into
			// -1, which this stub does not.
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onKill = action;
			return t;
		}

		public static Tweener From(this Tweener t)
		{
			t.SetFrom();
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Insert(s.duration, t, null);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s.Insert(s.duration, null, callback);
			return s;
		}

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			s.Insert(atPosition, t, null);
			return s;
		}

		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
		{
			s.Insert(atPosition, null, callback);
			return s;
		}
	}
}
