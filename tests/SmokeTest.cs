using Xunit;

public class SmokeTest : GameTest
{
	[Fact]
	public void LogoScreenShrinksTheCamera()
	{
		Start("logoscreen");
		Assert.Contains("orthographicSize = 99", Run("frames 3", "show Main Camera.Camera.orthographicSize"));
	}
}
