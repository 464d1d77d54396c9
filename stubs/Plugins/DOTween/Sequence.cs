// Stand-in for DOTween's Sequence: a timeline of tweens and callbacks, played as one tween.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
			public bool fired;
		}

		readonly List<Item> items = new List<Item>();

		internal Sequence()
		{
			ease = Ease.Linear;
			DOTween.Add(this);
		}

		internal override bool TargetLost
		{
			get { return false; }
		}

		internal void Insert(float at, Tween tween, TweenCallback callback)
		{
			if (tween != null)
			{
				DOTween.Remove(tween);
				tween.sequence = this;
				duration = Math.Max(duration, at + tween.FullDuration);
			}
			else
			{
				duration = Math.Max(duration, at);
			}
			items.Add(new Item { at = at, tween = tween, callback = callback });
		}

		internal override void Startup()
		{
		}

		internal override void Apply(float time, bool reversed)
		{
			float now = reversed ? duration - time : time;
			foreach (Item item in items.ToArray())
			{
				if (item.callback != null)
				{
					if (!item.fired && now >= item.at)
					{
						item.fired = true;
						item.callback();
					}
					continue;
				}
				Tween t = item.tween;
				if (t.isKilled || (t.isComplete && now >= item.at) || now < item.at + t.delay)
					continue;
				t.elapsedDelay = t.delay;
				t.Goto(now - item.at - t.delay);
			}
		}

		internal override void KillNested()
		{
			foreach (Item item in items)
				if (item.tween != null)
					item.tween.isKilled = true;
		}
	}
}
