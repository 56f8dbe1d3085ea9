using Xunit;

public class smokeTests : game
{
	[Fact]
	public void menuOpensWithCounters()
	{
		Assert.Contains("music: levelMusic0", start("levels"));
		Assert.Equal("5", text("parachutesLabel"));
	}
}
