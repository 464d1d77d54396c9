// The host program standing in for the Unity player: it builds the first scene and runs frames.
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
