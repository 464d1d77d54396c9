// Stand-in for Unity's UnityEngine.AsyncOperation: the work is done at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		static readonly List<AsyncOperation> s_pending = new List<AsyncOperation>();

		readonly Action m_work;
		bool m_done;

		internal AsyncOperation(Action work)
		{
			m_work = work;
			s_pending.Add(this);
		}

		public bool isDone => m_done;
		public float progress => m_done ? 1f : 0f;

		internal static void RunPending()
		{
			AsyncOperation[] due = s_pending.ToArray();
			s_pending.Clear();
			foreach (AsyncOperation op in due)
			{
				op.m_work?.Invoke();
				op.m_done = true;
			}
		}
	}
}
