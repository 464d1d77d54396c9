// Stand-in for DOTween's Tween: timing shared by tweeners and sequences (delay, loops, ease,
// play/pause, OnComplete/OnKill). Root tweens advance each frame by Time.deltaTime.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Advances the tween by frame time, using up the delay first; Goto clamps the position to the
	/// loop count times the duration, splits it into a loop and a time within that loop (reversed
	/// on odd Yoyo loops), applies the eased value, then completes.
	/// </summary>
	public abstract class Tween
	{
		internal float delay, duration, elapsedDelay, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal float overshoot = 1.70158f, period;
		internal bool isRelative, isPlaying = true, isComplete, isKilled, started;
		internal Sequence sequence;
		internal TweenCallback onComplete, onKill;

		internal float FullDuration
		{
			get { return delay + duration * Math.Max(loops, 1); }
		}

		internal abstract bool TargetLost { get; }
		internal abstract void Startup();
		internal abstract void Apply(float time, bool reversed);

		internal virtual void KillNested()
		{
		}

		internal void Update(float dt)
		{
			if (!isPlaying || isKilled || isComplete)
				return;
			if (TargetLost)
			{
				DOTween.Remove(this);
				isKilled = true;
				return;
			}
			if (elapsedDelay < delay)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay)
					return;
				dt = elapsedDelay - delay;
			}
			Goto(position + dt);
		}

		// Moves to a time counted from the end of the delay, across loops.
		internal void Goto(float to)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			bool complete = loops >= 0 && to >= duration * loops;
			if (complete)
				to = duration * loops;
			position = to;
			int loop = duration > 0f ? (int)(to / duration) : 0;
			float time = to - loop * duration;
			if (complete && loop > 0 && time <= 0f)
			{
				loop--;
				time = duration;
			}
			Apply(time, loopType == LoopType.Yoyo && loop % 2 == 1);
			if (complete)
			{
				isComplete = true;
				if (onComplete != null)
					onComplete();
				if (sequence == null)
					KillTween(false);
			}
		}

		internal void KillTween(bool complete)
		{
			if (isKilled)
				return;
			if (complete && !isComplete)
			{
				elapsedDelay = delay;
				Goto(loops < 0 ? duration : duration * loops);
				if (isKilled)
					return;
			}
			isKilled = true;
			DOTween.Remove(this);
			KillNested();
			if (onKill != null)
				onKill();
		}

		internal float Evaluate(float time)
		{
			if (duration <= 0f)
				return 1f;
			float t = Math.Min(Math.Max(time / duration, 0f), 1f);
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.OutQuad:
					return -t * (t - 2f);
				case Ease.OutCubic:
					t -= 1f;
					return t * t * t + 1f;
				case Ease.InQuart:
					return t * t * t * t;
				case Ease.OutQuart:
					t -= 1f;
					return -(t * t * t * t - 1f);
				case Ease.OutBack:
					t -= 1f;
					return t * t * ((overshoot + 1f) * t + overshoot) + 1f;
				case Ease.OutBounce:
					return OutBounce(t);
				case Ease.OutElastic:
					return OutElastic(t);
			}
			// An ease not listed here gives linear timing in this stub, unlike DOTween, which
			// computes each of its eases.
			return t;
		}

		float OutElastic(float t)
		{
			if (t <= 0f || t >= 1f)
				return t <= 0f ? 0f : 1f;
			float p = period == 0f ? 0.3f : period;
			float a = overshoot, s;
			if (a < 1f)
			{
				a = 1f;
				s = p / 4f;
			}
			else
			{
				s = p / (2f * (float)Math.PI) * (float)Math.Asin(1f / a);
			}
			return a * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * (2f * Math.PI) / p) + 1f;
		}

		static float OutBounce(float t)
		{
			if (t < 1f / 2.75f)
				return 7.5625f * t * t;
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
