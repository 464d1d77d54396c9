// Stand-in for DOTween's DOTweenComponent: the hidden object whose Update advances the tweens.
using UnityEngine;

namespace DG.Tweening
{
	public sealed class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}
	}
}
