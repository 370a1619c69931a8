/*
 * Plays runs through the Play helpers and checks the player, the level segments, the HUD digits,
 * the finish panel, and the ad and leaderboard managers. Play.RunTo steps frames until a given x
 * or the end of the run, tapping the right half at each listed x, so the jump positions passed in
 * decide which obstacle ends a run. Leaderboard submissions and interstitials shown are reached
 * through GetInstance and may hold counts from earlier runs, so they are read before acting and
 * compared as differences.
 */
using System.Collections.Generic;
using System.Linq;
using Runner;
using UnityEngine;
using Xunit;

/// <summary>
/// The run: play, taps, score, pickups, track, game over, restart, resurrect, pause and ads.
/// Segments lie at x -10, 0, 10 and 20: apples; a crash block, an apple and a wall ahead at 5; an
/// apple and a crate at 15; a bomb at 23 and a gap from 26 to 28.5.
/// </summary>
public class RunTests
{
    static Core Core
    {
        get { return Core.GetInstance(); }
    }

    [Fact]
    public void PlayStartsTheRun()
    {
        Play.Launch();
        Play.Click("Play");

        Assert.True(Core.GameCamera.activeSelf);
        Assert.False(Core.MenuCamera.activeSelf);
        Assert.False(Play.Active("finish") || Play.Active("gui_pause") || Play.Active("gui_bay"));
        Assert.Equal("0", Play.Text("green_count"));
        Assert.Equal("blue_5", Play.Sprite("click_num_1"));
        Assert.Equal(new[] { -10f, 0, 10, 20 }, RLevel.myAddress.listStec.Where(s => s.gameObject.activeSelf).Select(s => s.transform.position.x));
        Assert.True(Play.Player.isRun);
        // Start x is -8.53, as checked after Restart below; 0.3 s after the click the player is
        // already past it.
        Assert.True(Play.X > -8.53f);
        AudioSource music = SoundsController.GetInstance().audioBackCircleSource;
        Assert.Equal("runCircleBack", music.clip.name);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void TapsJumpOnTheRightDoubleJumpAndDropOnTheLeft()
    {
        Play.Launch();
        Play.Click("Play");
        Play.Wait(1.5f);

        // x 1500 on the 1920-wide screen is the right half. A jump sets velocity y to exactly 6
        // and spends one basket tap, 5000 to 4999, shown as blue_4.
        Play.Tap(1500, 500);
        Assert.Equal(6, Play.Body.velocity.y);
        Assert.Equal(4999, Core.basketClick);
        Assert.Equal("blue_4", Play.Sprite("click_num_1"));
        Play.Wait(0.3f);
        Play.Tap(1500, 500);
        Assert.Equal(6, Play.Body.velocity.y);
        Assert.True(Play.Active("jampEffect(Clone)"));
        Play.Wait(0.2f);
        // A tap on the left half at x 300 drives the player down at -6.
        Play.Tap(300, 500);
        Assert.Equal(-6, Play.Body.velocity.y);
    }

    [Fact]
    public void TapsInTheTopRightCornerDoNotJump()
    {
        Play.Launch();
        Play.Click("Play");
        Play.Wait(1.5f);

        // Within 15 % of the top, or 11 % of the right edge above 25 % down, a tap is no jump.
        foreach (Vector2 tap in new[] { new Vector2(1900, 1070), new Vector2(1000, 1000), new Vector2(1900, 900) })
        {
            // On the 1920 by 1080 screen, the top 15 % is y above 918, the right 11 % is x above
            // about 1709, and 25 % down is y 810. (1900,1070) and (1000,1000) fall in the top band
            // and (1900,900) in the right band; (1900,700) is below that band and jumps.
            Play.Tap(tap.x, tap.y);
            Assert.True(Play.Body.velocity.y < 1);
        }
        Play.Tap(1900, 700);
        Assert.Equal(6, Play.Body.velocity.y);
        // All four taps, the three refused ones included, take a basket tap: 5000 - 4 = 4996.
        Assert.Equal(4996, Core.basketClick);
    }

    [Fact]
    public void BootsTapsAreSpentBeforeTheBasketWithASingleJump()
    {
        Play.Launch();
        // Set before Play so the counter starts at blue_3 from the boots rather than the basket.
        Core.bootsClick = 3;
        Play.Click("Play");
        Assert.Equal("blue_3", Play.Sprite("click_num_1"));
        Play.Wait(1.5f);

        Play.Tap(1500, 500);
        Assert.Equal(6, Play.Body.velocity.y);
        Assert.Equal("blue_2", Play.Sprite("click_num_1"));
        Play.Wait(0.3f);
        Play.Tap(1500, 500);
        // While boots last, a second tap gives no second jump: velocity stays below 6 and
        // JumpIsOneOrTwo is 1.
        Assert.True(Play.Body.velocity.y < 6);
        Assert.Equal(1, Play.Player.JumpIsOneOrTwo);
        Play.Wait(0.1f);
        Play.Tap(1500, 500);
        // After the third tap the boots are at 0, the basket is untouched at 5000 and the counter
        // shows blue_5 again; this tap is a second jump.
        Assert.Equal(6, Play.Body.velocity.y);
        Assert.Equal(2, Play.Player.JumpIsOneOrTwo);
        Assert.Equal(0, Core.bootsClick);
        Assert.Equal(5000, Core.basketClick);
        Assert.Equal("blue_5", Play.Sprite("click_num_1"));
    }

    [Fact]
    public void DistanceScoreCountsEachTwoUnitsOnTheHudDigits()
    {
        Play.Launch();
        Play.Click("Play");
        // Digits are read most significant first, score_num_4 down to score_num_1.
        int shown = Play.Number("score_num_4", "score_num_3", "score_num_2", "score_num_1");
        float lastX = Play.X;
        var gaps = new List<float>();
        bool jumped = false;

        while (Play.X < 14)
        {
            // One jump at 3.5 clears the wall ahead at 5 so the run can reach 14.
            if (!jumped && Play.X >= 3.5f)
            {
                Host.Tap(1500, 500);
                jumped = true;
            }
            Host.Frame();
            if (Play.Number("score_num_4", "score_num_3", "score_num_2", "score_num_1") != shown)
            {
                Assert.Equal(shown + 1, Play.Number("score_num_4", "score_num_3", "score_num_2", "score_num_1"));
                shown++;
                gaps.Add(Play.X - lastX);
                lastX = Play.X;
            }
        }

        Assert.True(shown >= 10);
        // The first gap runs from the start x, not from a step, so it is skipped; the rest must be
        // 2 to 2.2, leaving room for a frame of overshoot.
        Assert.All(gaps.Skip(1), gap => Assert.InRange(gap, 2f, 2.2f));
    }

    [Fact]
    public void ApplesAreCountedByColourAndTheBasketDoublesThem()
    {
        Play.Launch();
        Core.basketClick = 2;
        Play.Click("Play");

        Play.RunTo(-1.2f);
        Assert.Equal("1", Play.Text("green_count"));
        TextMesh effect = Host.Find("MoveUpApple(Clone)").GetComponent<TextMesh>();
        Assert.Equal("+1", effect.text);
        // A green pickup shows +1 in a colour whose green channel is 0.59.
        Assert.Equal(0.59f, effect.color.g);

        Play.Tap(1900, 1070);
        Assert.True(RHUD.GetInstance().isBasketOpen);
        Play.RunTo(3);
        Assert.Equal("3", Play.Text("green_count"));
        // After the basket opens, the run to x 3 takes green from 1 to 3 and blue to 2, and Core's
        // green total matches the text.
        Assert.Equal("2", Play.Text("blue_count"));
        Assert.Equal("0", Play.Text("red_count"));
        Assert.Equal(3, Core.greenApple);
    }

    [Fact]
    public void ACrashBlockBlinksForThreeSeconds()
    {
        Play.Launch();
        Play.Click("Play");
        SpriteRenderer block = Host.Find("crash").GetComponent<SpriteRenderer>();

        Play.RunTo(1.5f);
        var alphas = new HashSet<float>();
        // Twelve frames, a fifth of a second, must see the block both hidden (alpha 0) and shown
        // (alpha 1).
        for (int i = 0; i < 12; i++)
        {
            Host.Frame();
            alphas.Add(block.color.a);
        }
        Assert.Equal(new HashSet<float> { 0, 1 }, alphas);
        Play.Wait(3);
        Assert.Equal(Color.white, block.color);
    }

    [Fact]
    public void LevelTriggersLayNewSegmentsAndEveryFifthSpeedsUp()
    {
        Play.Launch();
        Play.Click("Play");

        // Jumps at 3.5, 13.5 and 21.5 clear the wall at 5, the crate at 15 and the bomb at 23.
        // Four triggers give speed 4.5 and a segment 10 past the last, at 30.
        Play.RunTo(23, 3.5f, 13.5f, 21.5f);
        Assert.Equal(4, RLevel.myAddress.NumberStec);
        Assert.Equal(4.5f, Play.Player.speed);
        Assert.Contains(RLevel.myAddress.listStec.Skip(4), s => s.gameObject.activeSelf && s.transform.position.x == 30);
        // A jump at 24.3 crosses the gap from 26 to 28.5. The fifth trigger steps up to SPEED_2 at
        // 5 and lays a segment at 40.
        Play.RunTo(33, 24.3f);
        Assert.Equal(5, RLevel.myAddress.NumberStec);
        Assert.Equal(5f, Play.Player.speed);
        Assert.Equal(RPlayer.SpeedType.SPEED_2, Play.Player.currSpeedType);
        Assert.Contains(RLevel.myAddress.listStec, s => s.gameObject.activeSelf && s.transform.position.x == 40);
    }

    [Fact]
    public void SpeedStepsOnEveryFifthTriggerUpToTheFourthSpeed()
    {
        Play.Launch();
        Play.Click("Play");
        var speeds = new List<float>();

        foreach (int triggers in new[] { 4, 5, 6, 10, 15, 20 })
        {
            // NumberStec is set directly and SpeedUp called by hand: 4 gives 4.5, 5 gives 5, 6
            // stays at 5, 10 gives 5.5, 15 gives 6, and 20 stays at 6, the fourth speed.
            RLevel.myAddress.NumberStec = triggers;
            Play.Player.SpeedUp();
            speeds.Add(Play.Player.speed);
        }

        Assert.Equal(new[] { 4.5f, 5f, 5f, 5.5f, 6f, 6f }, speeds);
        Assert.Equal(RPlayer.SpeedType.SPEED_4, Play.Player.currSpeedType);
    }

    /// <summary>
    /// Each added jump clears one more obstacle. No jump ends at the wall (x 4 to 5), one at the
    /// crate (14 to 15), two at the bomb (22 to 23.5) and three in the gap (25.5 to 28.5). The
    /// game-over particle plays only in the first and last cases.
    /// </summary>
    [Theory]
    [InlineData(new float[0], 4, 5, true)]
    [InlineData(new[] { 3.5f }, 14, 15, false)]
    [InlineData(new[] { 3.5f, 13.5f }, 22, 23.5f, false)]
    [InlineData(new[] { 3.5f, 13.5f, 21.5f }, 25.5f, 28.5f, true)]
    public void GameOverShowsTheFinishPanelWithTheScores(float[] jumpAt, float minX, float maxX, bool deadWall)
    {
        Play.Launch();
        Play.Click("Play");
        int submitted = GoogleLiderboardManager.GetInstance().Submitted.Count;

        Play.RunTo(float.MaxValue, jumpAt);
        Assert.InRange(Play.X, minX, maxX);
        Assert.Equal(deadWall, Play.Player.particleGameOver.isPlaying);
        Play.Wait(2.1f);

        Assert.True(Play.Active("finish"));
        // The first run after a fresh launch is a new best, so the green result text shows and
        // both digit rows hold the same score.
        Assert.True(Play.Active("green_current_text"));
        Assert.False(Play.Active("red_current_text"));
        Assert.True(Core.bestScore > 0);
        Assert.Equal(Core.bestScore, Play.Number("red_num_1", "red_num_2", "red_num_3"));
        Assert.Equal(Core.bestScore, Play.Number("green_num_1", "green_num_2", "green_num_3"));
        Assert.Equal(Core.bestScore, GoogleLiderboardManager.GetInstance().Submitted.Last());
        Assert.Equal(submitted + 1, GoogleLiderboardManager.GetInstance().Submitted.Count);
        Assert.True(Play.Active("Resurrect"));
        Assert.True(Play.Body.isKinematic);
    }

    [Fact]
    public void ANewScoreNotAboveTheBestShowsTheFailedResult()
    {
        Play.Launch();
        Play.Click("Play");
        // The first run jumps twice and ends at the bomb. The second, without jumps, ends at the
        // wall, short of that best, so the best is kept and nothing is submitted.
        Play.GameOver(3.5f, 13.5f);
        int best = Core.bestScore;
        Play.Click("Restart");
        int submitted = GoogleLiderboardManager.GetInstance().Submitted.Count;

        Play.GameOver();

        Assert.Equal(best, Core.bestScore);
        Assert.True(Play.Active("red_current_text"));
        Assert.False(Play.Active("green_current_text"));
        Assert.Equal(new Color(0.82f, 0.26f, 0.15f, 1), Host.Find("red_num_1").GetComponent<SpriteRenderer>().color);
        Assert.Equal(submitted, GoogleLiderboardManager.GetInstance().Submitted.Count);
        Assert.Equal("ranFinishFail", SoundsController.GetInstance().audioSingleSource.oneShots.Last().name);
    }

    [Fact]
    public void RestartSavesAndStartsANewRunWithTheBuyPanel()
    {
        Play.Launch();
        Play.Click("Play");
        Play.GameOver();

        // Host.Click rather than Play.Click, so state is checked before any frame passes: the
        // player is back at -8.53 with no triggers counted.
        Host.Click(Host.Find("Restart"));

        Assert.Equal(Core.bestScore, PlayerPrefs.GetInt("best_distance", -1));
        Assert.False(Play.Active("finish"));
        Assert.True(Play.Player.isRun);
        Assert.Equal(-8.53f, Play.X);
        Assert.Equal(0, RLevel.myAddress.NumberStec);
        // By 1.1 s the buy panel is up, showing only the second offer.
        Play.Wait(1.1f);
        Assert.True(Play.Active("gui_bay"));
        Assert.False(Play.Active("bay_offer_1"));
        Assert.True(Play.Active("bay_offer_2"));
        Play.Click("Close");
        Assert.False(Play.Active("gui_bay"));
    }

    [Fact]
    public void TheBuyPanelOpensOnTheFirstOfEveryFiveRestarts()
    {
        Play.Launch();
        Play.Click("Play");
        var opened = new List<bool>();

        for (int i = 0; i < 6; i++)
        {
            Play.GameOver();
            Play.Click("Restart");
            // Together with Play.Click's 0.3 s this waits 1.3 s, longer than the 1.1 s after which
            // the panel was seen above.
            Play.Wait(1);
            opened.Add(Play.Active("gui_bay"));
            if (Play.Active("gui_bay"))
            {
                Play.Click("Close");
            }
        }

        // The panel opens on restarts 1 and 6, so after the first it comes back on every fifth.
        Assert.Equal(new[] { true, false, false, false, false, true }, opened);
    }

    [Fact]
    public void ResurrectRunsOnFromTheLastCheckpoint()
    {
        Play.Launch();
        Play.Click("Play");
        Play.GameOver();

        Host.Click(Host.Find("Resurrect"));

        Assert.False(Play.Active("finish"));
        Assert.Equal(0f, RHUD.GetInstance().fade.color.a);
        AudioSource music = SoundsController.GetInstance().audioBackCircleSource;
        Assert.Equal("runCircleBack", music.clip.name);
        Assert.True(music.isPlaying);
        // Back at x -1 to three decimal places, and moving right again within half a second.
        Assert.Equal(-1, Play.X, 3);
        Assert.True(Play.Player.isRun);
        Assert.False(Play.Player.isGameOver);
        Assert.False(Play.Body.isKinematic);
        Play.Wait(0.5f);
        Assert.True(Play.X > 0);
    }

    [Fact]
    public void PauseHaltsTheRunAndResumeGoesOn()
    {
        Play.Launch();
        Play.Click("Play");
        Play.Wait(1.5f);

        Play.Click("Pause");
        float x = Play.X;
        // A tap during the pause neither jumps nor spends a basket tap, and 3 s later x has not
        // changed.
        Play.Tap(1500, 500);
        Play.Wait(3);
        Assert.True(Play.Active("gui_pause"));
        Assert.Equal(x, Play.X);
        Assert.Equal(5000, Core.basketClick);
        Assert.False(Play.Player.isGameOver);

        Play.Click("Resume");
        Assert.False(Play.Active("gui_pause"));
        Assert.True(Play.X > x);
    }

    [Fact]
    public void HomeLeavesThePauseForTheMenuAndSaves()
    {
        Play.Launch();
        Play.Click("Play");
        Play.Click("Pause");

        Play.Click("Home");

        Assert.True(Core.MenuCamera.activeSelf);
        Assert.False(Core.GameCamera.activeSelf);
        Assert.True(Play.Active("menu_start"));
        Assert.Equal(1, PlayerPrefs.GetInt("version", 0));
        Assert.Equal("menuCircleBack", SoundsController.GetInstance().audioBackCircleSource.clip.name);
    }

    [Fact]
    public void EscapePausesThenGoesHomeLeavesTheShopAndQuits()
    {
        Play.Launch();
        Play.Click("Play");
        Play.Wait(1);

        // The first escape opens the pause, a second one 0.5 s later still leaves it up after 0.6
        // s, and the third goes to the menu.
        Host.Key("escape");
        Play.Wait(0.5f);
        Assert.True(Play.Active("gui_pause"));
        Host.Key("escape");
        Play.Wait(0.6f);
        Assert.True(Play.Active("gui_pause"));
        Host.Key("escape");
        Play.Wait(0.5f);
        Assert.True(Play.Active("menu_start"));

        Play.Click("Shop");
        Play.Wait(1);
        // In the shop escape returns to the menu without quitting; an escape in the menu quits on
        // the next frame.
        Host.Key("escape");
        Play.Wait(1);
        Assert.True(Play.Active("menu_start"));
        Assert.False(Host.QuitCalled);
        Play.Wait(0.1f);
        Host.Key("escape");
        Host.Frame();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void TheBannerShowsInARunAndHidesInTheMenu()
    {
        Play.Launch();
        GoogleMobileAdBanner banner = GoogleAdMobManager.GetInstance().banner1;
        Play.Click("Play");
        Play.Wait(0.5f);
        // Half a second into the run the plus button is hidden; the banner is only expected on
        // screen after 20 s.
        Assert.False(Core.PlusButton.IsShowed);

        Play.Wait(20);
        Assert.True(banner.IsOnScreen);
        Play.Click("Home");
        Play.Wait(0.5f);
        Assert.False(banner.IsOnScreen);
    }

    [Fact]
    public void AnInterstitialShowsOnEveryThirdGameOver()
    {
        Play.Launch();
        Play.Click("Play");
        int shown = GoogleAdMobManager.GetInstance().InterstitialsShown;
        var counts = new List<int>();

        for (int i = 0; i < 6; i++)
        {
            Play.GameOver();
            counts.Add(GoogleAdMobManager.GetInstance().InterstitialsShown - shown);
            Play.Click("Restart");
        }

        // Running totals after each game over: the third and sixth each add one interstitial.
        Assert.Equal(new[] { 0, 0, 1, 1, 1, 2 }, counts);
    }

    [Fact]
    public void TheAdsPrefStopsInterstitialsAndTheBanner()
    {
        Play.Launch();
        // Set after launch and before Play. The banner is hidden by hand so IsOnScreen reflects
        // only what the run does. Without the pref, three game overs would show one interstitial.
        PlayerPrefs.SetInt("Ads", 1);
        GoogleMobileAdBanner banner = GoogleAdMobManager.GetInstance().banner1;
        banner.Hide();
        Play.Click("Play");
        int shown = GoogleAdMobManager.GetInstance().InterstitialsShown;

        for (int i = 0; i < 3; i++)
        {
            Play.GameOver();
            Play.Click("Restart");
        }
        Play.Wait(20);

        Assert.Equal(shown, GoogleAdMobManager.GetInstance().InterstitialsShown);
        Assert.False(banner.IsOnScreen);
    }
}
