/*
 * Drives the built scene through the Play helpers, one 1/60 s frame at a time, and checks the
 * menu, shop pages, saved preferences, sounds and button timing against Core, the sound controller
 * and the ad managers. Every test starts from a launch that rebuilds the scene. LaunchWith first
 * wipes the preferences and writes its own, so the launch reads them back as saved progress.
 * Preferences, the device language and the GetInstance singletons are static and shared, so the
 * tests rely on the assembly-wide switch in Play that turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Launch, the shop, saved progress, sounds, buttons and the screen helpers.
/// </summary>
public class MenuTests
{
    static Core Core
    {
        get { return Core.GetInstance(); }
    }

    /// <summary>Saved progress as an earlier launch left it: skins 0 owned, 1 selected.</summary>
    static void LaunchWith(int green, int bestScore, string skins = "1,2,0,0,0,0,0")
    {
        // Wipes everything first so no pref from an earlier test leaks in; Launch(true) then keeps
        // these three instead of deleting them again.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("green_apple", green);
        PlayerPrefs.SetInt("best_distance", bestScore);
        PlayerPrefs.SetString("skin_info", skins);
        Play.Launch(true);
    }

    [Fact]
    public void LaunchShowsTheMenuWithTheSavedProgressAndTheServices()
    {
        LaunchWith(7, 40);

        Assert.True(Play.Active("menu_start"));
        Assert.False(Play.Active("menu_shop"));
        Assert.False(Core.GameCamera.activeSelf);
        Assert.True(Core.isSaveLoadSuccess);
        Assert.Equal(7, Core.greenApple);
        Assert.Equal(40, Core.bestScore);
        Assert.Equal(5000, Core.basketClick);
        Assert.Equal(1, Core.selectEzhSkin);
        Assert.Equal("skin_1", Play.Sprite("skinEzh"));
        Assert.Equal("menuCircleBack", SoundsController.GetInstance().audioBackCircleSource.clip.name);
        Assert.True(Core.PlusButton.IsShowed);
        Assert.True(Advertisement.isInitialized);

        // The banner is shown by hand while the menu is up, and half a second later the test
        // expects it off screen again.
        GoogleAdMobManager.GetInstance().banner1.Show();
        Play.Wait(0.5f);
        Assert.False(GoogleAdMobManager.GetInstance().banner1.IsOnScreen);
    }

    [Fact]
    public void TheShopSellsAndSelectsSkins()
    {
        // With an empty skin string the shop still opens on skin_0, and the first Buy writes the
        // full seven-entry string back.
        LaunchWith(30, 60, string.Empty);

        Play.Click("Shop");
        Assert.Equal("skin_0", Play.Sprite("skinEzh"));
        Assert.False(Play.Active("Buy") || Play.Active("Select") || Play.Active("Block"));
        Assert.False(Core.PlusButton.IsShowed);
        // An unbought skin shows as its shadow sprite. Play.Number joins the digit after the first
        // underscore of each active slot in the order given, so green_my_2 before green_my_1 puts
        // slot 2's digit first.
        Play.Click("Right");
        Assert.Equal("shadow_1", Play.Sprite("skinEzh"));
        Assert.Equal(10, Play.Number("green_price_1", "green_price_2"));
        Assert.Equal(30, Play.Number("green_my_2", "green_my_1"));
        Assert.Equal(20, Play.Number("dist_price_1", "dist_price_2"));
        Assert.Equal(60, Play.Number("dist_my_2", "dist_my_1"));

        // Buying skin 1 for 10 green apples leaves 30 - 10 = 20 and selects it at once.
        Play.Click("Buy");
        Assert.Equal(20, Core.greenApple);
        Assert.Equal(1, Core.selectEzhSkin);
        Assert.Equal("skin_1", Play.Sprite("skinEzh"));
        Assert.Equal("1,2,0,0,0,0,0", PlayerPrefs.GetString("skin_info", null));
        Play.Click("Left");
        Assert.True(Play.Active("Select"));
        // Skin 0 is owned but no longer selected, so it offers Select; selecting it swaps the
        // first two entries of the saved string, from 1,2 to 2,1.
        Play.Click("Select");
        Assert.Equal(0, Core.selectEzhSkin);
        Assert.Equal("2,1,0,0,0,0,0", PlayerPrefs.GetString("skin_info", null));
    }

    /// <summary>
    /// Page 2 shows error_ezh even with enough of both for page 1. With 5 apples and a best of 10,
    /// both page-1 prices (10 apples, 20 distance) are missed and the apple reason comes first.
    /// With 30 apples and a best of 10, only distance fails.
    /// </summary>
    [Theory]
    [InlineData(30, 60, 2, "error_ezh")]
    [InlineData(5, 10, 1, "error_apple")]
    [InlineData(30, 10, 1, "error_dictance")]
    public void ALockedSkinTellsTheFirstReason(int green, int bestScore, int page, string reason)
    {
        LaunchWith(green, bestScore, string.Empty);
        Play.Click("Shop");
        for (int i = 0; i < page; i++)
        {
            Play.Click("Right");
        }
        Assert.False(Play.Active("Buy"));

        Play.Click("Block");
        Assert.Equal(reason, Play.Sprite("error_message"));
        // While the reason is up, the HUD fade is HIDE and Right leaves the skin alone; Close
        // brings the fade back to SHOW.
        Assert.Equal(MHUD.FadeProgress.HIDE, MHUD.currentFadeProgress);
        string skin = Play.Sprite("skinEzh");
        Play.Click("Right");
        Assert.Equal(skin, Play.Sprite("skinEzh"));
        Assert.True(Play.Active("error_gui"));

        Play.Click("Close");
        Assert.False(Play.Active("error_gui"));
        Assert.Equal(MHUD.FadeProgress.SHOW, MHUD.currentFadeProgress);
    }

    [Fact]
    public void PriceRowsTakeTheFreeSlotsInOrder()
    {
        LaunchWith(0, 0, string.Empty);
        Play.Click("Shop");
        // Seven entries so rows[page] can index pages 1 to 6 directly; rows[0] stays unused, and
        // pages 2 and 5 are built but not checked.
        var rows = new string[7];

        for (int page = 1; page <= 6; page++)
        {
            Play.Click("Right");
            rows[page] = string.Join(" ", new[] { "green", "yellow", "red", "blue", "purple" }
                .Where(c => Play.Active("left_table_" + c + "_group"))
                .Select(c => c + "@" + Host.Find("left_table_" + c + "_group").transform.localPosition.y));
        }

        // Visible rows fill slots from the top at 1.5, 0.45 and -0.6, which are 1.05 apart, in the
        // colour order green, yellow, red, blue, purple, skipping colours a page doesn't use.
        Assert.Equal("green@1.5", rows[1]);
        Assert.Equal("yellow@1.5 red@0.45", rows[3]);
        Assert.Equal("green@1.5 red@0.45 blue@-0.6", rows[4]);
        Assert.Equal("red@1.5 blue@0.45 purple@-0.6", rows[6]);
    }

    [Fact]
    public void ProgressIsSavedAndReadBackAtTheNextLaunch()
    {
        Play.Launch();
        Play.Click("Play");
        // A top-right corner tap, which is no jump; RunTests shows the same tap opening the
        // basket.
        Play.Tap(1900, 1070);
        Play.GameOver();
        Play.Click("Restart");
        int best = Core.bestScore;
        Assert.Equal(2, PlayerPrefs.GetInt("green_apple", 0));
        // LastData is matched as text, so the trailing comma also requires another field to
        // follow.
        Assert.Contains("\"green_apple\":2,", GoogleGameSaveManager.LastData);
        Assert.Contains("\"best_distance\":" + best + ",", GoogleGameSaveManager.LastData);

        Play.Launch(true);

        Assert.Equal(2, Core.greenApple);
        Assert.Equal(1, Core.blueApple);
        Assert.Equal(best, Core.bestScore);
        // One fewer than the 5000 a fresh launch shows, after the single corner tap of the run.
        Assert.Equal(4999, Core.basketClick);
    }

    [Fact]
    public void SoundsPlayEffectsAndLoopsUntilMuted()
    {
        Play.Launch();
        SoundsController sounds = SoundsController.GetInstance();
        Assert.True(sounds.audioBackCircleSource.isPlaying);

        Play.Click("Music");
        Assert.True(sounds.isMuteMusic);
        Assert.False(sounds.audioBackCircleSource.isPlaying);
        Play.Click("Music");
        Assert.True(sounds.audioBackCircleSource.isPlaying);
        Assert.Equal("menuCircleBack", sounds.audioBackCircleSource.clip.name);

        Play.Click("Play");
        Play.Wait(1.5f);
        Play.Tap(1500, 500);
        // Distinct keeps first-play order, so this checks the order in which effects first played,
        // not how often they played.
        Assert.Equal(new[] { "interfaceClick", "apple_up", "jump" }, sounds.audioSingleSource.oneShots.Select(c => c.name).Distinct());
        Assert.Equal("runCircleBack", sounds.audioBackCircleSource.clip.name);
    }

    [Fact]
    public void SoundButtonMutesTheEffects()
    {
        Play.Launch();

        Play.Click("Sound");
        Play.Click("Shop");

        Assert.True(SoundsController.GetInstance().isMuteSound);
        // A single one-shot over both clicks means the Shop click played nothing once effects were
        // muted.
        Assert.Single(SoundsController.GetInstance().audioSingleSource.oneShots);
    }

    /// <summary>
    /// Take is private; the button reaches it only through the method name set below.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public string taken;

        void Take(string value)
        {
            taken = value;
        }
    }

    [Fact]
    public void AButtonSendsItsArgumentAndWaitsAQuarterSecondBetweenPresses()
    {
        Play.Launch();
        // Both objects start inactive so every field is set before either is enabled; the click is
        // expected to switch the target on.
        GameObject target = new GameObject("target");
        target.SetActive(false);
        Receiver receiver = target.AddComponent<Receiver>();
        GameObject go = new GameObject("button");
        go.SetActive(false);
        Button button = go.AddComponent<Button>();
        button.MessageObject = target;
        button.MethodName = "Take";
        button.Argument = "text";
        button.includeObject = true;
        button.BLanguage = new ButtonLanguage();
        go.SetActive(true);
        Play.Wait(0.3f);

        Host.Click(go);
        Assert.True(target.activeSelf);
        Assert.Equal("text", receiver.taken);

        receiver.taken = null;
        // Measured from the accepted press, presses 0.1 s and 0.2 s later are refused and one 0.4
        // s later is accepted. So a refused press doesn't restart the quarter-second wait.
        Play.Wait(0.1f);
        Host.Click(go);
        Assert.Null(receiver.taken);
        Play.Wait(0.1f);
        Host.Click(go);
        Assert.Null(receiver.taken);
        Play.Wait(0.2f);
        Host.Click(go);
        Assert.Equal("text", receiver.taken);
    }

    [Fact]
    public void GUIButtonClickSendsItsMessageAfterATenthOfASecond()
    {
        Play.Launch();
        Play.Click("Play");
        Play.GameOver();

        // Two presses in a row. The button is expected at 0.9 scale, and the menu camera comes on
        // only after a tenth of a second: not at 0.05 s, but by 0.15 s.
        Host.Click(Host.Find("Home"));
        Host.Click(Host.Find("Home"));
        Assert.Equal(0.9f, Host.Find("Home").transform.localScale.x);
        Play.Wait(0.05f);
        Assert.True(Core.GameCamera.activeSelf);
        Play.Wait(0.1f);
        Assert.True(Core.MenuCamera.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("version", 0));
    }

    [Fact]
    public void AButtonShowsItsEnglishSpriteUnlessTheDeviceIsRussian()
    {
        Play.Launch();
        Assert.Equal("btn_Play_en", Play.Sprite("Play"));

        // Launch rebuilds the scene so the buttons read the language again. The language is
        // static, so it is set back straight away to keep later tests in English.
        Application.systemLanguage = SystemLanguage.Russian;
        Play.Launch();
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("btn_Play", Play.Sprite("Play"));
    }

    [Fact]
    public void ScreenHelpersPlaceScaleAndSortTheHud()
    {
        Play.Launch();
        Play.Click("Play");
        Camera camera = Camera.main;

        // The third argument is decimal places: 3 here, and 1 for the width below.
        Assert.Equal(camera.ScreenToWorldPoint(new Vector3(40, 1040, 0)).x, Host.Find("top_bar").transform.position.x, 3);
        Assert.Equal(camera.ScreenToWorldPoint(new Vector3(1824, 0, 0)).x, Host.Find("Pause").transform.position.x, 3);
        Assert.Equal(576, PreviewScreenUtil.getObjectBounds(Host.Find("top_line")).width, 1);
        Renderer sorted = Host.Find("hud_text").GetComponent<Renderer>();
        Assert.Equal("HUD", sorted.sortingLayerName);
        Assert.Equal(10, sorted.sortingOrder);
        // One 1/60 s frame is 16.7 ms, and this is the only label drawn.
        Assert.Equal("16.7 ms (60 fps)", Host.Labels.Single());

        Transform cloud = Host.Find("cloud_1").transform;
        float x = cloud.position.x;
        // Ten seconds of frames should move the cloud right by 2 to 3.5 units.
        Play.Wait(10);
        Assert.InRange(cloud.position.x - x, 2, 3.5f);
    }
}
