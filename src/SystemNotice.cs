/// <summary>
/// A line of the system marquee and the seconds before the next one is shown.
/// </summary>
public class SystemNotice
{
	public string notice;

	public float interval;
}
