/// <summary>
/// Names for the states of a WWWRequest.
/// </summary>
public static class WWWRequestState
{
	public const WWWRequest.State Running = WWWRequest.State.Waiting;
}
