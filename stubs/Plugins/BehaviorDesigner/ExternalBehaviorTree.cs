// Stand-in for Behavior Designer's ExternalBehaviorTree (the asset type skill trees are loaded as).
namespace BehaviorDesigner.Runtime
{
	public class ExternalBehaviorTree : ExternalBehavior
	{
	}
}
