// Stand-in for Unity's UnityEngine.ScriptableObject.
using System;

namespace UnityEngine
{
	/// <summary>
	/// CreateInstance builds the object with its parameterless constructor, public or not, then
	/// passes it to Messages.CallPlain with Awake and then OnEnable.
	/// </summary>
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance(type, true);
			Messages.CallPlain(o, "Awake");
			Messages.CallPlain(o, "OnEnable");
			return o;
		}

		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
	}
}
