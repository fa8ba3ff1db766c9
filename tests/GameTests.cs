/*
 * Drives the example's shop and level scenes end to end by feeding text commands to Host.Run, then
 * reading object visibility, text, scrollbar size, transforms, saved prefs and static values. Each
 * test gets a fresh instance, so the constructor resets prefs, loads scene 0 and restores network
 * reachability before anything runs. The helpers look objects up by name through Host.Find. Sounds
 * are checked as lines written to the captured console output. Parallel runs are disabled because
 * the engine state is shared and static.
 */
using System;
using System.IO;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the shop and the level do, through the example's scenes and the commands it feeds.
/// The engine's state is static, so each test starts from DeleteAll and an empty scene.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything written to the console during one test, so assertions can search it for
    /// lines such as "sound: tap".
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Engine.Load(0);
        // Tests start online; the "offline" command is how a test drops the connection.
        Engine.SetReachable(true);
        // Redirects the console for this test only, since each test builds its own writer.
        Console.SetOut(output);
    }

    /// <summary>
    /// Runs the commands in order, so a "wait" only advances time after the clicks before it.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    static bool Shown(string name)
    {
        return Host.Find(name).activeInHierarchy;
    }

    static string Text(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    static float Bar(string name)
    {
        return Host.Find(name).GetComponent<Scrollbar>().size;
    }

    static string[] ShownBalls()
    {
        // Checks the twenty names ball0 to ball19 and returns the visible ones in index order, so
        // one page should give exactly one name.
        return Enumerable.Range(0, 20).Select(k => "ball" + k).Where(Shown).ToArray();
    }

    [Fact]
    public void OpeningTheShopShowsOnlyTheFirstBallAndHidesPopUpsAndBuy()
    {
        Run("shop");
        Assert.Equal(new[] { "ball0" }, ShownBalls());
        Assert.True(Shown("next") && Shown("select"));
        Assert.False(Shown("previous") || Shown("buy") || Shown("sorrypop") || Shown("internetpop") || Shown("videopop"));
    }

    [Fact]
    public void PagingShowsOneBallWithBuyOrSelectAndHidesTheButtonAtEachEnd()
    {
        // The pref key runs one ahead of the page: "ball3" marks the ball on page 2 as owned,
        // which is why page 1 shows buy and page 2 shows select.
        PlayerPrefs.SetInt("ball3", 1);
        Run("shop", "click next");
        Assert.Equal(new[] { "ball1" }, ShownBalls());
        Assert.True(Shown("buy") && Shown("previous"));
        Assert.False(Shown("select"));
        Run("click next");
        Assert.True(Shown("select"));
        Assert.False(Shown("buy"));
        // Seventeen more clicks move from page 2 to the last page, 19.
        for (int k = 2; k < 19; k++)
        {
            Run("click next");
        }
        Assert.Equal(new[] { "ball19" }, ShownBalls());
        Assert.False(Shown("next"));
        // Nineteen clicks lead back from page 19 to page 0.
        for (int k = 19; k > 0; k--)
        {
            Run("click previous");
        }
        Assert.Equal(new[] { "ball0" }, ShownBalls());
        Assert.False(Shown("previous"));
        Assert.True(Shown("next") && Shown("select"));
    }

    [Fact]
    public void AHiddenButtonDoesNotReact()
    {
        // On page 0 the previous button is hidden, so the click changes nothing and no tap sound
        // is written.
        Run("shop", "click previous", "wait 0.1");
        Assert.Equal(new[] { "ball0" }, ShownBalls());
        Assert.DoesNotContain("sound: tap", output.ToString());
    }

    [Fact]
    public void ALockedBallsPriceCountsUpInAboutOneSecond()
    {
        Run("shop", "click next", "wait 0.5");
        // Half a second in, the price is still counting, so it lies strictly between 1 and the
        // final 50.
        Assert.InRange(int.Parse(Text("price")), 1, 49);
        Run("wait 1");
        Assert.Equal("50", Text("price"));
    }

    [Fact]
    public void BuyingNeedsEnoughCoinsAndTheSorryPopUpClosesWithOk()
    {
        // 40 coins is below the 50 price, so the purchase must fail and leave both coins and pref
        // untouched.
        GlobalValue.totalCoin = 40;
        Run("shop", "click next", "click buy", "wait 0.4");
        Assert.True(Shown("sorrypop") && Shown("buy"));
        Assert.Equal(0, PlayerPrefs.GetInt("ball2"));
        Assert.Equal(40, GlobalValue.totalCoin);
        Run("click ok", "wait 0.4");
        Assert.False(Shown("sorrypop"));
        // With 60 coins the 50 price goes through, leaving 10.
        GlobalValue.totalCoin = 60;
        Run("click buy", "wait 0.4");
        Assert.Equal(1, PlayerPrefs.GetInt("ball2"));
        Assert.Equal(10, GlobalValue.totalCoin);
        Assert.True(Shown("select"));
        Assert.False(Shown("buy"));
    }

    [Fact]
    public void TheNextLockedBallShowsItsPriceAfterAPurchase()
    {
        // Exactly 50 coins buys page 1 and leaves 0; the next locked ball's price counts up to
        // 100.
        GlobalValue.totalCoin = 50;
        Run("shop", "click next", "click buy", "wait 0.4", "click next");
        Assert.True(Shown("price"));
        Run("wait 1.5");
        Assert.Equal("100", Text("price"));
    }

    [Fact]
    public void SelectingAnOwnedBallChoosesItAndClosesTheShop()
    {
        PlayerPrefs.SetInt("ball3", 1);
        Run("shop", "click next", "click next", "click select", "wait 0.4");
        Assert.Equal(2, GlobalValue.carNumber);
        Assert.False(Shown("shop"));
    }

    [Fact]
    public void BackClosesTheShopAfterItsDelayAndEscapeAtOnce()
    {
        // Back waits before closing, so the shop is still shown until the 0.4 second wait has
        // passed.
        Run("shop", "click back");
        Assert.True(Shown("shop"));
        Run("wait 0.4");
        Assert.False(Shown("shop"));
        Run("shop", "key escape");
        Assert.False(Shown("shop"));
    }

    [Fact]
    public void AWatchedVideoAddsTheRewardAndCancelClosesTheOffer()
    {
        Run("shop", "click plus", "wait 0.4");
        Assert.True(Shown("videopop"));
        Run("click play", "wait 0.4");
        // Coins start at zero after the constructor, so the total equals one video reward.
        Assert.Equal(AdsCotroller.videoReward, GlobalValue.totalCoin);
        Run("click cancel", "wait 0.4");
        Assert.False(Shown("videopop"));
    }

    [Fact]
    public void WithoutANetworkPlusOpensTheNoConnectionPopUpAndNoVideoPlays()
    {
        Run("shop", "offline", "click plus", "wait 0.4");
        Assert.True(Shown("internetpop"));
        Assert.False(Shown("videopop"));
        Run("click ok_internet", "wait 0.4");
        Assert.False(Shown("internetpop"));
        // Calling the reward check directly while offline must still leave the coins at zero.
        AdsCotroller.isshowvideo();
        Assert.Equal(0, GlobalValue.totalCoin);
    }

    [Fact]
    public void TheTotalCoinsShowInTheShopAndInTheLevel()
    {
        GlobalValue.totalCoin = 70;
        Run("shop");
        Assert.Equal("70", Text("coins"));
        Run("level 2");
        Assert.Equal("70", Text("coins"));
    }

    [Fact]
    public void TheBarsFillTowardTheValuesOfTheBallOnShowAndRestartOnAPage()
    {
        Run("shop", "wait 1");
        // After one second the bars hold ball0's values. Paging resets speed to 0, then it fills
        // toward ball1's 0.335 and 0.87.
        Assert.Equal(0.3f, Bar("speed"), 3);
        Assert.Equal(0.9f, Bar("handling"), 3);
        Run("click next", "wait 0.02");
        Assert.Equal(0f, Bar("speed"));
        Run("wait 1");
        Assert.Equal(0.335f, Bar("speed"), 3);
        Assert.Equal(0.87f, Bar("handling"), 3);
    }

    [Fact]
    public void TheLevelShowsItsNumberAndTheTutorialOnTheFirstLaunchOnly()
    {
        // Loading level 3 shows the label "Level 2". The tutorial appears only on the first load
        // and is gone after 3.7 seconds.
        Run("level 3");
        Assert.Equal("Level 2", Text("level"));
        Assert.True(Shown("tutorial"));
        Run("wait 3.7");
        Assert.False(Shown("tutorial"));
        Run("level 3");
        Assert.False(Shown("tutorial"));
    }

    [Fact]
    public void PickingUpACoinAddsTenReportsTheScoreAndShowsGold()
    {
        // A coin adds 10, posts 10 to the coins leaderboard and is removed. A gold effect appears
        // at (1.5, -2, 89) and disappears within 0.6 seconds.
        Run("level 2", "hit coin1");
        Assert.Equal(10, GlobalValue.totalCoin);
        Assert.Equal(10, GameServices.GetLeaderboardByName("leaderboard_coins").score);
        Assert.Contains("sound: coin", output.ToString());
        Assert.Null(Host.Find("coin1"));
        Assert.Equal(new Vector3(1.5f, -2, 89), Host.Find("gold").transform.position);
        Run("wait 0.6");
        Assert.Null(Host.Find("gold"));
    }

    [Fact]
    public void TouchingABallShowsTheChosenBallsEffect()
    {
        GlobalValue.carNumber = 3;
        Run("level 2", "hit ball1");
        Assert.Contains("sound: touch", output.ToString());
        Assert.Equal(new Vector3(1.5f, -2, 89), Host.Find("ballss").transform.position);
        Run("wait 0.6");
        Assert.Null(Host.Find("ballss"));
    }

    [Fact]
    public void OnlyThePlayerPicksUpCoinsAndTouchesBalls()
    {
        Run("level 2");
        // Collisions with the circle instead of the player must neither collect the coin nor spawn
        // the ball effect.
        Engine.Collide(Host.Find("coin1"), Host.Find("circle"));
        Engine.Collide(Host.Find("ball1"), Host.Find("circle"));
        Run("wait 0.1");
        Assert.Equal(0, GlobalValue.totalCoin);
        Assert.NotNull(Host.Find("coin1"));
        Assert.Null(Host.Find("ballss"));
    }

    [Fact]
    public void TheCircleTurnsTwoDegreesAFrame()
    {
        Run("level 2");
        // One frame runs on load: 0 minus 2 wraps to 358. The 0.1 second wait runs five 0.02
        // second frames, which gives 358 - 10 = 348.
        Assert.Equal(358, Host.Find("circle").transform.eulerAngles.z);
        Run("wait 0.1");
        Assert.Equal(348, Host.Find("circle").transform.eulerAngles.z);
    }

    [Fact]
    public void AButtonTapPlaysItsSoundAndPunchesItsScaleBack()
    {
        Run("shop", "click next", "wait 0.1");
        Assert.Contains("sound: tap", output.ToString());
        // Mid-tap the scale differs from 1. After 0.8 seconds it is back to exactly (1, 1, 1).
        Assert.NotEqual(1f, Host.Find("next").transform.localScale.x);
        Run("wait 0.8");
        Assert.Equal(new Vector3(1, 1, 1), Host.Find("next").transform.localScale);
    }
}
