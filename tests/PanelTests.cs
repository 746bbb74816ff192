// Jobs 7-13: the upgrade, shop and achievement tabs, the skills, the treasure chest, the daily sign-in and the prize wheel,
// then the rules they rest on.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the upgrade, shop and achievement tabs, the skills, the treasure chest, sign-in and the
/// prize wheel, then the price, weight and gating rules under them. Most cases begin with Start: a
/// played save already signed in today, plus chosen money and ints, so no sign-in panel gets in the
/// way. The other cases build their own save. Rewards are checked without knowing which item came
/// out by comparing Items before and after. The wheel's random source is swapped for Draw by
/// reflection so each slot can be forced, and Spawned finds active clones in Engine.Objects to see
/// what a skill or a hold produced.
/// </summary>
public class PanelTests
{
    /// <summary>
    /// Row paths end in a clone name; callers append [n] to pick the nth clone, as in Arr + "[0]"
    /// for the first upgrade row.
    /// </summary>
    const string Arr = "Canvas/Btn/Scroll/Viewport/Content/Arr/ArrRow(Clone)";
    const string Shop = "Canvas/Btn/Scroll/Viewport/Content/Shop/ShopRow(Clone)";
    const string Achieve = "Canvas/Btn/Scroll/Viewport/Content/Achieve/AchieveRow(Clone)";
    const string Day = "Canvas/SignLayer/days/day(Clone)";
    /// <summary>
    /// In a custom format, ':' is the current culture's time separator and not a literal colon.
    /// This string therefore matches a date the game wrote only under the same culture; it is built
    /// on each read, so it follows culture changes.
    /// </summary>
    static string Today => DateTime.Now.ToString("yyyy:MM:dd");

    // A save of a played game that has signed in today, with the given values.
    static Game Start(params (string key, int value)[] ints)
    {
        // The same save with no money.
        return Start(0, ints);
    }

    /// <summary>
    /// DataTime set to today keeps the sign-in panel from opening on start. Keys are written after
    /// Played and in the given order, so a key that is repeated or also set by Played takes the
    /// later value.
    /// </summary>
    static Game Start(float money, params (string key, int value)[] ints)
    {
        return new Game(() =>
        {
            Game.Played();
            PlayerPrefs.SetString("DataTime", Today);
            PlayerPrefs.SetFloat("maxValue", money);
            foreach ((string key, int value) in ints)
            {
                PlayerPrefs.SetInt(key, value);
            }
        });
    }

    // Everything an item can grant, money counted one for one.
    static double Items()
    {
        // Used as a before/after difference: a grant raises one of these, so the difference is its
        // count, for example 3000 for money or 1 for a gun. Adding the float money makes the sum a
        // float, which is then widened to double.
        return PlayerPrefs.GetInt("jewelCount") + PlayerPrefs.GetInt("gunCount") + PlayerPrefs.GetInt("greenCount")
            + PlayerPrefs.GetInt("redCount") + PlayerPrefs.GetInt("catDoubleTime") + PlayerPrefs.GetFloat("maxValue");
    }

    static bool Spawned(string name)
    {
        // Only active clones count; a spawned object that has been hidden again doesn't.
        return Engine.Objects.Any(go => go.name == name + "(Clone)" && go.activeInHierarchy);
    }

    [Fact]
    public void UpgradeTabBuysAnUpgradeAndRaisesTheAttack()
    {
        // With 1000 money, row 0 starts at level 0 for a price of 50.
        Game game = Start(1000);
        game.Do("wait 1");
        Assert.Contains("clicked", game.Do("click Canvas/Btn/UpgradeTab"));
        Assert.True(game.Active("Canvas/Btn/UpgradeTab/on"));
        Assert.Equal("Lv0", game.Text(Arr + "[0]/Image/Image/Text"));
        Assert.Equal("50", game.Text(Arr + "[0]/buy/Text"));

        // Buying takes 50 (1000 → 950), saves level 1 in NumberofBuillsLv, adds the 50 spent to
        // achieveCount0 and raises the next price to 200.
        Assert.Contains("clicked", game.Do("click " + Arr + "[0]/buy"));
        Assert.Equal("950", game.Text("Canvas/Money"));
        Assert.Equal(950f, PlayerPrefs.GetFloat("maxValue"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumberofBuillsLv"));
        Assert.Equal(50, PlayerPrefs.GetInt("achieveCount0"));
        Assert.Equal("Lv1", game.Text(Arr + "[0]/Image/Image/Text"));
        Assert.Equal("200", game.Text(Arr + "[0]/buy/Text"));
        Assert.Equal("Attack +1", game.Text(Arr + "[0]/center/propsArr"));

        // Clicking the blank area closes the tab; a tap on the stage then flies "2", the damage
        // after one level of attack.
        game.Do("click Canvas/Btn/Scroll/Blank");
        Assert.False(game.Active("Canvas/Btn/UpgradeTab/on"));
        game.Do("tap 320 600");
        Assert.Equal("2", game.Text("Canvas/Text(Clone)"));
    }

    [Fact]
    public void ShopTabSellsForJewelsAndByVideo()
    {
        // With 12 jewels, row 1 (one gun for 10) is affordable and row 2 is not.
        Game game = Start(("jewelCount", 12));
        game.Do("wait 1");
        game.Do("click Canvas/Btn/ShopTab");
        Assert.True(game.Active("Canvas/Btn/ShopTab/on"));
        Assert.Equal("One gun", game.Text(Shop + "[1]/introduce"));
        Assert.Equal("10", game.Text(Shop + "[1]/price"));
        Assert.Contains("not interactable", game.Do("click " + Shop + "[2]/buy"));

        // 12 - 10 leaves 2; the gun is granted and the reward panel shows count 1. At 2 jewels,
        // row 1 refuses.
        Assert.Contains("clicked", game.Do("click " + Shop + "[1]/buy"));
        Assert.Equal("2", game.Text("Canvas/Jewels"));
        Assert.Equal(2, PlayerPrefs.GetInt("jewelCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("gunCount"));
        Assert.Equal("x 1", game.Text("Canvas/Btn/Gun/Text"));
        Assert.True(game.Active("Canvas/Btn/ChestGame3"));
        Assert.Equal("1", game.Text("Canvas/Btn/ChestGame3/count"));
        Assert.Contains("not interactable", game.Do("click " + Shop + "[1]/buy"));

        // Row 0 buys while the balance is 2, so it costs no jewels; it adds 20 (2 → 22), shown as
        // 20 in the reward panel.
        game.Do("click Canvas/Btn/ChestGame3/close");
        Assert.Contains("clicked", game.Do("click " + Shop + "[0]/buy"));
        Assert.Equal("22", game.Text("Canvas/Jewels"));
        Assert.Equal("20", game.Text("Canvas/Btn/ChestGame3/count"));
    }

    [Fact]
    public void AchievementClaimPaysJewelsAndTheLastStepClosesTheRow()
    {
        // achieveCount6 of 1 meets row 6's first goal of one gun use; row 5 is saved at level 4
        // with count 50.
        Game game = Start(("achieveCount6", 1), ("achieveLv5", 4), ("achieveCount5", 50));
        game.Do("wait 1");
        game.Do("click Canvas/Btn/AchieveTab");
        Assert.True(game.Active("Canvas/Btn/AchieveTab/on"));
        Assert.Equal("Use the gun 1 times", game.Text(Achieve + "[6]/introduce"));
        Assert.Equal("1/1", game.Text(Achieve + "[6]/bar/Text"));

        // Claiming pays 5 and moves row 6 to level 1, with a goal of 5 and a reward of 10. At 1/5
        // the claim is off again.
        Assert.Contains("clicked", game.Do("click " + Achieve + "[6]/claim"));
        Assert.Equal("5", game.Text("Canvas/Jewels"));
        Assert.Equal("5", game.Text("Canvas/Btn/ChestGame3/count"));
        Assert.Equal(1, PlayerPrefs.GetInt("achieveLv6"));
        Assert.Equal("Use the gun 5 times", game.Text(Achieve + "[6]/introduce"));
        Assert.Equal("1/5", game.Text(Achieve + "[6]/bar/Text"));
        Assert.Equal("Reward 10", game.Text(Achieve + "[6]/reward"));
        Assert.Contains("not interactable", game.Do("click " + Achieve + "[6]/claim"));

        // Level 4 shows three stars, not four. Its claim pays 80 (5 → 85) and saves achieveFinal5
        // as 10.
        Assert.Equal("Reward 80", game.Text(Achieve + "[5]/reward"));
        Assert.True(game.Active(Achieve + "[5]/star3"));
        Assert.False(game.Active(Achieve + "[5]/star4"));
        Assert.Contains("clicked", game.Do("click " + Achieve + "[5]/claim"));
        Assert.Equal("85", game.Text("Canvas/Jewels"));
        Assert.Equal(10, PlayerPrefs.GetInt("achieveFinal5"));
        // After a second the row stays unclaimable and the badge is off, as no other row can be
        // claimed.
        game.Do("wait 1");
        Assert.Contains("not interactable", game.Do("click " + Achieve + "[5]/claim"));
        Assert.Equal("85", game.Text("Canvas/Jewels"));
        Assert.False(game.Active("Canvas/Btn/AchieveTab/new"));

        // The closed row stays closed at the next start.
        game = Start(("achieveLv5", 4), ("achieveCount5", 50), ("achieveFinal5", 10));
        // achieveFinal5 of 10 in the save keeps the row closed and the badge hidden on the next
        // start.
        game.Do("wait 1");
        Assert.False(game.Active("Canvas/Btn/AchieveTab/new"));
        game.Do("click Canvas/Btn/AchieveTab");
        Assert.Contains("not interactable", game.Do("click " + Achieve + "[5]/claim"));
    }

    [Fact]
    public void SkillsSpendOneCountDownAndEndAfterFifteenSeconds()
    {
        // Counts at start: 2 guns and one each of green, red and cat.
        Game game = Start(("pass1", 1), ("gunCount", 2), ("greenCount", 1), ("redCount", 1), ("catDoubleTime", 1));
        game.Do("wait 0.5");
        Assert.Equal("x 2", game.Text("Canvas/Btn/Gun/Text"));
        Assert.Equal("x 1", game.Text("Canvas/Btn/Cat/Text"));
        foreach (string skill in new[] { "Gun", "Red", "Cat", "Green" })
        {
            if (skill == "Green")
            {
                // Before green, a 0.3 s hold and a wait must have spawned a red1, red2 or red3
                // clone.
                game.Do("hold 320 600 0.3");
                game.Do("wait 0.3");
                Assert.True(Spawned("red1") || Spawned("red2") || Spawned("red3"));
            }
            Assert.Contains("clicked", game.Do("click Canvas/Btn/" + skill));
            // Each skill use shows a 15 s countdown and its ring.
            Assert.Equal("15 s", game.Text("Canvas/Btn/" + skill + "/Text"));
            Assert.True(game.Active("Canvas/Btn/" + skill + "/ring"));
        }
        // One of each was spent: the gun goes 2 → 1 and the others 1 → 0. achieveCount6, 5, 7 and
        // 8 each counted one use, and the gun hand appeared.
        Assert.Equal(1, PlayerPrefs.GetInt("gunCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("greenCount") + PlayerPrefs.GetInt("redCount") + PlayerPrefs.GetInt("catDoubleTime"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 6, 5, 7, 8 }.Select(row => PlayerPrefs.GetInt("achieveCount" + row)));
        Assert.True(game.Active("Canvas/Btn/GunHand"));

        // A 1 s hold plays a shoot animation and spawns green and gun clones while the skills run.
        game.Do("hold 320 600 1");
        Assert.Contains(game.Get<DragonBones.UnityArmatureComponent>("Stage/Player").animation.lastAnimationName, new[] { "shoot1", "shoot2" });
        Assert.True(Spawned("green"));
        Assert.True(Spawned("gun1") || Spawned("gun2") || Spawned("gun3"));
        // The cat's hit, 1 doubled, among the flying numbers (taps fly 1, 1.5, 3 or 4).
        Assert.Contains(game.Do("show").Split('\n'), l => l.StartsWith("text   Canvas/Text(Clone)") && l.TrimEnd().EndsWith("\"2\""));
        // One second in, the cat's countdown reads 14 s.
        Assert.Equal("14 s", game.Text("Canvas/Btn/Cat/Text"));

        bool gunHint = false, redHint = false;
        // 150 waits of 0.1 s cover the 15 s. The hints are sampled at each step, so a hint shown
        // at any point counts.
        for (int i = 0; i < 150; i++)
        {
            game.Do("wait 0.1");
            gunHint |= game.Active("Canvas/Btn/Gun/hint");
            redHint |= game.Active("Canvas/Btn/Red/hint");
        }
        // The gun, with one left, showed its hint; red, with none left, never did.
        Assert.True(gunHint);
        Assert.False(redHint);
        // After 15 s the labels return to counts, the rings go and the gun hand hides.
        Assert.Equal("x 1", game.Text("Canvas/Btn/Gun/Text"));
        foreach (string skill in new[] { "Red", "Cat", "Green" })
        {
            Assert.Equal("x 0", game.Text("Canvas/Btn/" + skill + "/Text"));
        }
        foreach (string skill in new[] { "Gun", "Red", "Cat", "Green" })
        {
            Assert.False(game.Active("Canvas/Btn/" + skill + "/ring"));
        }
        Assert.False(game.Active("Canvas/Btn/GunHand"));
    }

    [Fact]
    public void TreasureChestComesAfterKillsAndGrantsItsItem()
    {
        // Starts with NumberofBuillsLv 30 and taps until the chest button shows, at most 30 times.
        Game game = Start(("pass1", 1), ("NumberofBuillsLv", 30));
        game.Do("wait 1");
        for (int i = 0; i < 30 && !game.Active("Canvas/ChestBtn"); i++)
        {
            game.Do("tap 320 600");
        }
        Assert.True(game.Active("Canvas/ChestBtn"));
        Assert.True(game.Active("Stage/Chest"));

        game.Do("click Canvas/ChestBtn");
        Assert.True(game.Active("Canvas/Btn/ChestGame"));
        string count = game.Text("Canvas/Btn/ChestGame/count");
        // The chest's count is one of 10, 1000 or 1.
        Assert.Contains(count, new[] { "10", "1000", "1" });
        // Closing keeps the chest and its button, and reopening shows the same count, so the roll
        // is kept until the item is taken.
        game.Do("click Canvas/Btn/ChestGame/close");
        Assert.False(game.Active("Canvas/Btn/ChestGame"));
        Assert.True(game.Active("Canvas/ChestBtn"));

        game.Do("click Canvas/ChestBtn");
        Assert.Equal(count, game.Text("Canvas/Btn/ChestGame/count"));
        double before = Items();
        // get raises Items by exactly the count, then hides the panel, the button and the chest
        // and sets RotoDataTimeVideo to 1.
        game.Do("click Canvas/Btn/ChestGame/get");
        Assert.Equal(int.Parse(count), Items() - before);
        Assert.False(game.Active("Canvas/Btn/ChestGame"));
        Assert.False(game.Active("Canvas/ChestBtn"));
        Assert.False(game.Active("Stage/Chest"));
        Assert.Equal(1, PlayerPrefs.GetInt("RotoDataTimeVideo"));
    }

    [Fact]
    public void SignInOnANewDayClaimsTheDay()
    {
        Game game = new Game(() =>
        {
            Game.Played();
            // Signed in yesterday, with signDay 2.
            PlayerPrefs.SetString("DataTime", DateTime.Now.AddDays(-1).ToString("yyyy:MM:dd"));
            PlayerPrefs.SetInt("signDay", 2);
        });
        // On a device whose time separator is not a colon.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo dots = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        dots.DateTimeFormat.TimeSeparator = ".";
        // The start's date handling runs with '.' as the time separator. The culture is restored
        // in finally before the claim, so Today at the end is built under the original culture.
        CultureInfo.CurrentCulture = dots;
        try
        {
            game.Do("wait 1");
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.True(game.Active("Canvas/SignLayer"));
        Assert.True(game.Active("Canvas/Btn/SignIn/new"));
        // signDay 2 puts today on row 2, named Day 3, between Day 2 and Day 4, with a count of 1.
        Assert.Equal("Day 2", game.Text(Day + "[1]/Text"));
        Assert.Equal("Today", game.Text(Day + "[2]/Text"));
        Assert.Equal("Day 4", game.Text(Day + "[3]/Text"));
        Assert.Equal("Day 3", game.Text("Canvas/SignLayer/name"));
        Assert.Equal("1", game.Text("Canvas/SignLayer/count"));

        // Claiming grants one gun, saves signDay 3 and today's date, and clears the badge.
        Assert.Contains("clicked", game.Do("click Canvas/SignLayer/claim"));
        Assert.False(game.Active("Canvas/SignLayer"));
        Assert.Equal(1, PlayerPrefs.GetInt("gunCount"));
        Assert.Equal("x 1", game.Text("Canvas/Btn/Gun/Text"));
        Assert.Equal("1", game.Text("Canvas/Btn/ChestGame3/count"));
        Assert.Equal(3, PlayerPrefs.GetInt("signDay"));
        Assert.Equal(Today, PlayerPrefs.GetString("DataTime"));
        Assert.False(game.Active("Canvas/Btn/SignIn/new"));
    }

    [Fact]
    public void PrizeWheelSpendsTheDailySpinOnAReward()
    {
        // Signed in today with nothing else: the start gives the one daily spin and shows the
        // badge.
        Game game = Start();
        game.Do("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("rotoCount"));
        Assert.True(game.Active("Canvas/Btn/Wheel/new"));
        game.Do("click Canvas/Btn/Wheel");
        Assert.True(game.Active("Canvas/Award"));
        Assert.Equal("Remaining times : 1", game.Text("Canvas/Award/count"));

        // The first stop click starts the wheel: its angle changes within 0.2 s.
        game.Do("click Canvas/Award/stop");
        float angle = game.Get<Transform>("Canvas/Award/wheel").eulerAngles.z;
        game.Do("wait 0.2");
        Assert.NotEqual(angle, game.Get<Transform>("Canvas/Award/wheel").eulerAngles.z);
        double before = Items();
        // The second click stops it and spends the spin at once, saved as rotoCount 0.
        game.Do("click Canvas/Award/stop");
        Assert.Equal("Remaining times : 0", game.Text("Canvas/Award/count"));
        Assert.Equal(0, PlayerPrefs.GetInt("rotoCount"));
        game.Do("wait 1.5");
        // After 1.5 s the slot either shows the reward panel, whose count then equals the rise in
        // Items, or grants nothing.
        bool shown = game.Active("Canvas/Btn/ChestGame3");
        Assert.Equal(shown ? double.Parse(game.Text("Canvas/Btn/ChestGame3/count")) : 0, Items() - before);
        Assert.False(game.Active("Canvas/Btn/Wheel/new"));
        game.Do("click Canvas/Award/close");
        Assert.False(game.Active("Canvas/Award"));
    }

    // ---- the rules the jobs rest on ----

    [Fact]
    public void UpgradeRowsShowTheSavedLevelsAndBuyOnlyWhatTheMoneyCovers()
    {
        // 240 money and BillsDenominationLv 1: a tap flies "3".
        Game game = Start(240, ("BillsDenominationLv", 1));
        game.Do("wait 1");
        game.Do("tap 320 600");
        Assert.Equal("3", game.Text("Canvas/Text(Clone)"));

        game.Do("click Canvas/Btn/UpgradeTab");
        // Rows 0 to 3 are shown; rows 4 and 6 are not.
        Assert.True(game.Active(Arr + "[3]"));
        Assert.False(game.Active(Arr + "[4]"));
        Assert.False(game.Active(Arr + "[6]"));
        // Row 1 at level 1 costs 400, which is over 240, so it refuses.
        Assert.Equal("Lv1", game.Text(Arr + "[1]/Image/Image/Text"));
        Assert.Equal("400", game.Text(Arr + "[1]/buy/Text"));
        Assert.Contains("not interactable", game.Do("click " + Arr + "[1]/buy"));

        // Row 2 costs 200 (240 → 40) and its next price is 800. Row 0's 50 is now over 40, so it
        // refuses and NumberofBuillsLv stays at 0.
        Assert.Contains("clicked", game.Do("click " + Arr + "[2]/buy"));
        Assert.Equal("40", game.Text("Canvas/Money"));
        Assert.Equal("800", game.Text(Arr + "[2]/buy/Text"));
        Assert.Contains("not interactable", game.Do("click " + Arr + "[0]/buy"));
        Assert.Equal("40", game.Text("Canvas/Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("NumberofBuillsLv"));
    }

    /// <summary>
    /// A Random whose Next(min, max) returns value whatever the bounds; other overloads keep the
    /// base behavior. It is placed in RotaLayer's private r by reflection so that each stop lands
    /// on a chosen draw.
    /// </summary>
    sealed class Draw : System.Random
    {
        public int value;
        public override int Next(int min, int max) { return value; }
    }

    [Fact]
    public void WheelSlotsFollowTheirWeightedBandsAndRewardBy45Degrees()
    {
        Game game = Start(("rotoCount", 20));
        game.Do("wait 1");
        game.Do("click Canvas/Btn/Wheel");
        Draw draw = new Draw();
        typeof(RotaLayer).GetField("r", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game.Get<RotaLayer>("Canvas/Award"), draw);
        // Each band is tested at both ends: 1-20 gives nothing at 337°, 21-40 gives 3000 money,
        // 41-56 one green, 57-68 a gun, 69-78 red, 79-88 cat, 89-95 20 jewels and 96-100 50
        // jewels. The slots stand 45° apart from 22°, and 337 + 45 = 382 wraps to 22.
        var cases = new (int draw, float angle, string key, int gain)[]
        {
            (1, 337, null, 0), (20, 337, null, 0), (21, 22, "maxValue", 3000), (40, 22, "maxValue", 3000),
            (41, 67, "greenCount", 1), (56, 67, "greenCount", 1), (57, 112, "gunCount", 1), (68, 112, "gunCount", 1),
            (69, 157, "redCount", 1), (78, 157, "redCount", 1), (79, 202, "catDoubleTime", 1), (88, 202, "catDoubleTime", 1),
            (89, 247, "jewelCount", 20), (95, 247, "jewelCount", 20), (96, 292, "jewelCount", 50), (100, 292, "jewelCount", 50),
        };
        foreach (var c in cases)
        {
            draw.value = c.draw;
            double before = Items();
            // key holds the named pref before the spin; "none" is never written, so the no-reward
            // cases read its default.
            double key = c.key == "maxValue" ? PlayerPrefs.GetFloat("maxValue") : PlayerPrefs.GetInt(c.key ?? "none");
            // Two stop clicks start and then stop the wheel, and 1.5 s lets it settle on its slot.
            game.Do("click Canvas/Award/stop");
            game.Do("click Canvas/Award/stop");
            game.Do("wait 1.5");
            // A 0.01° tolerance, since eulerAngles is a float.
            Assert.Equal(c.angle, game.Get<Transform>("Canvas/Award/wheel").eulerAngles.z, 0.01f);
            Assert.Equal(c.gain, Items() - before);
            // The reward panel shows only for a rewarding slot, with gain as its count, and it is
            // closed before the next case.
            Assert.Equal(c.key != null, game.Active("Canvas/Btn/ChestGame3"));
            if (c.key != null)
            {
                Assert.Equal(c.gain, (c.key == "maxValue" ? PlayerPrefs.GetFloat("maxValue") : PlayerPrefs.GetInt(c.key)) - key);
                Assert.Equal(c.gain.ToString(), game.Text("Canvas/Btn/ChestGame3/count"));
                game.Do("click Canvas/Btn/ChestGame3/close");
            }
        }
        Assert.Equal("Remaining times : 5", game.Text("Canvas/Award/count"));
    }

    [Fact]
    public void SignInTheSameDayOnlyCloses()
    {
        // signDay 0, signed in today: no panel or badge at start.
        Game game = Start(("signDay", 0));
        game.Do("wait 1");
        Assert.False(game.Active("Canvas/SignLayer"));
        Assert.False(game.Active("Canvas/Btn/SignIn/new"));
        game.Do("click Canvas/Btn/SignIn");
        game.Do("wait 0.1");
        Assert.True(game.Active("Canvas/SignLayer"));
        // Today stands on row 14, named Day 15, with Day 1 at row 0. This is the row the wrap case
        // claims from signDay 14 before wrapping to 0.
        Assert.Equal("Today", game.Text(Day + "[14]/Text"));
        Assert.Equal("Day 1", game.Text(Day + "[0]/Text"));
        Assert.Equal("Day 15", game.Text("Canvas/SignLayer/name"));
        // The claim refuses, close works, and nothing is granted or saved.
        Assert.Contains("not interactable", game.Do("click Canvas/SignLayer/claim"));
        Assert.Contains("clicked", game.Do("click Canvas/SignLayer/close"));
        Assert.False(game.Active("Canvas/SignLayer"));
        Assert.Equal(0, PlayerPrefs.GetInt("signDay"));
        Assert.Equal(0, PlayerPrefs.GetInt("gunCount"));
    }

    [Fact]
    public void SignInWrapsAfterDayFifteen()
    {
        Game game = new Game(() =>
        {
            Game.Played();
            // Last signed in on 31 December of the previous year, with signDay 14.
            PlayerPrefs.SetString("DataTime", new DateTime(DateTime.Now.Year - 1, 12, 31).ToString("yyyy:MM:dd"));
            PlayerPrefs.SetInt("signDay", 14);
        });
        game.Do("wait 1");
        Assert.True(game.Active("Canvas/SignLayer"));
        Assert.Equal("Today", game.Text(Day + "[14]/Text"));
        Assert.Equal("Day 14", game.Text(Day + "[13]/Text"));
        // Day 15 grants three guns, wraps signDay to 0 and saves today's date.
        game.Do("click Canvas/SignLayer/claim");
        Assert.Equal(3, PlayerPrefs.GetInt("gunCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("signDay"));
        Assert.Equal(Today, PlayerPrefs.GetString("DataTime"));
    }

    [Fact]
    public void WheelSpinsComeOnceADayFromVideosAndFromTimePlayed()
    {
        Game game = new Game(() =>
        {
            Game.Played();
            PlayerPrefs.SetString("DataTime", Today);
            // The wheel was last refilled yesterday, with 9 videos counted.
            PlayerPrefs.SetString("RotoDataTime", DateTime.Now.AddDays(-1).ToString("yyyy:MM:dd"));
            PlayerPrefs.SetInt("RotoDataTimeVideo", 9);
        });
        game.Do("wait 0.5");
        // The start adds the day's spin (rotoCount 1) and resets the video count to 0; RotoBood
        // changes nothing here.
        Assert.Equal(1, PlayerPrefs.GetInt("rotoCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("RotoDataTimeVideo"));
        game.Do("send Canvas RotoBood");
        Assert.Equal(1, PlayerPrefs.GetInt("rotoCount"));

        // Per SeeVidio: videos 1-3 add one spin each (1 → 4), videos 4-9 add none, the tenth adds
        // ten (→ 14) and the eleventh adds none.
        int[] after = { 2, 3, 4, 4, 4, 4, 4, 4, 4, 14, 14 };
        foreach (int count in after)
        {
            game.Do("send Canvas SeeVidio");
            Assert.Equal(count, PlayerPrefs.GetInt("rotoCount"));
        }

        // Play time is stamped 11 minutes ago with "HH:mm:ss", where ':' is again the culture's
        // separator. 600 s more adds one spin (14 → 15), which the panel then shows.
        PlayerPrefs.SetString("RotoDataTimeLineTime", DateTime.Now.AddMinutes(-11).ToString("HH:mm:ss"));
        game.Do("wait 600");
        Assert.Equal(15, PlayerPrefs.GetInt("rotoCount"));
        game.Do("click Canvas/Btn/Wheel");
        Assert.Equal("Remaining times : 15", game.Text("Canvas/Award/count"));
    }

    [Fact]
    public void TutorialStepsGateTheButtons()
    {
        // Tutorial at saved step 4, without the rest of a played save.
        Game game = new Game(() =>
        {
            PlayerPrefs.SetInt("fristLogo", 10);
            PlayerPrefs.SetInt("arrShowCount", 4);
            PlayerPrefs.SetInt("NewGuide", 4);
            PlayerPrefs.SetInt("NewGuild", 10);
        });
        game.Do("wait 0.5");
        // Gun, green, red, sign-in and wheel are hidden; shop, achievement and settings refuse
        // clicks.
        foreach (string hidden in new[] { "Gun", "Green", "Red", "SignIn", "Wheel" })
        {
            Assert.False(game.Active("Canvas/Btn/" + hidden));
        }
        foreach (string off in new[] { "ShopTab", "AchieveTab", "Settings" })
        {
            Assert.Contains("not interactable", game.Do("click Canvas/Btn/" + off));
        }
        // The upgrade tab opens, and at this step the blank area doesn't close it; after one next,
        // it does.
        game.Do("click Canvas/Btn/UpgradeTab");
        Assert.True(game.Active("Canvas/Btn/UpgradeTab/on"));
        game.Do("click Canvas/Btn/Scroll/Blank");
        Assert.True(game.Active("Canvas/Btn/UpgradeTab/on"));
        game.Do("click Canvas/NewGuide/next");
        game.Do("click Canvas/Btn/Scroll/Blank");
        Assert.False(game.Active("Canvas/Btn/UpgradeTab/on"));

        // One more next shows the wheel, still hides the gun, and leaves the upgrade tab unable to
        // open.
        game.Do("click Canvas/NewGuide/next");
        Assert.True(game.Active("Canvas/Btn/Wheel"));
        Assert.False(game.Active("Canvas/Btn/Gun"));
        game.Do("click Canvas/Btn/UpgradeTab");
        Assert.False(game.Active("Canvas/Btn/UpgradeTab/on"));

        // step labels each click from 8 on: the gun shows from 11, green from 13, sign-in from 16,
        // and red and an interactable shop from 17. The show output is searched for the shop's
        // interactable line.
        for (int step = 8; step <= 17; step++)
        {
            game.Do("click Canvas/NewGuide/next");
            Assert.Equal(step >= 11, game.Active("Canvas/Btn/Gun"));
            Assert.Equal(step >= 13, game.Active("Canvas/Btn/Green"));
            Assert.Equal(step >= 16, game.Active("Canvas/Btn/SignIn"));
            Assert.Equal(step >= 17, game.Active("Canvas/Btn/Red"));
            Assert.Equal(step >= 17, game.Do("show").Contains("Canvas/Btn/ShopTab interactable"));
        }
        // The click after 17 saves 18.
        game.Do("click Canvas/NewGuide/next");
        Assert.Equal(18, PlayerPrefs.GetInt("NewGuide"));
    }

    [Fact]
    public void NewBadgesShowWhileAnUpgradeIsAffordableOrAnAchievementClaimable()
    {
        // 60 money covers row 0's price of 50 and row 6 can be claimed, so both badges show.
        Game game = Start(60, ("achieveCount6", 1));
        game.Do("wait 1");
        Assert.True(game.Active("Canvas/Btn/UpgradeTab/new"));
        Assert.True(game.Active("Canvas/Btn/AchieveTab/new"));

        // Buying leaves 10, under any price. The second's wait lets the upgrade badge turn off,
        // while the achievement badge stays.
        game.Do("click Canvas/Btn/UpgradeTab");
        game.Do("click " + Arr + "[0]/buy");
        game.Do("wait 1");
        Assert.False(game.Active("Canvas/Btn/UpgradeTab/new"));
        Assert.True(game.Active("Canvas/Btn/AchieveTab/new"));

        // Claiming row 6 clears the last badge.
        game.Do("click Canvas/Btn/AchieveTab");
        game.Do("click " + Achieve + "[6]/claim");
        game.Do("wait 1");
        Assert.False(game.Active("Canvas/Btn/AchieveTab/new"));
    }
}
