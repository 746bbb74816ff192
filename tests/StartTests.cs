// Job 1: the logo leads to the main scene.
using UnityEngine;
using Xunit;

public class StartTests
{
    // The main scene's TouchTest.Start has run: LoadJson set up the fresh save.
    static bool MainScene() => PlayerPrefs.GetInt("fristLogo") == 10;

    [Fact]
    public void LogoLoadsTheMainSceneAsyncOrOnItsHundredFiftiethFrame()
    {
        Game game = new Game(scene: 0);
        Assert.False(MainScene());
        game.Do("wait 2");
        Assert.True(MainScene());

        // Without LogoLayer's async load, LogoCut's LoadLevel(1) on frame 150.
        game = new Game(scene: 0);
        game.Get<LogoLayer>("Logo").enabled = false;
        game.Do("wait 2");
        Assert.False(MainScene());
        game.Do("wait 0.6");
        Assert.True(MainScene());
    }
}
