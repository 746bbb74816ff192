// Jobs 2-6: tap to attack, combo, kill and pay, boss challenge and level-up, save and load; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests drive a Game through text commands such as tap, hold, wait, click, send and show, and read
/// its state back from scene objects and PlayerPrefs keys; the static helpers between the tests
/// hold steps that several tests share.
/// </summary>
public class PlayTests
{
    /// <summary>
    /// Screen point that KillAll, Taps and most tests tap; one test taps at 400 700 instead, and
    /// that tap also hits.
    /// </summary>
    const string Tap = "tap 320 600";

    // A save from an earlier day: tutorial done, signed in today.
    static void Earlier()
    {
        // Played runs first, then both date keys get today's date as yyyy:MM:dd, the same form the
        // roto test writes into RotoDataTime.
        Game.Played();
        string today = DateTime.Now.ToString("yyyy:MM:dd");
        PlayerPrefs.SetString("DataTime", today);
        PlayerPrefs.SetString("Once a day", today);
    }

    static Game Start(Action save = null)
    {
        // The setup action runs Earlier before the caller's own save, so where both write the same
        // key, the caller's value is the one the game reads.
        Game game = new Game(() => { Earlier(); if (save != null) save(); });
        // The short wait lets the stage fill, so Dancers called right after Start already finds
        // the pair.
        game.Do("wait 0.2");
        return game;
    }

    static List<AnimatAlone> Dancers(Game game)
    {
        // Dancers come back in child order, which the pay test relies on: the first sits at x 150
        // and the second at -150.
        Transform stage = game.Get<Transform>("Stage/Dancers");
        List<AnimatAlone> dancers = new List<AnimatAlone>();
        for (int i = 0; i < stage.childCount; i++)
        {
            // References are kept as captured, so a dancer destroyed later compares equal to null
            // through Unity's equality; KillAll and several tests use this to see kills.
            dancers.Add(stage.GetChild(i).GetComponent<AnimatAlone>());
        }
        return dancers;
    }

    // The flying damage numbers on screen, oldest first.
    static List<string> Numbers(Game game)
    {
        // Keeps only show lines for spawned Canvas/Text(Clone) objects and cuts each from its
        // first quote, so a line ending in "1.5" gives 1.5.
        return game.Do("show").Split('\n').Where(l => l.StartsWith("text   Canvas/Text(Clone)"))
            .Select(l => l.Substring(l.IndexOf('"')).Trim().Trim('"')).ToList();
    }

    // Taps until every dancer now on stage is gone, all on the same tap; returns their names.
    static List<string> KillAll(Game game)
    {
        // The list is fixed before tapping, so a boss that appears after the kill is not waited
        // on.
        List<AnimatAlone> dancers = Dancers(game);
        // Names are read while every dancer is still alive.
        List<string> names = dancers.Select(d => d.animName).ToList();
        // At most 60 taps; the loop stops early once no captured dancer is left.
        for (int i = 0; i < 60 && dancers.Any(d => d != null); i++)
        {
            game.Do(Tap);
            // After each tap the dancers are either all alive or all gone, so a pair shares one
            // death tap.
            Assert.True(dancers.All(d => d != null) || dancers.All(d => d == null));
        }
        // If 60 taps were not enough, this fails rather than returning the names of a pair still
        // standing.
        Assert.All(dancers, d => Assert.True(d == null));
        return names;
    }

    [Fact]
    public void TapHitsBothDancersWithAFlyingNumberSoundAndDance()
    {
        Game game = Start();
        List<AnimatAlone> dancers = Dancers(game);
        Assert.Equal(2, dancers.Count);
        // At level 1 a fresh dancer has 10 life; one tap takes 1 from each, giving 9 and a single
        // number 1.
        Assert.All(dancers, d => Assert.Equal(10, d.life));

        game.Do(Tap);

        Assert.Equal(new[] { "1" }, Numbers(game));
        Assert.True(game.Active("Canvas/touchEffect1(Clone)"));
        Assert.All(dancers, d => Assert.Equal(9, d.life));
        AudioSource hit = game.Get<AudioSource>("Canvas");
        Assert.Equal("hit", hit.clip.name);
        Assert.True(hit.isPlaying);
        Assert.Equal("dj2", game.Get<DragonBones.UnityArmatureComponent>("Stage/Player").animation.lastAnimationName);
        Assert.Equal(1, PlayerPrefs.GetInt("achieveCount1"));
        Assert.Equal(1, PlayerPrefs.GetInt("achieveCount2"));
        // After 1.3 seconds the flying number is gone.
        game.Do("wait 1.3");
        Assert.Empty(Numbers(game));

        // Notes still flying when the spray is switched off and on again go with it.
        game.Do("hold 320 600 0.5");
        // A 0.5 second hold sets off the spray on TouchTest's moneymode1; its notes are the
        // objects named note-something that share its parent.
        MoneyMode1 spray = game.Get<TouchTest>("Canvas").moneymode1;
        Func<GameObject, bool> sprayed = go => go.name.StartsWith("note") && go.transform.parent == spray.transform.parent;
        Assert.Contains(Engine.Objects, go => sprayed(go));
        // Turning the component off and on is what clears the notes; within 3 seconds none is
        // left.
        spray.enabled = false;
        spray.enabled = true;
        game.Do("wait 3");
        Assert.DoesNotContain(Engine.Objects, go => sprayed(go));
    }

    static float Rate(Game game, string path)
    {
        // Reads the constant emission rate, so 0 means that flame is off; the combo test expects
        // 20, 20 or 100 on the lit level.
        return game.Get<ParticleSystem>(path).emission.rateOverTime.constant;
    }

    [Fact]
    public void QuickTapsRaiseTheComboAndLightTheStageUntilCloseFire()
    {
        Game game = Start();
        TouchTest touch = game.Get<TouchTest>("Canvas");
        List<string> steps = new List<string>();
        // 26 taps with no wait between them, so the combo climbs.
        for (int i = 0; i < 26; i++)
        {
            game.Do(Tap);
            string number = Numbers(game).Last();
            // A step is added only when the number changes, so steps holds the multipliers in the
            // order they first appear.
            if (steps.Count == 0 || steps.Last() != number)
            {
                steps.Add(number);
            }
            // Maps multipleType to a stage level: 1 is 0, 1.5 is 1, 3 is 2, and anything else,
            // such as 4, is 3; only that level's flame may burn, and downLightState must equal the
            // level.
            int level = touch.multipleType == 1f ? 0 : touch.multipleType == 1.5f ? 1 : touch.multipleType == 3f ? 2 : 3;
            Assert.Equal(level == 1 ? 20f : 0f, Rate(game, "Stage/Flame/level1/yan"));
            Assert.Equal(level == 2 ? 20f : 0f, Rate(game, "Stage/Flame/level2/huo"));
            Assert.Equal(level == 3 ? 100f : 0f, Rate(game, "Stage/Flame/level3/huo"));
            Assert.Equal(level, game.Get<PlatformHorn>("Stage/Platform").downLightState);
        }
        // The combo climbs 1, 1.5, 3, 4 with no level skipped, and the audience figure ren5 is
        // fully visible at the top.
        Assert.Equal(new[] { "1", "1.5", "3", "4" }, steps);
        Assert.Equal(1f, game.Get<SpriteRenderer>("Stage/Audience/guanzhong1/ren5").color.a);

        // CloseFire puts out the top flame and the down light at once; the audience fades within
        // 0.05 seconds, and the next tap's number is back to 1, so the combo is reset too.
        game.Do("send Canvas CloseFire");
        Assert.Equal(0f, Rate(game, "Stage/Flame/level3/huo"));
        Assert.Equal(0, game.Get<PlatformHorn>("Stage/Platform").downLightState);
        game.Do("wait 0.05");
        Assert.Equal(0f, game.Get<SpriteRenderer>("Stage/Audience/guanzhong1/ren5").color.a);
        game.Do(Tap);
        Assert.Equal("1", Numbers(game).Last());
    }

    static int Kills(IEnumerable<string> names, string name)
    {
        // Counts how often a name appears, to match the per-name kill counters.
        return names.Count(n => n == name);
    }

    [Fact]
    public void KilledPairsPayFillTheBarAndEveryThirdRoundBringsABoss()
    {
        Game game = Start();
        List<string> killed = new List<string>();
        for (int round = 0; round < 3; round++)
        {
            List<AnimatAlone> pair = Dancers(game);
            // Each new pair stands at x 150 and -150, has two different names and starts at 10
            // life.
            Assert.Equal(new[] { 150f, -150f }, pair.Select(d => d.transform.localPosition.x));
            Assert.NotEqual(pair[0].animName, pair[1].animName);
            Assert.All(pair, d => Assert.Equal(10, d.life));
            killed.AddRange(KillAll(game));
            // Each kill plays the burst from its start.
            Assert.True(game.Get<Transform>("Stage/BurstLeft/burst1").localScale.x < 2f);
        }
        // Each pair at level 1 pays 10 and adds 1 bar point, so after 3 pairs money reads 30 and
        // nowLevelValue 3; size 0.3 is 3 of 10, as 0.4 is 12 of 30 at level 3 in the load test.
        game.Do("wait 0.5");
        Assert.Equal("30", game.Text("Canvas/Money"));
        Assert.Contains("size 0.3", game.Do("show Canvas/LevelBar"));
        Assert.Equal(30f, PlayerPrefs.GetFloat("maxValue"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("nowLevelValue"));
        // men1 kills count into achieveCount12 and women1 kills into achieveCount13.
        Assert.Equal(Kills(killed, "men1"), PlayerPrefs.GetInt("achieveCount12"));
        Assert.Equal(Kills(killed, "women1"), PlayerPrefs.GetInt("achieveCount13"));

        // The boss after the third pair comes untimed, with limitTime 0 and 40 life.
        AnimatAlone boss = Assert.Single(Dancers(game));
        Assert.StartsWith("boss", boss.animName);
        Assert.Equal(40, boss.life);
        Assert.Equal(0f, boss.limitTime);
        KillAll(game);
        // The boss pays 10 more and achieveCount11 counts only boss1; a new pair returns, and with
        // the bar at 3 of 10 the level stays 1.
        game.Do("wait 0.1");
        Assert.Equal("40", game.Text("Canvas/Money"));
        Assert.Equal(boss.animName == "boss1" ? 1 : 0, PlayerPrefs.GetInt("achieveCount11"));
        Assert.Equal(2, Dancers(game).Count);
        Assert.Equal("1", game.Text("Canvas/Level"));
        Assert.False(game.Active("Canvas/Challenge"));
    }

    /// <summary>
    /// Music order; after a level-up the next entry plays, wrapping from track3 to track1.
    /// </summary>
    static readonly string[] Tracks = { "track1", "track2", "track3" };

    [Fact]
    public void FullBarBringsTheBossAtOnceAndItsKillLevelsUpThroughTheChest()
    {
        // A bar value of 9 at level 1 is one pair short of the 10 that fills it.
        Game game = Start(() => PlayerPrefs.SetFloat("nowLevelValue", 9));
        KillAll(game);
        game.Do("wait 0.1");
        // Filling the bar brings the boss at once, with a timer over 29 seconds, a GO AWAY label
        // and pass1 set to 1.
        Assert.Equal("GO AWAY", game.Text("Canvas/Challenge/Label"));
        Assert.Equal(1, PlayerPrefs.GetInt("pass1"));
        AnimatAlone boss = Assert.Single(Dancers(game));
        Assert.StartsWith("boss", boss.animName);
        Assert.True(boss.limitTime > 29f);

        // Killing this boss shows the GameLvUp banner; 2 seconds later the chest replaces it, and
        // at level 1 the chest offers open only.
        KillAll(game);
        Assert.True(game.Active("Canvas/GameLvUp"));
        Assert.False(game.Active("Canvas/Challenge"));
        game.Do("wait 2");
        Assert.False(game.Active("Canvas/GameLvUp"));
        Assert.True(game.Active("Canvas/UpChest"));
        Assert.False(game.Active("Canvas/UpChest/video"));
        Assert.False(game.Active("Canvas/UpChest/close"));
        string track = game.Get<AudioSource>("Music").clip.name;

        // Opening the chest gives one green and a ChestGame3 count of 1, raises the level to 2,
        // empties the bar and moves the music on.
        game.Do("click Canvas/UpChest/open");
        Assert.False(game.Active("Canvas/UpChest"));
        Assert.True(game.Active("Canvas/Btn/ChestGame3"));
        Assert.Equal("1", game.Text("Canvas/Btn/ChestGame3/count"));
        Assert.Equal("x 1", game.Text("Canvas/Btn/Green/Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("greenCount"));
        Assert.Equal("2", game.Text("Canvas/Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("nowLevel"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("nowLevelValue"));
        Assert.Contains("size 0", game.Do("show Canvas/LevelBar"));
        Assert.Equal(Tracks[(Array.IndexOf(Tracks, track) + 1) % 3], game.Get<AudioSource>("Music").clip.name);
        // At level 2 new dancers have 40 life and a tap deals 2; with 10 at level 1 and 90 at
        // level 3 elsewhere, life is 10 times the level squared in these tests.
        game.Do("wait 1.5");
        Assert.All(Dancers(game), d => Assert.Equal(40, d.life));
        game.Do("tap 400 700");
        Assert.Equal("2", Numbers(game).Last());
        Assert.Equal(2, Dancers(game).Count);

        // A banner left on after its slide-out calls back once.
        int calls = 0;
        GameLvUp banner = game.Get<GameLvUp>("Canvas/GameLvUp");
        banner.setActionObj(() => calls++);
        // Re-enabling is what starts the run that ends in the callback.
        banner.gameObject.SetActive(true);
        game.Do("wait 3");
        Assert.Equal(1, calls);
    }

    static int UpgradeRows(Game game)
    {
        // Counts buy-button texts under Content/Arr, one per shown upgrade row, to compare with
        // arrShowCount.
        return game.Do("show").Split('\n').Count(l => l.StartsWith("text   Canvas/Btn/Scroll/Viewport/Content/Arr/") && l.Contains("/buy/Text"));
    }

    [Fact]
    public void FirstStartSetsDefaultsAndALaterStartReadsEveryFieldBack()
    {
        // No setup action, so neither Played nor the date keys are written; this is a first start.
        Game first = new Game();
        first.Do("wait 0.5");
        // A first start sets fristLogo to 10 and writes level 1, 4 upgrade rows and no money.
        Assert.Equal(10, PlayerPrefs.GetInt("fristLogo"));
        Assert.Equal(1, PlayerPrefs.GetInt("nowLevel"));
        Assert.Equal(4, PlayerPrefs.GetInt("arrShowCount"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("maxValue"));
        Assert.Equal("0", first.Text("Canvas/Money"));
        Assert.Equal("1", first.Text("Canvas/Level"));
        Assert.Equal(4, UpgradeRows(first));

        // The same PlayerPrefs, now overwritten with a full save before the second game starts.
        Game later = Start(() =>
        {
            PlayerPrefs.SetFloat("maxValue", 1234567);
            PlayerPrefs.SetInt("nowLevel", 3);
            PlayerPrefs.SetFloat("nowLevelValue", 12);
            PlayerPrefs.SetInt("jewelCount", 50);
            PlayerPrefs.SetInt("gunCount", 2);
            PlayerPrefs.SetInt("greenCount", 3);
            PlayerPrefs.SetInt("redCount", 4);
            PlayerPrefs.SetInt("catDoubleTime", 5);
            PlayerPrefs.SetInt("arrShowCount", 6);
        });
        later.Do("wait 0.3");
        // 1234567 shows as 1.23M, scaled by a thousand twice and kept to two decimals.
        Assert.Equal("1.23M", later.Text("Canvas/Money"));
        Assert.Equal("3", later.Text("Canvas/Level"));
        Assert.Equal("50", later.Text("Canvas/Jewels"));
        Assert.Equal("x 2", later.Text("Canvas/Btn/Gun/Text"));
        Assert.Equal("x 3", later.Text("Canvas/Btn/Green/Text"));
        Assert.Equal("x 4", later.Text("Canvas/Btn/Red/Text"));
        Assert.Equal("x 5", later.Text("Canvas/Btn/Cat/Text"));
        Assert.Equal(6, UpgradeRows(later));
        Assert.Contains("size 0.4", later.Do("show Canvas/LevelBar"));
        // Level 3 dancers have 90 life and a tap deals 3; the level key is still 3 after the tap.
        Assert.All(Dancers(later), d => Assert.Equal(90, d.life));
        later.Do(Tap);
        Assert.Equal("3", Numbers(later).Last());
        Assert.Equal(3, PlayerPrefs.GetInt("nowLevel"));
    }

    // Taps with a pause after each; returns the damage number of each.
    static List<string> Taps(Game game, int count, string pause)
    {
        List<string> numbers = new List<string>();
        for (int i = 0; i < count; i++)
        {
            game.Do(Tap);
            numbers.Add(Numbers(game).Last());
            game.Do("wait " + pause);
        }
        return numbers;
    }

    [Fact]
    public void ComboRisesOnlyWithEnoughTapsInAWindowAndFallsStraightBack()
    {
        Game game = Start();
        // Taps 0.7 seconds apart never lift the combo.
        Assert.All(Taps(game, 4, "0.7"), n => Assert.Equal("1", n));
        // At 0.2333 seconds apart the combo climbs no higher than 1.5 and has reached it by the
        // 16th tap.
        List<string> two = Taps(game, 16, "0.2333");
        Assert.Equal("1.5", two.Last());
        Assert.All(two, n => Assert.Contains(n, new[] { "1", "1.5" }));
        // With no pause it goes on from 1.5 to 3 and 4; the leading 1.5 shows the level carried
        // over.
        List<string> six = Taps(game, 14, "0");
        Assert.Equal(new[] { "1.5", "3", "4" }, six.Distinct());
        // 1.5 seconds idle brings the combo back to 1 in one step, not down through 3 and 1.5.
        game.Do("wait 1.5");
        Assert.Equal("1", Taps(game, 1, "0")[0]);
    }

    [Fact]
    public void CriticalUpgradeMultipliesSomeTapsWithinItsOdds()
    {
        // With taps 0.7 apart the combo stays at 1, so any number above 1 is a critical hit, at
        // most 6 here, and 8 taps must give at least one.
        Game game = Start(() => PlayerPrefs.SetInt("CriticalLv", 100));
        List<string> numbers = Taps(game, 8, "0.7");
        Assert.All(numbers, n => Assert.Contains(n, new[] { "1", "2", "3", "4", "5", "6" }));
        Assert.Contains(numbers, n => n != "1");
    }

    [Fact]
    public void GameStatusStoresDoublesAsFloatsAndResetsASaveNotMarkedTen()
    {
        // A saved level of 0 is read back as 1.
        Game game = Start(() => PlayerPrefs.SetInt("nowLevel", 0));
        GameStatus load = game.Get<TouchTest>("Canvas").load;
        Assert.Equal(1, load.nowLevel);

        // 123456788 plus 1 is 123456789, shown as 123.46M; the float key holds 123456792 because
        // floats near 1.2e8 are spaced 8 apart.
        load.maxValue = 123456788;
        load.AddValue(1, game.Get<UnityEngine.UI.Text>("Canvas/Money"));
        Assert.Equal("123.46M", game.Text("Canvas/Money"));
        Assert.Equal(123456792f, PlayerPrefs.GetFloat("maxValue"));

        // A fristLogo other than 10 counts as an unfinished save: level and money are reset and
        // the keys rewritten to 10 and 1.
        Game unfinished = new Game(() => { PlayerPrefs.SetInt("fristLogo", 3); PlayerPrefs.SetInt("nowLevel", 5); PlayerPrefs.SetFloat("maxValue", 500); });
        unfinished.Do("wait 0.2");
        Assert.Equal("1", unfinished.Text("Canvas/Level"));
        Assert.Equal("0", unfinished.Text("Canvas/Money"));
        Assert.Equal(10, PlayerPrefs.GetInt("fristLogo"));
        Assert.Equal(1, PlayerPrefs.GetInt("nowLevel"));
    }

    [Fact]
    public void RotoCountStaysWithinNoughtAndNineHundredNinetyNine()
    {
        // With RotoDataTime set to today the count starts at 0 and the wheel's new badge is off.
        Game game = Start(() => PlayerPrefs.SetString("RotoDataTime", DateTime.Now.ToString("yyyy:MM:dd")));
        GameStatus load = game.Get<TouchTest>("Canvas").load;
        Assert.Equal(0, PlayerPrefs.GetInt("rotoCount"));
        Assert.False(game.Active("Canvas/Btn/Wheel/new"));
        // saveRotoCount adds its argument and clamps the result: 995 plus 10 stores 999, and 3
        // minus 5 stores 0.
        load.saveRotoCount(2);
        Assert.Equal(2, PlayerPrefs.GetInt("rotoCount"));
        PlayerPrefs.SetInt("rotoCount", 995);
        load.saveRotoCount(10);
        Assert.Equal(999, PlayerPrefs.GetInt("rotoCount"));
        // After a short wait the badge is on at 999, and off again at 0.
        game.Do("wait 0.05");
        Assert.True(game.Active("Canvas/Btn/Wheel/new"));
        PlayerPrefs.SetInt("rotoCount", 3);
        load.saveRotoCount(-5);
        Assert.Equal(0, PlayerPrefs.GetInt("rotoCount"));
        game.Do("wait 0.05");
        Assert.False(game.Active("Canvas/Btn/Wheel/new"));
    }

    [Fact]
    public void LoadJsonKeepsTheFirstTableAndIgnoresLaterText()
    {
        Game game = Start();
        game.Do("wait 0.5");
        TouchTest touch = game.Get<TouchTest>("Canvas");
        LoadJson json = new LoadJson();
        PlayerPrefs.SetInt("nowLevel", 7);
        // A fresh LoadJson returns the GameStatus object that TouchTest holds, and setting
        // nowLevel to 7 in PlayerPrefs does not change its 1.
        Assert.Same(touch.load, json.LoadJsonFromFile());
        Assert.Equal(1, json.LoadJsonFromFile().nowLevel);

        // Empty text still yields the pass table, whose second entry has Plan 20; new text later
        // returns the same object.
        GameStatusAll pass = json.LoadJsonFromFilePass(string.Empty);
        Assert.Equal(20, pass.Pass[1].Plan);
        Assert.Same(pass, json.LoadJsonFromFilePass("{\"Pass\":[]}"));

        // With poba cleared, empty text returns null and leaves poba null.
        LoadJson.poba = null;
        Assert.Null(json.LoadJsonFromFileArrUpgrade(string.Empty));
        Assert.Null(LoadJson.poba);
        // The first real text is parsed and kept; later empty text returns that same table.
        GameStatusArr arr = json.LoadJsonFromFileArrUpgrade("{\"ArrUpgrade\":[{\"Id\":\"9\",\"CriticalMoney\":\"7\"}]}");
        Assert.Equal("7", arr.ArrUpgrade[0].CriticalMoney);
        Assert.Same(arr, json.LoadJsonFromFileArrUpgrade(string.Empty));
        // The name and shop loaders return the static pobn and pobshop objects for "{}".
        Assert.Same(LoadJson.pobn, json.LoadJsonFromFileArrUpgradeName("{}"));
        Assert.Same(LoadJson.pobshop, json.LoadJsonFromFileShop("{}"));
    }

    [Fact]
    public void HumanReadableFilesizeUsesThousandsAndTwoDecimals()
    {
        // Each step is 1000, with units K, M, G, T and P; values are rounded to two decimals with
        // trailing zeros dropped, so 1234 gives 1.23K, 1236 gives 1.24K and 1000 gives 1K.
        Assert.Equal("0", ToolTest.HumanReadableFilesize(0));
        Assert.Equal("1.5", ToolTest.HumanReadableFilesize(1.5));
        Assert.Equal("1K", ToolTest.HumanReadableFilesize(1000));
        Assert.Equal("1.23K", ToolTest.HumanReadableFilesize(1234));
        Assert.Equal("1.24K", ToolTest.HumanReadableFilesize(1236));
        Assert.Equal("123.46M", ToolTest.HumanReadableFilesize(123456789));
        Assert.Equal("2G", ToolTest.HumanReadableFilesize(2e9));
        Assert.Equal("4.5T", ToolTest.HumanReadableFilesize(4.5e12));
        Assert.Equal("7P", ToolTest.HumanReadableFilesize(7e15));
        // P is the last unit, so 1e18 stays as 1000P.
        Assert.Equal("1000P", ToolTest.HumanReadableFilesize(1e18));
    }

    [Fact]
    public void DropBloodCallsBackOnlyAtNoLifeAndDellObjRemovesSilently()
    {
        Game game = Start();
        List<AnimatAlone> pair = Dancers(game);
        AnimatAlone dancer = pair[0];
        List<string> calls = new List<string>();
        // 4 damage on 10 life leaves 6 and calls nothing.
        dancer.DropBlood(4, () => calls.Add("action"), n => calls.Add("action2 " + n));
        Assert.Empty(calls);
        Assert.Equal(6, dancer.life);
        dancer.limitTime = 5;
        // 9 damage on 6 life stops at 0, not -3, clears the timer and calls action, then action2
        // with the dancer's name.
        dancer.DropBlood(9, () => calls.Add("action"), n => calls.Add("action2 " + n));
        Assert.Equal(new[] { "action", "action2 " + dancer.animName }, calls);
        Assert.Equal(0, dancer.life);
        Assert.Equal(0f, dancer.limitTime);

        AnimatAlone other = pair[1];
        other.limitTime = 0.1f;
        other.timeOutAction = n => calls.Add("timeout " + n);
        // dellObj removes this dancer despite its running timer and timeout callback; after 0.3
        // more seconds there are still only the two earlier calls.
        other.dellObj();
        game.Do("wait 0.02");
        // The dancer at 0 life is gone too by this point.
        Assert.True(dancer == null);
        Assert.True(other == null);
        game.Do("wait 0.3");
        Assert.Equal(2, calls.Count);
    }

    [Fact]
    public void ChallengeButtonBringsTheBannerGoAwayLeavesAndTheBossLeavesAfterThirtySeconds()
    {
        // A full bar with pass1 already 1 shows the Challenge button as soon as the game starts.
        Game game = Start(() => { PlayerPrefs.SetFloat("nowLevelValue", 10); PlayerPrefs.SetInt("pass1", 1); });
        Assert.True(game.Active("Canvas/Challenge"));
        Assert.Equal("CHALLENGE", game.Text("Canvas/Challenge/Label"));
        // Challenge clears the stage and shows StartBoos; about 3.5 seconds later one boss
        // arrives.
        game.Do("click Canvas/Challenge");
        Assert.Equal("GO AWAY", game.Text("Canvas/Challenge/Label"));
        Assert.True(game.Active("Canvas/StartBoos"));
        Assert.Empty(Dancers(game));
        game.Do("wait 3.5");
        Assert.False(game.Active("Canvas/StartBoos"));
        Assert.StartsWith("boss", Assert.Single(Dancers(game)).animName);

        // While a boss is out, the same button sends it away, and a pair returns within 0.6
        // seconds.
        game.Do("click Canvas/Challenge");
        Assert.Equal("CHALLENGE", game.Text("Canvas/Challenge/Label"));
        Assert.Empty(Dancers(game));
        game.Do("wait 0.6");
        Assert.Equal(2, Dancers(game).Count);

        game.Do("click Canvas/Challenge");
        game.Do("wait 3.5");
        AnimatAlone boss = Assert.Single(Dancers(game));
        string name = boss.animName;
        float left = boss.limitTime;
        // The timer starts near 30 seconds; waiting until 0.2 seconds before it ends leaves the
        // boss, and 0.4 seconds more removes it.
        Assert.InRange(left, 29f, 30f);
        // InvariantCulture keeps a dot as the decimal mark in the wait command.
        game.Do("wait " + (left - 0.2f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.True(boss != null);
        game.Do("wait 0.4");
        Assert.True(boss == null);
        // A boss that times out leaves the level at 1 and the label back at CHALLENGE, yet boss1
        // still counts into achieveCount11.
        Assert.Equal(name == "boss1" ? 1 : 0, PlayerPrefs.GetInt("achieveCount11"));
        Assert.Equal("CHALLENGE", game.Text("Canvas/Challenge/Label"));
        Assert.Equal(2, Dancers(game).Count);
        Assert.Equal("1", game.Text("Canvas/Level"));
    }

    // From one kill short of a full bar at the given level to the level's chest.
    static Game AtLevelChest(int level)
    {
        // Level times 10 minus 1, for example 29 at level 3, is one pair short of a full bar; the
        // first KillAll fills it and brings the boss, the second kills the boss, and 2 seconds
        // pass the banner.
        Game game = Start(() => { PlayerPrefs.SetInt("nowLevel", level); PlayerPrefs.SetFloat("nowLevelValue", level * 10 - 1); });
        KillAll(game);
        KillAll(game);
        game.Do("wait 2");
        Assert.True(game.Active("Canvas/UpChest"));
        return game;
    }

    [Fact]
    public void LevelChestGivesARedAtLevelTwoAndJewelsForAVideoLater()
    {
        Game second = AtLevelChest(2);
        // At level 2 the chest offers open only and gives a red rather than a green; the level
        // goes to 3.
        Assert.False(second.Active("Canvas/UpChest/video"));
        second.Do("click Canvas/UpChest/open");
        Assert.Equal("x 1", second.Text("Canvas/Btn/Red/Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("redCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("greenCount"));
        Assert.Equal("3", second.Text("Canvas/Level"));

        Game third = AtLevelChest(3);
        // At level 3 open is hidden and close shown; the video button gives 5 jewels and no red,
        // and the level goes to 4.
        Assert.False(third.Active("Canvas/UpChest/open"));
        Assert.True(third.Active("Canvas/UpChest/close"));
        third.Do("click Canvas/UpChest/video");
        Assert.False(third.Active("Canvas/UpChest"));
        Assert.Equal("5", third.Text("Canvas/Btn/ChestGame3/count"));
        Assert.Equal("5", third.Text("Canvas/Jewels"));
        Assert.Equal(5, PlayerPrefs.GetInt("jewelCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("redCount"));
        Assert.Equal("4", third.Text("Canvas/Level"));
    }
}
