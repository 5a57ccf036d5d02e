// Stand-in for UnityEngine (engine): MonoBehaviour and coroutines (yield null, WaitForSeconds, WaitForEndOfFrame, nested, AsyncOperation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_OnEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCo(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.Call(this, methodName, value, value != null) as IEnumerator;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.StartCo(this, routine);
		}

		public void StopAllCoroutines() { Stop(c => true); }

		void Stop(System.Predicate<Coroutine> match)
		{
			foreach (Coroutine c in Engine.s_Coroutines)
				if (ReferenceEquals(c.m_Owner, this) && match(c)) c.m_Done = true;
		}

		internal override void ResetClone(GameObject go)
		{
			base.ResetClone(go);
			m_Awoken = m_Started = m_OnEnabled = false;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal double m_WakeTime;
		internal int m_Frame;
		internal bool m_Done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
