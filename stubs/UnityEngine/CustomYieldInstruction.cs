// Stand-in for Unity's UnityEngine.CustomYieldInstruction: a coroutine waits while keepWaiting.
using System.Collections;

namespace UnityEngine
{
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}
}
