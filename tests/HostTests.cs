// Jobs 14-22 (offline earnings, deer, reward panel, settings, music, tutorial, its overlay, Android bridge, deep link) and their rules.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks offline earnings, the deer, the reward panel, settings, music, both tutorials, the
/// Android bridge calls and the deep link. Each case starts a fresh Game and drives it with typed
/// commands. Every new Game points PlayerPrefs at a new file of its own, so a case sees only the
/// save its constructor lambda writes. A second Game inside one case starts over from its own
/// lambda. The helpers set up state the commands can't reach: Away rewrites the Quit stamp between
/// pause and resume, OpenReward and OpenChest open panels directly, and Granted turns a granted
/// sprite into the label that should show it.
/// </summary>
public class HostTests
{
    /// <summary>
    /// Path prefixes: Step takes a step number appended, so Step + 2 is "Canvas/NewGuide/step2".
    /// Overlay ends in a slash so that panel names such as "guild1" follow it directly.
    /// </summary>
    const string Reward = "Canvas/Btn/ChestGame3", Step = "Canvas/NewGuide/step", Overlay = "Canvas/GuideLayer/";

    /// <summary>
    /// Whole seconds since the Unix epoch in UTC, the unit the Quit stamp is compared in here. The
    /// value is truncated, so two calls a moment apart can differ by one.
    /// </summary>
    static int Now() => (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;

    // The app in the background, its Quit stamp as if it had left that many seconds ago, and back.
    static void Away(Game game, int seconds)
    {
        game.Do("pause");
        // Written while paused so that resume reads it: seconds 120 makes Quit = Now() - 120,
        // which the game takes as two minutes away.
        PlayerPrefs.SetInt("Quit", Now() - seconds);
        game.Do("resume");
    }

    /// <summary>
    /// The name of the sprite on the Image at path; a missing Image or sprite throws here instead
    /// of failing an assertion.
    /// </summary>
    static string Sprite(Game game, string path) => game.Get<Image>(path).sprite.name;

    // The label showing an item granted (by its sprite) and its text after count of it.
    static (string, string) Granted(string sprite, string count)
    {
        // Picks by the last character of the sprite name only. Money is shown in thousands with
        // integer division, so count "3000" gives "3K" and "1500" would give "1K". Any other last
        // character falls to the cat label, not just '3', and a money count that isn't an integer
        // throws FormatException.
        switch (sprite[sprite.Length - 1])
        {
            case '5': return ("Canvas/Jewels", count);
            case '4': return ("Canvas/Money", (int.Parse(count) / 1000) + "K");
            case '0': return ("Canvas/Btn/Gun/Text", "x " + count);
            case '1': return ("Canvas/Btn/Green/Text", "x " + count);
            case '2': return ("Canvas/Btn/Red/Text", "x " + count);
            default: return ("Canvas/Btn/Cat/Text", "x " + count);
        }
    }

    /// <summary>
    /// Opens the reward panel without its usual trigger. The 0.1 s wait lets its frame updates draw
    /// the item before callers read labels, and the panel is returned so callers can set IsCus or
    /// read type.
    /// </summary>
    static ChestView1Layer OpenReward(Game game, int item, int count, Action closed = null)
    {
        ChestView1Layer panel = game.Get<ChestView1Layer>(Reward);
        panel.gameObject.SetActive(true);
        panel.setItem(item, count, closed);
        game.Do("wait 0.1");
        return panel;
    }

    // The treasure chest shown, as after enough kills, and opened by its button.
    static void OpenChest(Game game)
    {
        // Shows the chest the way enough kills would; each wait lets a frame run before the next
        // click.
        game.Get<TouchTest>("Canvas").ShowChest(true);
        game.Do("wait 0.1");
        game.Do("click Canvas/ChestBtn");
        game.Do("wait 0.1");
    }

    [Fact]
    public void AwayOverAMinuteEarnsTenPerSecond()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        // 120 s away at ten per second is 1200, shown "1.2K". "1.21K" allows the clock to tick one
        // more second between Now() and resume: 121 × 10 = 1210. The get button stays hidden until
        // the 4 s wait, and with no money saved the claimed sum becomes the whole balance, so the
        // label and maxValue both equal it.
        Away(game, 120);
        Assert.True(game.Active("Canvas/OffLine"));
        string earned = game.Text("Canvas/OffLine/count");
        Assert.Contains(earned, new[] { "1.2K", "1.21K" });
        Assert.Equal("YOU'VE EARNED " + earned, game.Text("Canvas/OffLine/introduction"));
        Assert.False(game.Active("Canvas/OffLine/get"));
        game.Do("wait 4");
        game.Do("click Canvas/OffLine/get");
        Assert.False(game.Active("Canvas/OffLine"));
        Assert.Equal(earned, game.Text("Canvas/Money"));
        Assert.Equal(earned == "1.2K" ? 1200f : 1210f, PlayerPrefs.GetFloat("maxValue"));
    }

    [Fact]
    public void OfflineEarningsNeedOverSixtySecondsAndTheTutorialDone()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        // 59 s is under the minute, so no panel shows; the next Away of 62 s opens it.
        Away(game, 59);
        Assert.False(game.Active("Canvas/OffLine"));
        Away(game, 62);
        Assert.True(game.Active("Canvas/OffLine"));
        string earned = game.Text("Canvas/OffLine/count");
        // getx2 doubles the sum: 62 s gives 620 → 1240, shown "1.24K"; one tick later 630 →
        // "1.26K". This claim also sets RotoDataTimeVideo to 1.
        game.Do("click Canvas/OffLine/getx2");
        Assert.False(game.Active("Canvas/OffLine"));
        Assert.Equal(earned == "620" ? "1.24K" : "1.26K", game.Text("Canvas/Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("RotoDataTimeVideo"));

        // A Quit stamp already in the save is paid at start too: 300 s → 3000, shown "3K", or
        // "3.01K" if a second slips by.
        game = new Game(() => { Game.Played(); PlayerPrefs.SetInt("Quit", Now() - 300); });
        game.Do("wait 0.5");
        Assert.True(game.Active("Canvas/OffLine"));
        Assert.Contains(game.Text("Canvas/OffLine/count"), new[] { "3K", "3.01K" });

        // Without Game.Played the tutorial isn't done, so neither the saved stamp nor a later Away
        // opens the panel.
        game = new Game(() => PlayerPrefs.SetInt("Quit", Now() - 300));
        game.Do("wait 0.5");
        Assert.False(game.Active("Canvas/OffLine"));
        Away(game, 300);
        Assert.False(game.Active("Canvas/OffLine"));
    }

    [Fact]
    public void DeerCrossesAfterTenMinutesAndItsChestGrantsAnItem()
    {
        Game game = new Game(Game.Played);
        // At 599 s the deer still sits at local (1000, 90, 0); two seconds later it has left that
        // spot, so it starts crossing at ten minutes.
        game.Do("wait 599");
        Assert.Contains("local (1000, 90, 0)", game.Do("show Canvas/Deer"));
        game.Do("wait 2");
        Assert.DoesNotContain("local (1000, 90, 0)", game.Do("show Canvas/Deer"));
        // Clicking puts the deer back at (1000, 90, 0) and opens the reward panel.
        game.Do("click Canvas/Deer");
        Assert.Contains("local (1000, 90, 0)", game.Do("show Canvas/Deer"));
        Assert.True(game.Active(Reward));
        string count = game.Text(Reward + "/count");
        (string label, string text) = Granted(Sprite(game, Reward + "/item"), count);
        // The label already shows the grant before get is pressed, and pressing get only closes
        // the panel. With an empty save, the label's count equals the panel's count.
        Assert.Equal(text, game.Text(label));
        game.Do("click " + Reward + "/get");
        Assert.False(game.Active(Reward));
        Assert.Equal(text, game.Text(label));
    }

    [Fact]
    public void RewardPanelShowsItsItemAndAddItemGrantsItNextFrame()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        OpenReward(game, 105, 2);
        // Item 105 shows the item0 sprite, which Granted maps to the gun button.
        Assert.Equal("2", game.Text(Reward + "/count"));
        Assert.Equal("item0", Sprite(game, Reward + "/item"));
        // addItem sent through the command line grants the item and closes the panel: the gun goes
        // from none to 2, on the label and in gunCount alike.
        Assert.Equal("sent addItem to ChestGame3", game.Do("send ChestGame3 addItem").Trim());
        Assert.False(game.Active(Reward));
        Assert.Equal("x 2", game.Text("Canvas/Btn/Gun/Text"));
        Assert.Equal(2, PlayerPrefs.GetInt("gunCount"));

        // The deer's way (IsCus → GetItem1): a green to the green button, a gun to the gun button.
        ChestView1Layer panel = OpenReward(game, 104, 1);
        // Setting IsCus and letting a frame run grants without any button. Item 104 lands on the
        // green button and leaves the gun at 2.
        panel.IsCus = true;
        game.Do("wait 0.1");
        Assert.Equal("x 1", game.Text("Canvas/Btn/Green/Text"));
        Assert.Equal("x 2", game.Text("Canvas/Btn/Gun/Text"));
        // setItem again on the still-open panel, without a callback, then IsCus again: the gun
        // rises from 2 to 3 and green stays at 1.
        panel.setItem(105, 1);
        panel.IsCus = true;
        game.Do("wait 0.1");
        Assert.Equal("x 3", game.Text("Canvas/Btn/Gun/Text"));
        Assert.Equal("x 1", game.Text("Canvas/Btn/Green/Text"));
    }

    [Fact]
    public void RewardPanelClosesWithoutGrantingAndRollsABoxType()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        int closed = 0;
        // Four ways out: both get buttons, close, and the failed-grant message. The panel is
        // reopened before each one.
        foreach (string close in new[] { "click " + Reward + "/get", "click " + Reward + "/get2", "click " + Reward + "/close", "send ChestGame3 addItemFailed" })
        {
            OpenReward(game, 101, 50, () => closed++);
            game.Do(close);
            Assert.False(game.Active(Reward), close);
        }
        // The callback given to setItem ran once per close, and none of the closes added jewels.
        // Across the four closes, RotoDataTimeVideo reached 1 and rotoCount reached 2.
        Assert.Equal(4, closed);
        Assert.Equal("0", game.Text("Canvas/Jewels"));
        Assert.Equal(1, PlayerPrefs.GetInt("RotoDataTimeVideo"));
        Assert.Equal(2, PlayerPrefs.GetInt("rotoCount"));

        ChestView1Layer panel = OpenReward(game, 101, 50);
        // The wait lets initBox's frame run before type is read.
        game.Do("send ChestGame3 initBox");
        game.Do("wait 0.1");
        // TouchTest.random is seeded with 1000 at start and drawn a fixed number of times per frame: the roll is 1.
        Assert.Equal(1, panel.type);
        // initBox also leaves TouchTest.IsStop true.
        Assert.True(game.Get<TouchTest>("Canvas").IsStop);
    }

    [Fact]
    public void SettingsMuteSoundAndMusicAndTheNextStartKeepsIt()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        game.Do("click Canvas/Btn/Settings");
        Assert.True(game.Active("Canvas/GameSet"));
        // Toggling both saves 1 under yinxiao and yinyue, swaps the music sprite to setting3, and
        // zeroes every AudioSource on Canvas as well as the Music source.
        game.Do("click Canvas/GameSet/sound");
        game.Do("click Canvas/GameSet/music");
        Assert.Equal(1, PlayerPrefs.GetInt("yinxiao"));
        Assert.Equal(1, PlayerPrefs.GetInt("yinyue"));
        Assert.Equal("setting3", Sprite(game, "Canvas/GameSet/music"));
        Assert.All(game.Get<TouchTest>("Canvas").GetComponents<AudioSource>(), s => Assert.Equal(0f, s.volume));
        Assert.Equal(0f, game.Get<AudioSource>("Music").volume);

        // A save with both set to 1 starts muted, and the sound button shows setting1 for that
        // state. Clicking music back on saves 5 and returns to the 0.5 volume a fresh start plays
        // at.
        game = new Game(() => { Game.Played(); PlayerPrefs.SetInt("yinxiao", 1); PlayerPrefs.SetInt("yinyue", 1); });
        game.Do("wait 1");
        Assert.Equal(0f, game.Get<AudioSource>("Music").volume);
        Assert.All(game.Get<TouchTest>("Canvas").GetComponents<AudioSource>(), s => Assert.Equal(0f, s.volume));
        game.Do("click Canvas/Btn/Settings");
        Assert.Equal("setting1", Sprite(game, "Canvas/GameSet/sound"));
        game.Do("click Canvas/GameSet/music");
        Assert.Equal(5, PlayerPrefs.GetInt("yinyue"));
        Assert.Equal(0.5f, game.Get<AudioSource>("Music").volume);
    }

    [Fact]
    public void MusicPlaysATrackAgainWhenItEndsAndTheNextOneAtEachNext()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 0.1");
        AudioSource music = game.Get<AudioSource>("Music");
        string[] tracks = { "track1", "track2", "track3" };
        // The starting track can be any of the three; its index is kept so later tracks can be
        // checked modulo 3.
        int first = Array.IndexOf(tracks, music.clip.name);
        Assert.InRange(first, 0, 2);
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, music.volume);
        // A level-up's next while the first track still plays: the new one runs to its end, then again.
        game.Do("wait 3");
        game.Do("send Music next");
        // startTime, read by reflection, changes whenever the source restarts. It holds through
        // clip length minus 0.2 s after the next, then changes within 0.4 s more, so the clip
        // began again at its end and not at next.
        Func<object> started = () => typeof(AudioSource).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(music);
        object start = started();
        game.Do("wait " + (music.clip.length - 0.2f));
        Assert.Equal(start, started());
        game.Do("wait 0.4");
        Assert.NotEqual(start, started());
        // After that restart the clip is the one after the first, wrapping round: first 2 gives
        // tracks[0].
        Assert.Equal(tracks[(first + 1) % 3], music.clip.name);
        Assert.True(music.isPlaying);
        // Each later next switches at once: first 0 gives track3, track1, track2 for i = 2, 3, 4.
        for (int i = 2; i <= 4; i++)
        {
            game.Do("send Music next");
            Assert.Equal(tracks[(first + i) % 3], music.clip.name);
            Assert.True(music.isPlaying);
        }
    }

    [Fact]
    public void TutorialStepsWithItsNextButtonUntilItCloses()
    {
        // No save: the tutorial starts at step 1, the gun button is hidden and settings refuses
        // clicks.
        Game game = new Game();
        game.Do("wait 0.5");
        Assert.True(game.Active(Step + 1));
        Assert.False(game.Active("Canvas/Btn/Gun"));
        Assert.Contains("not interactable", game.Do("click Canvas/Btn/Settings"));
        // next shows step 2 and saves 2.
        game.Do("click Canvas/NewGuide/next");
        Assert.True(game.Active(Step + 2));
        Assert.Equal(2, PlayerPrefs.GetInt("NewGuide"));
        // Fifteen clicks move from step 2 to step 17.
        for (int step = 3; step <= 17; step++)
        {
            game.Do("click Canvas/NewGuide/next");
        }
        Assert.True(game.Active(Step + 17));
        // The last next saves 18, hides all seventeen steps, shows the gun and lets settings take
        // clicks.
        game.Do("click Canvas/NewGuide/next");
        Assert.Equal(18, PlayerPrefs.GetInt("NewGuide"));
        Assert.All(Enumerable.Range(1, 17), i => Assert.False(game.Active(Step + i)));
        Assert.True(game.Active("Canvas/Btn/Gun"));
        Assert.Contains("clicked", game.Do("click Canvas/Btn/Settings"));
    }

    [Fact]
    public void TutorialSavesAllButSomeStepsAndResumesPastTenAndSeventeen()
    {
        // Resuming at a saved 2 shows step 2; next saves 3.
        Game game = new Game(() => PlayerPrefs.SetInt("NewGuide", 2));
        game.Do("wait 0.5");
        Assert.True(game.Active(Step + 2));
        game.Do("click Canvas/NewGuide/next");
        Assert.Equal(3, PlayerPrefs.GetInt("NewGuide"));
        // Step 4 comes on its own within 5.1 s, not by a click, and while it shows, the shop tab
        // refuses clicks.
        game.Do("wait 5.1");
        Assert.True(game.Active(Step + 4));
        Assert.Contains("not interactable", game.Do("click Canvas/Btn/ShopTab"));
        // Clicking the upgrade tab moves to step 5 but leaves 4 saved. next from step 5 saves 6,
        // so not every step is written.
        game.Do("click Canvas/Btn/UpgradeTab");
        Assert.True(game.Active(Step + 5));
        Assert.Equal(4, PlayerPrefs.GetInt("NewGuide"));
        game.Do("click Canvas/NewGuide/next");
        Assert.Equal(6, PlayerPrefs.GetInt("NewGuide"));

        // A saved 10 resumes one past it, at step 11, and saves 11.
        game = new Game(() => PlayerPrefs.SetInt("NewGuide", 10));
        game.Do("wait 0.5");
        Assert.True(game.Active(Step + 11));
        Assert.Equal(11, PlayerPrefs.GetInt("NewGuide"));

        // A saved 17 finishes at once: step 17 never shows, 18 is saved and settings is
        // interactable.
        game = new Game(() => PlayerPrefs.SetInt("NewGuide", 17));
        game.Do("wait 0.5");
        Assert.False(game.Active(Step + 17));
        Assert.Equal(18, PlayerPrefs.GetInt("NewGuide"));
        Assert.True(game.Get<Button>("Canvas/Btn/Settings").interactable);
    }

    [Fact]
    public void TutorialOverlayStepsToItsLastPanelThenFinishes()
    {
        Game game = new Game();
        game.Do("wait 0.5");
        // A new game shows the first overlay panel, guild1.
        Assert.True(game.Active(Overlay + "guild1"));
        // Each click jumps: touch1 to guild2, onclick4 to guild5, onclick15 to guild16, onclick16
        // to guild17.
        game.Do("click " + Overlay + "touch1");
        Assert.True(game.Active(Overlay + "guild2"));
        game.Do("click " + Overlay + "onclick4");
        Assert.True(game.Active(Overlay + "guild5"));
        game.Do("click " + Overlay + "onclick15");
        Assert.True(game.Active(Overlay + "guild16"));
        game.Do("click " + Overlay + "onclick16");
        Assert.False(game.Active(Overlay + "guild16"));
        Assert.True(game.Active(Overlay + "guild17"));
        // Up to guild17, NewGuild is still unwritten, so the -1 default comes back, and the
        // sign-in panel stays hidden.
        Assert.Equal(-1, PlayerPrefs.GetInt("NewGuild", -1));
        Assert.False(game.Active("Canvas/SignLayer"));
        // onclick6 saves 10, hides the overlay and opens sign-in.
        game.Do("click " + Overlay + "onclick6");
        Assert.Equal(10, PlayerPrefs.GetInt("NewGuild"));
        Assert.False(game.Active("Canvas/GuideLayer"));
        Assert.True(game.Active("Canvas/SignLayer"));

        // With NewGuild 10 saved by Game.Played, the overlay never shows.
        game = new Game(Game.Played);
        game.Do("wait 0.5");
        Assert.False(game.Active("Canvas/GuideLayer"));
    }

    [Fact]
    public void AndroidSideGrantsPaidAndWatchedItemsAndStampsTheExit()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        OpenChest(game);
        Assert.True(game.Active("Canvas/Btn/ChestGame"));
        (string label, string text) = Granted(Sprite(game, "Canvas/Btn/ChestGame/item"), game.Text("Canvas/Btn/ChestGame/count"));
        // Taking the chest's item with get grants it to its label, and the claim leaves
        // RotoDataTimeVideo at 1 and rotoCount at 2.
        game.Do("click Canvas/Btn/ChestGame/get");
        Assert.False(game.Active("Canvas/Btn/ChestGame"));
        Assert.Equal(text, game.Text(label));
        Assert.Equal(1, PlayerPrefs.GetInt("RotoDataTimeVideo"));
        Assert.Equal(2, PlayerPrefs.GetInt("rotoCount"));

        // Jewels are read from the label after the chest, since the chest may have granted some.
        int jewels = int.Parse(game.Text("Canvas/Jewels"));
        OpenReward(game, 101, 50);
        // paySuccess from js001 closes the open reward panel and adds exactly 50 jewels, on the
        // label and in jewelCount.
        Assert.Equal("sent paySuccess to js001", game.Do("send js001 paySuccess jewels50").Trim());
        Assert.False(game.Active(Reward));
        Assert.Equal((jewels + 50).ToString(), game.Text("Canvas/Jewels"));
        Assert.Equal(jewels + 50, PlayerPrefs.GetInt("jewelCount"));

        Assert.Equal("sent exitGame to js001", game.Do("send js001 exitGame x").Trim());
        // exitGame stamps Quit with the current time; two seconds of slack allow for Now() ticking
        // between calls.
        Assert.InRange(PlayerPrefs.GetInt("Quit"), Now() - 2, Now());
    }

    [Fact]
    public void PayFailedClosesTheOpenPanelWithoutGranting()
    {
        Game game = new Game(Game.Played);
        game.Do("wait 1");
        OpenReward(game, 101, 50);
        // payFailed for jewels closes the reward panel.
        game.Do("send js001 payFailed jewels50");
        Assert.False(game.Active(Reward));
        OpenChest(game);
        (string label, string text) = Granted(Sprite(game, "Canvas/Btn/ChestGame/item"), game.Text("Canvas/Btn/ChestGame/count"));
        // payFailed for the box closes both the chest panel and its button without granting: the
        // item's label stays short of the grant's text, and jewels and RotoDataTimeVideo stay at
        // 0.
        game.Do("send js001 payFailed box");
        Assert.False(game.Active("Canvas/Btn/ChestGame"));
        Assert.False(game.Active("Canvas/ChestBtn"));
        Assert.NotEqual(text, game.Text(label));
        Assert.Equal("0", game.Text("Canvas/Jewels"));
        Assert.Equal(0, PlayerPrefs.GetInt("RotoDataTimeVideo"));
        // With nothing open, payFailed still answers.
        Assert.Equal("sent payFailed to js001", game.Do("send js001 payFailed none").Trim());
    }

    // What a start with BRANCH_LINK_PARAMS = link prints, and the Spin after a second.
    static (string, string) StartWithLink(string link)
    {
        // Console.Out is swapped so that the game's prints are captured. finally restores it and
        // clears BRANCH_LINK_PARAMS even when the start throws, so later starts see no link.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Environment.SetEnvironmentVariable("BRANCH_LINK_PARAMS", link);
        Console.SetOut(printed);
        try
        {
            Game game = new Game(Game.Played);
            game.Do("wait 1");
            // Both are read after one second, so Spin has already turned.
            return (printed.ToString(), game.Do("show Stage/Spin"));
        }
        finally
        {
            Console.SetOut(console);
            Environment.SetEnvironmentVariable("BRANCH_LINK_PARAMS", null);
        }
    }

    [Fact]
    public void SpinPrintsTheDeepLinkParametersAndTurns()
    {
        (string printed, string spin) = StartWithLink("{\"level\":\"3\",\"from\":\"mail\"}");
        // The JSON link is printed nested under controlParams after an empty {}, all on one line,
        // and Spin stands at 90° around y.
        Assert.Equal("Deeplink params : {}{\"controlParams\":{\"level\":\"3\",\"from\":\"mail\"}}", printed.Trim());
        Assert.Contains("angles (0, 90, 0)", spin);
    }

    [Fact]
    public void SpinPrintsNothingWithoutALinkAndTheErrorOfABadOne()
    {
        // No link prints nothing at all; a link that isn't JSON prints a line starting "Error : ".
        Assert.Equal("", StartWithLink(null).Item1);
        Assert.StartsWith("Error : ", StartWithLink("level=3").Item1);
    }
}
