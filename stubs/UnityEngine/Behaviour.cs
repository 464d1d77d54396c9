// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled; drives the lifecycle messages.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_awoken, m_onEnableCalled, m_started;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (m_gameObject != null) Refresh();
			}
		}

		public bool isActiveAndEnabled => m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy;

		internal void Refresh()
		{
			if (m_destroyed) return;
			bool active = m_gameObject.activeInHierarchy;
			if (active && !m_awoken)
			{
				m_awoken = true;
				Messages.Call(this, "Awake");
				if (m_destroyed) return;
				active = m_gameObject.activeInHierarchy;
			}
			bool should = active && m_enabled;
			if (should && !m_onEnableCalled)
			{
				m_onEnableCalled = true;
				Messages.Call(this, "OnEnable");
			}
			else if (!should && m_onEnableCalled)
			{
				m_onEnableCalled = false;
				Messages.Call(this, "OnDisable");
			}
		}

		internal void Teardown()
		{
			if (m_onEnableCalled)
			{
				m_onEnableCalled = false;
				Messages.Call(this, "OnDisable");
			}
			if (this is MonoBehaviour mb)
			{
				mb.StopAllCoroutines();
				mb.CancelInvoke();
			}
			if (m_awoken) Messages.Call(this, "OnDestroy");
			PlayerLoop.Unregister(this);
		}
	}
}
