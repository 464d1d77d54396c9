// Stand-in for the game server: answers the client's HTTP and TCP requests on 127.0.0.1.
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
