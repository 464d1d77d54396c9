/// <summary>
/// Names of scene states.
/// </summary>
public class SceneStateName
{
	public enum StateName
	{
	}
}
