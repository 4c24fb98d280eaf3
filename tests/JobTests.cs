/*
 * Tests the game's behaviour through the same path as the console player. The constructor clears
 * PlayerPrefs and loads a new scene, and each test then presses commands with Program.Press,
 * advances simulated time, and checks script fields and label texts. A press goes through the
 * registered button, so a button that cannot be pressed does nothing. Each press ends with two
 * zero-length frames, so labels already hold their recomputed values. Load rebuilds the scene
 * without clearing PlayerPrefs, which lets the restore tests see what the previous scene saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, each on a fresh scene built by Scene.Load from cleared PlayerPrefs.
public class JobTests
{
    /// <summary>
    /// Holds the Reset returned by Scene.Load, through which tests reach every script and label.
    /// Each Load replaces it.
    /// </summary>
    Reset game;

    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts from an empty store and a
    /// new scene.
    /// </summary>
    public JobTests()
    {
        // Clearing comes before Load, so the first frame's Awake and Start run with no saved
        // values.
        PlayerPrefs.DeleteAll();
        Load();
    }

    void Load()
    {
        game = Scene.Load();
        // One zero-length frame runs Awake, Start and the first Update, as Program.Main does
        // before its first printout.
        Engine.Frame(0);
    }

    /// <summary>
    /// Ignores Program.Press's result, so a misspelled command would pass silently.
    /// </summary>
    static void Press(string command, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Program.Press(command);
        }
    }

    /// <summary>
    /// Uses one-second frames, so a coroutine waiting on WaitForSeconds resumes at most once per
    /// frame. Pressing the empty command then runs two more frames with no button, so the texts
    /// catch up.
    /// </summary>
    static void Seconds(int seconds)
    {
        for (int i = 0; i < seconds; i++)
        {
            Engine.Frame(1);
        }
        Program.Press("");
    }

    [Fact]
    public void Start_ShowsDefaults()
    {
        Assert.Equal("  0", game.click.moneyDisplay.text);
        Assert.Equal("  1.00", game.click.ClickRateText.text);
        Assert.Equal("Lvl:1   0.00/100.00", game.exp.lvltext.text);
        Assert.Equal("x 1", game.AdSystem.adDisplay.text);
        Assert.Equal(" 0.00", game.MoneyPerSecondSystem.mpsText.text);
        // Shop 1 costs 50, the first entry of shopCosts in Scene.
        Assert.Equal("<color=#0b5e08>50</color>", game.sUpgrade[0].costInfo.text);
    }

    [Fact]
    public void Click_AddsMoneyTotalsAndExp()
    {
        Press("click");
        Assert.Equal("  1", game.click.moneyDisplay.text);
        Assert.Equal(1, game.click.totalMoneyM);
        Assert.Equal(1, game.click.totalClicks);
        Assert.Equal(1, game.exp.exp);
    }

    [Fact]
    public void LevelUp_AtRequirement_RaisesBonuses()
    {
        Press("click", 99);
        Assert.Equal(1, game.exp.lvl);
        Press("click");
        // The 100th click meets the requirement of 100 shown before, so level 2 starts at zero
        // experience.
        Assert.Equal("Lvl:2   0.00/146.41", game.exp.lvltext.text);
        Assert.Equal("  1.01", game.click.ClickRateText.text);
        Assert.Equal("<color=#733585>+1.01</color>", game.uManager[0].incInfo.text);
        Assert.Equal("<color=#0B5E08>+1.01</color>", game.iManage[0].incInfo.text);
        Press("click");
        Assert.Equal(1.02f, game.exp.exp);
        Assert.Equal("EXP per click: 1.02", game.exp.crtext.text);
    }

    [Fact]
    public void Upgrade_CostsGreenAndRaisesClickValue()
    {
        Press("free");
        Press("upgrade 1");
        // Free gives a million of each money. Upgrade 1 costs 10 green, so 1000000 − 10 = 999990.
        // The click value becomes 1 + 1 = 2.00.
        Assert.Equal(999990, game.click.moneyG);
        Assert.Equal("  2.00", game.click.ClickRateText.text);
        Assert.Equal(1, game.click.contadorG);
        Assert.Equal(" <color=#0B5E08>12</color>", game.uManager[0].costInfo.text);
    }

    [Fact]
    public void TenthAndTwentyFifthPurchases_RaiseCostFactorAndIncrement()
    {
        Press("free");
        Press("upgrade 1", 10);
        Press("item 1", 10);
        Assert.Equal(" <color=#0B5E08>44</color>", game.uManager[0].costInfo.text);
        Assert.Equal(" <color=#733585>44</color>", game.iManage[0].costInfo.text);
        Press("upgrade 1", 15);
        Press("item 1", 15);
        Assert.Equal("<color=#733585>+2.00</color>", game.uManager[0].incInfo.text);
        Assert.Equal("<color=#0B5E08>+2.00</color>", game.iManage[0].incInfo.text);
    }

    [Fact]
    public void PurchasesThatCannotBePaid_ChangeNothing()
    {
        // With no money every purchase button is disabled, so a press would do nothing. The test
        // calls the purchase methods directly, to check that the methods themselves refuse.
        foreach (string command in new[] { "upgrade 1", "item 1", "shop 1", "shop2 1" })
        {
            Assert.False(Scene.buttons[command].interactable);
        }
        game.uManager[0].PurchasedUpgrade();
        game.iManage[0].PurchasedItem();
        game.sUpgrade[0].ShopUpgrades();
        game.sUpgrade2[0].ShopUpgrades();
        // Runs the Update methods once, so any change a purchase made would show up in the fields
        // checked next.
        Engine.Frame(0);
        Assert.Equal(0, game.click.contadorG);
        Assert.Equal(0, game.click.contadorM);
        Assert.Equal(1, game.click.moneyperclick);
        Assert.Equal(0, game.iManage[0].mps);
        Assert.True(game.sUpgrade[0].gameObject.activeSelf);
        Assert.True(game.sUpgrade2[0].gameObject.activeSelf);
    }

    [Fact]
    public void Item_CostsPurpleAndAddsMoneyPerSecond()
    {
        Press("free");
        Press("item 1");
        // Item 1 costs 10 purple: 1000000 − 10 = 999990. Its power of 1 becomes 1 per second.
        Assert.Equal(999990, game.click.moneyM);
        Assert.Equal(1, game.iManage[0].mps);
        Assert.Equal(1, game.click.contadorM);
        Assert.Equal(" <color=#733585>12</color>", game.iManage[0].costInfo.text);
    }

    [Fact]
    public void MoneyPerSecond_TicksTimesAdMultiplier()
    {
        Press("free");
        Press("item 1");
        Seconds(1);
        // One second with item 1 adds 1 green. After the ad doubles the multiplier, the next
        // second adds 2, so the total is 1000003 and totalMoneyG is 1 + 2 = 3.
        Assert.Equal(1000001, game.click.moneyG);
        Press("ad");
        Seconds(1);
        Assert.Equal(1000003, game.click.moneyG);
        Assert.Equal(3, game.click.totalMoneyG);
        Assert.Equal(" 2.00", game.MoneyPerSecondSystem.mpsText.text);
    }

    [Fact]
    public void ShopUpgrade_DoublesIncrementAndHides()
    {
        Press("free");
        Press("shop 1");
        // The shop costs its 50 in green, doubles upgrade 1's increment from 1 to 2, and hides its
        // own object.
        Assert.Equal(999950, game.click.moneyG);
        Assert.Equal("<color=#733585>+2.00</color>", game.uManager[0].incInfo.text);
        Assert.False(game.sUpgrade[0].gameObject.activeSelf);
    }

    [Fact]
    public void ShopUpgrade2_DoublesItemIncrementAndHides()
    {
        Press("free");
        Press("shop2 1");
        Assert.Equal(999950, game.click.moneyM);
        Assert.Equal("<color=#0B5E08>+2.00</color>", game.iManage[0].incInfo.text);
        Assert.False(game.sUpgrade2[0].gameObject.activeSelf);
    }

    [Fact]
    public void Ad_RaisesMultiplierUpToFourThenRunsOut()
    {
        Press("ad");
        Assert.Equal("x 2", game.AdSystem.adDisplay.text);
        Assert.Equal("Time Left: \n00:15:00", game.AdSystem.timeLeft.text);
        // 00:15:00 is 900 seconds. After 351 seconds, 549 remain, which is 00:09:09.
        Seconds(351);
        Assert.Equal("Time Left: \n00:09:09", game.AdSystem.timeLeft.text);
        Press("ad", 3);
        Assert.Equal("x 4", game.AdSystem.adDisplay.text);
        Assert.Equal("Time Left: \n00:39:09", game.AdSystem.timeLeft.text);
        // 00:39:09 is exactly 2349 seconds, so the timer reaches zero while the multiplier still
        // shows x 4. One more second drops it to x 1.
        Seconds(2349);
        Assert.Equal("Time Left: \n00:00:00", game.AdSystem.timeLeft.text);
        Assert.Equal("x 4", game.AdSystem.adDisplay.text);
        Seconds(1);
        Assert.Equal("x 1", game.AdSystem.adDisplay.text);
    }

    [Fact]
    public void Statistics_ShowTotals()
    {
        Press("free");
        Press("click");
        Press("upgrade 1");
        Press("item 1");
        Seconds(1);
        Assert.Equal("<color=#000000>Total Clicks - </color>1\n<color=#000000>Green money obtained - </color>1.00\n"
            + "<color=#000000>Purple money obtained - </color>1.00\n<color=#000000>Green upgrades purchased - </color>1\n"
            + "<color=#000000>Purple upgrades purchased - </color>1\n<color=#000000>Total EXP obtained - </color>1.00", game.click.Gtotales.text);
    }

    [Fact]
    public void Free_AddsAMillionOfEach()
    {
        Press("free");
        Assert.Equal("  1000000", game.click.moneyDisplay.text);
        Assert.Equal("  1000000", game.click.moneyDisplay2.text);
    }

    [Fact]
    public void Reset_BringsBackStartValuesAndHiddenShops()
    {
        Press("free");
        Press("click", 100);
        Press("upgrade 1");
        Press("item 1");
        Press("shop 1");
        Press("ad");
        // Reset must restore the starting values and make the hidden shop 1 active again. The
        // reload afterwards checks that the saved state is the reset one too.
        Press("reset");
        Assert.True(game.sUpgrade[0].gameObject.activeSelf);
        Assert.Equal(0, game.click.moneyG);
        Assert.Equal(0, game.click.totalClicks);
        Assert.Equal(0, game.uManager[0].count);
        Assert.Equal(1, game.uManager[0].multIncrement);
        Assert.Equal(0, game.iManage[0].mps);
        Assert.Equal(1, game.exp.lvl);
        Assert.Equal(1, game.AdSystem.adMultiplier);
        Assert.Equal(0, game.AdSystem.timer);
        Load();
        Assert.Equal("  0", game.click.moneyDisplay.text);
        Assert.True(game.sUpgrade[0].gameObject.activeSelf);
    }

    [Fact]
    public void Progress_IsRestoredInANewScene()
    {
        Press("free");
        Press("click", 100);
        Press("upgrade 1");
        Press("item 2");
        Press("shop 2");
        Press("ad");
        Seconds(2);
        // Load does not clear PlayerPrefs, so the new scene starts from whatever the scripts
        // stored during the presses above.
        Load();
        Assert.Equal(1000000, game.click.moneyM);
        Assert.Equal(100, game.click.totalClicks);
        Assert.Equal(2, game.exp.lvl);
        Assert.Equal(2, game.AdSystem.adMultiplier);
        Assert.Equal(54000 - 120 - 60, game.AdSystem.timer);
        // Upgrade 1's cost after one purchase is 12, as in the upgrade test, and it comes back
        // after the reload.
        Assert.Equal(" <color=#0B5E08>12</color>", game.uManager[0].costInfo.text);
        // 5.05 is item 2's power of 5 times the 1.01 that level 2 gave, as in the level-up test.
        Assert.Equal(5.05f, game.iManage[1].mps);
        // Shop 2 was bought before the reload and stays hidden after it.
        Assert.False(game.sUpgrade[1].gameObject.activeSelf);
    }

    [Fact]
    public void Console_PressesCommandsAndSavesOnQuit()
    {
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        // Main reads these lines until quit. "upgrade 3" is unknown because Scene builds only
        // tiers 1 and 2. The empty line is a valid press of no button and prints the scene again.
        System.Console.SetIn(new StringReader("free\nupgrade 3\ndance\n\nquit\n"));
        Program.Main();
        // Console.SetOut changed the output for the whole process, so standard output is restored
        // for later tests.
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("Purple money: 1000000", output.ToString());
        Assert.Contains("Unknown command: upgrade 3\nUnknown command: dance\n", output.ToString());
        // Main calls PlayerPrefs.Save on quit, which writes the store to PlayerPrefs.txt with a
        // tab between each key and its value.
        Assert.Contains("DineroM\t1000000", File.ReadAllText("PlayerPrefs.txt"));
        // Deletes the file so that no later run starts with a saved store.
        File.Delete("PlayerPrefs.txt");
    }
}
