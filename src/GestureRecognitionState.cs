/// <summary>
/// Recognition states Ready 0 to Ended 4; Recognized is explicitly 4, an alias of Ended, and
/// FailAndRetry follows as 5.
/// </summary>
public enum GestureRecognitionState
{
    Ready,
    Started,
    InProgress,
    Failed,
    Ended,
    Recognized = 4,
    FailAndRetry
}
