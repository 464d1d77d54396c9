// Stand-in for Unity's UnityEngine.AndroidJavaObject: there is no Java device; calls do nothing and
// return the type's default.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default(T);
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) => default(T);
		public T GetStatic<T>(string fieldName) => default(T);
		public void Dispose() { }
	}
}
