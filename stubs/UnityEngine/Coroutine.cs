// Stand-in for Unity's UnityEngine.Coroutine: a running IEnumerator stepped by the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Fixed, Update, EndOfFrame }

		internal static readonly List<Coroutine> s_running = new List<Coroutine>();

		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;
		float m_resumeAt;
		int m_frame;

		Coroutine() { }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.m_destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
			c.m_stack.Push(routine);
			s_running.Add(c);
			c.Step();
			return c;
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in s_running.ToArray())
				if (c.m_owner == (object)owner && which(c)) c.Finish();
		}

		void Finish()
		{
			m_done = true;
			s_running.Remove(this);
		}

		// Runs the routine up to its next wait.
		void Step()
		{
			while (!m_done)
			{
				if (m_stack.Count == 0) { Finish(); return; }
				IEnumerator top = m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish();
					return;
				}
				if (m_done) return;
				if (!moved) { m_stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { m_stack.Push(nested); continue; }
				m_wait = y;
				m_frame = Time.frameCount;
				if (y is WaitForSeconds w) m_resumeAt = Time.time + w.m_Seconds;
				return;
			}
		}

		bool Ready(Phase phase)
		{
			switch (m_wait)
			{
				case WaitForEndOfFrame _:
					return phase == Phase.EndOfFrame;
				// A WaitForFixedUpdate resumes only in the fixed phase of a later frame, so at
				// most once a frame. Unity resumes it after the next physics step, which can come
				// several times in one frame or not at all.
				case WaitForFixedUpdate _:
					return phase == Phase.Fixed && Time.frameCount > m_frame;
			}
			if (phase != Phase.Update) return false;
			switch (m_wait)
			{
				case WaitForSeconds _:
					return Time.frameCount > m_frame && Time.time >= m_resumeAt;
				case Coroutine c:
					return c.m_done;
				case AsyncOperation a:
					return a.isDone;
				default:
					return Time.frameCount > m_frame;
			}
		}

		internal static void RunPhase(Phase phase)
		{
			foreach (Coroutine c in s_running.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed) { c.Finish(); continue; }
				if (c.Ready(phase)) c.Step();
			}
		}
	}
}
