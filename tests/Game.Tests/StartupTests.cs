// Tests of the start-up chain and the account jobs (jobs.md §1-§2), through the game's own screens.
using Xunit;
using static GameHarness;

public class StartupTests
{
	[Fact]
	public void MainMenuIsReached()
	{
		EnsureMainMenu();
		Assert.True(InState("StateMainStage"));
	}
}
