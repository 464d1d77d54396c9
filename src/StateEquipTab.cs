/// <summary>
/// Base for equipment tabs; each supplies its own title and help text.
/// </summary>
public abstract class StateEquipTab : SceneState
{
	public abstract string GetTitle();

	public abstract string GetHelp();
}
