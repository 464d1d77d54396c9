// Stand-in for DOTween's Tweener: moves a Vector3 property (or some of its axes) from its value at
// start-up to an end value; From() swaps the two, SetRelative() adds the end value to the start;
// a shake jitters around the start and ends there.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public sealed class Tweener : Tween
	{
		/// <summary>
		/// The fixed seed gives the same shake offsets on every run, whereas DOTween draws its
		/// shakes from Unity's random generator.
		/// </summary>
		static readonly System.Random shakeRandom = new System.Random(1);

		readonly UnityEngine.Object target;
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly bool[] axes;
		Vector3 endValue, from, to;
		internal bool isFrom;
		internal Vector3 shakeStrength;
		internal int shakeVibrato;
		internal bool shake, shakeFadeOut;
		Vector3[] shakeOffsets;

		internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool x, bool y, bool z)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			axes = new[] { x, y, z };
			DOTween.Add(this);
		}

		internal override bool TargetLost
		{
			get { return target == null; }
		}

		internal void SetFrom()
		{
			isFrom = true;
		}

		internal override void Startup()
		{
			Vector3 current = getter();
			from = current;
			to = current;
			if (shake)
			{
				int count = Math.Max(1, (int)(shakeVibrato * duration));
				shakeOffsets = new Vector3[count];
				for (int i = 0; i < count; i++)
					shakeOffsets[i] = new Vector3(Jitter(shakeStrength.x), Jitter(shakeStrength.y), Jitter(shakeStrength.z));
				return;
			}
			for (int i = 0; i < 3; i++)
				if (axes[i])
					to[i] = isRelative ? current[i] + endValue[i] : endValue[i];
			if (isFrom)
			{
				Vector3 swap = from;
				from = to;
				to = swap;
				Write(from);
			}
		}

		internal override void Apply(float time, bool reversed)
		{
			if (reversed)
				time = duration - time;
			if (shake)
			{
				if (time >= duration)
				{
					Write(from);
					return;
				}
				float k = duration > 0f ? time / duration : 1f;
				// Offsets switch in steps, with one held for each slice of the duration; DOTween
				// moves along its shake points instead.
				Vector3 offset = shakeOffsets[Math.Min((int)(k * shakeOffsets.Length), shakeOffsets.Length - 1)];
				Write(from + offset * (shakeFadeOut ? 1f - k : 1f));
				return;
			}
			float p = Evaluate(time);
			Write(from + (to - from) * p);
		}

		void Write(Vector3 v)
		{
			Vector3 current = getter();
			for (int i = 0; i < 3; i++)
				if (axes[i])
					current[i] = v[i];
			setter(current);
		}

		static float Jitter(float strength)
		{
			return (float)(shakeRandom.NextDouble() * 2.0 - 1.0) * strength;
		}
	}
}
