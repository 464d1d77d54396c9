// Stand-in for Unity's UnityEngine.AndroidJavaObject: there is no Java device; calls do nothing and
// return the type's default, but for the channel SDKs' static calls, which ChannelSdk answers.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string m_className;

		public AndroidJavaObject(string className, params object[] args) { m_className = className; }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default(T);

		public void CallStatic(string methodName, params object[] args)
		{
			if (ChannelSdk.IsChannel(m_className)) ChannelSdk.CallStatic(m_className, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) =>
			ChannelSdk.IsChannel(m_className) ? ChannelSdk.CallStatic<T>(m_className, methodName) : default(T);

		public T GetStatic<T>(string fieldName) => default(T);
		public void Dispose() { }
	}
}
