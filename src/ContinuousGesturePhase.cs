/// <summary>
/// Gesture phases: None 0, then Started, Updated and Ended as 1 to 3.
/// </summary>
public enum ContinuousGesturePhase
{
    None,
    Started,
    Updated,
    Ended
}
