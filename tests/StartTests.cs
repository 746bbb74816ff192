// Job 1: the logo leads to the main scene.
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoLoadsTheMainSceneAfterAboutTwoSeconds()
    {
        Game game = new Game(scene: 0);
        Assert.DoesNotContain("Canvas/Money", game.Do("show"));
        game.Do("wait 2.5");
        Assert.Contains("text   Canvas/Money \"0\"", game.Do("show"));
        Assert.Equal("1", game.Text("Canvas/Level"));
    }
}
