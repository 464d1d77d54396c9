// Stand-in for DOTween's DOTween class: makes sequences, keeps the playing tweens and clears them.
// The tweens advance from DOTweenComponent's Update (a hidden "[DOTween]" object made on first use).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent driver;

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		public static void Clear(bool destroy = false)
		{
			foreach (Tween t in tweens)
				t.isKilled = true;
			tweens.Clear();
		}

		internal static void Add(Tween t)
		{
			if (driver == null)
			{
				GameObject go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in tweens.ToArray())
				t.Update(dt);
		}
	}
}
