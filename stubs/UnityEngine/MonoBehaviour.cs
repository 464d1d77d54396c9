// Stand-in for Unity's UnityEngine.MonoBehaviour: script base with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine, null);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.Invoke(this, methodName, value, true) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Coroutine.Start(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine) => Coroutine.Stop(this, c => c.m_routine == routine);
		public void StopCoroutine(Coroutine routine) => Coroutine.Stop(this, c => c == routine);
		public void StopCoroutine(string methodName) => Coroutine.Stop(this, c => c.m_methodName == methodName);
		public void StopAllCoroutines() => Coroutine.Stop(this, c => true);

		public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, -1f);
		/// <summary>
		/// In this stub a negative repeatRate gives a single call, because RunInvokes repeats only
		/// for a rate above zero. Unity throws a UnityException for a negative rate. A rate of zero
		/// is one call in both.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => PlayerLoop.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => PlayerLoop.CancelInvoke(this, methodName);
		public bool IsInvoking(string methodName) => PlayerLoop.IsInvoking(this, methodName);
		public bool IsInvoking() => PlayerLoop.IsInvoking(this, null);

		public static void print(object message) => Debug.Log(message);
	}
}
