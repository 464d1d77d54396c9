// Stand-in for DOTween's ShortcutExtensions: the Transform tweens the game starts.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, () => target.position, v => target.position = v, new Vector3(0f, endValue, 0f), duration, false, true, false);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Local(target, endValue, duration, true, true, true);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Local(target, new Vector3(endValue, 0f, 0f), duration, true, false, false);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Local(target, new Vector3(0f, endValue, 0f), duration, false, true, false);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Scale(target, endValue, duration, true, true, true);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return Scale(target, new Vector3(endValue, endValue, endValue), duration, true, true, true);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return Scale(target, new Vector3(0f, endValue, 0f), duration, false, true, false);
		}

		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			Tweener t = Local(target, Vector3.zero, duration, true, true, true);
			t.shake = true;
			t.shakeStrength = strength;
			t.shakeVibrato = vibrato;
			t.shakeFadeOut = fadeOut;
			t.ease = Ease.Linear;
			return t;
		}

		static Tweener Local(Transform target, Vector3 endValue, float duration, bool x, bool y, bool z)
		{
			return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, x, y, z);
		}

		static Tweener Scale(Transform target, Vector3 endValue, float duration, bool x, bool y, bool z)
		{
			return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration, x, y, z);
		}
	}
}
