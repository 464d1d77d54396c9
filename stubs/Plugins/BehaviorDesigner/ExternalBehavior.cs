// Stand-in for Behavior Designer's ExternalBehavior: a behaviour tree kept as an asset.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public abstract class ExternalBehavior : ScriptableObject
	{
	}
}
