// Stand-in for Unity's UnityEngine.AsyncOperation: the work is done in the frame after it was asked for.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		readonly Action m_work;
		readonly int m_frame;
		bool m_done;

		internal AsyncOperation(Action work)
		{
			m_work = work;
			m_frame = Time.frameCount;
		}

		public bool isDone
		{
			get
			{
				if (!m_done && Time.frameCount > m_frame)
				{
					m_done = true;
					m_work?.Invoke();
				}
				return m_done;
			}
		}

		public float progress => isDone ? 1f : 0f;
	}
}
