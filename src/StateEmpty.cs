/// <summary>
/// A state with nothing on screen, for the moments the game shows none of its screens.
/// </summary>
public class StateEmpty : SceneState
{
    public override void OnEnter()
    {
    }

    public override void OnUpdate()
    {
    }
}
