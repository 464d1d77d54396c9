// Stand-in for Behavior Designer's Behavior: the component that runs an external tree. The trees
// come from blank assets and the project defines no tasks, so there is nothing to run or stop:
// the component only keeps its tree and settings.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public abstract class Behavior : MonoBehaviour
	{
		public ExternalBehavior ExternalBehavior;
		public bool StartWhenEnabled = true;

		public void DisableBehavior()
		{
		}
	}
}
