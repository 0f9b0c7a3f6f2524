/*
 * Menu tests call the main menu, pause and rate handlers directly. They then read what those
 * handlers leave behind: the audio volume, sprite and text names, the URL Engine records as
 * opened, the Common flags, the active scene name and the list of ad locations shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest {

    [Fact]
    public void MainMenuShowsAnAdOnEverySecondStartFadesTheIconAndAnswersItsButtons() {
        // The first start shows no ad and the second shows one at home_ss. The menu from the
        // second start is the one kept for the checks below.
        Program.MainMenuScene();
        Engine.Run(0.02f);
        MainMenuCanvasScript menu = Program.MainMenuScene();
        Engine.Run(0.02f);
        Assert.Equal(new[] { "home_ss" }, Ads.Interstitial.shown);

        // Over one second the icon's colour must change from its starting value.
        Color color = menu.iconPress.color;
        Engine.Run(1);
        Assert.NotEqual(color, menu.iconPress.color);

        // The sound button sets the volume to 0 or 1 and swaps the icon to match, so two clicks
        // bring it back on.
        menu.ButtonSoundClicked();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("icon_sound_off", menu.iconSound.sprite.name);
        menu.ButtonSoundClicked();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("icon_sound_on", menu.iconSound.sprite.name);

        menu.ButtonRateClicked();
        // Rating opens the store page and marks the game as rated.
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Engine.url);
        Assert.True(Common.IsRated);

        menu.ButtonFacebookClicked();
        Assert.StartsWith("https://www.facebook.com/sharer/", Engine.url);
        // The share text must appear percent-encoded inside the link.
        Assert.Contains("Play%20with%20me%21%21", Engine.url);

        // Play changes the active scene name, which the SceneManager stub keeps in
        // Engine.sceneName.
        menu.ButtonPlayClicked();
        Assert.Equal("GamePlayScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HoldingEscapeQuits() {
        Program.MainMenuScene();
        // 0.2 s with no key down must not quit.
        Engine.Run(0.2f);
        Assert.False(Engine.isQuit);

        // Engine.keys holds the keys treated as down, and one step with Escape among them quits.
        Engine.keys.Add(KeyCode.Escape);
        Engine.Run(0.02f);
        Assert.True(Engine.isQuit);
    }

    [Fact]
    public void PauseStopsTheLevelUntilResumeAndMainMenuLeavesIt() {
        Program.GamePlayScene();
        GameObject bullet = HeroBullet();
        // The bullet starts at x = 0 and flies right at 5 units a second.
        bullet.GetComponent<HeroBulletScript>().StartFly(new Vector2(5, 0));

        Program.gamePlayControl.ButtonPauseClicked();
        // A paused second leaves timeScale at 0 and the bullet unmoved; the controls hide and the
        // pause banner shows.
        Engine.Run(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, bullet.transform.position.x);
        Assert.False(Program.gamePlayControl.controlGO.activeSelf);
        Assert.True(Program.pauseBanner.gameObject.activeSelf);

        // The banner's sound button toggles both its label and the volume.
        Program.pauseBanner.ButtonSoundClicked();
        Assert.Equal("Sound:Off", Program.pauseBanner.textSound.text);
        Assert.Equal(0, AudioListener.volume);
        Program.pauseBanner.ButtonSoundClicked();
        Assert.Equal("Sound:On", Program.pauseBanner.textSound.text);

        Program.pauseBanner.ButtonResumeClicked();
        Engine.Run(1);
        // After resume, one second moves the bullet exactly 5, so none of the paused time is made
        // up.
        Assert.Equal(5, bullet.transform.position.x, 3);
        Assert.True(Program.gamePlayControl.controlGO.activeSelf);
        Assert.False(Program.pauseBanner.gameObject.activeSelf);

        Program.gamePlayControl.ButtonPauseClicked();
        // Going to the main menu from pause must set timeScale back to 1.
        Program.pauseBanner.ButtonMainMenuClicked();
        Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RatePanelOpensTheStoreOnlyWhenAskedAndGoesEitherWay() {
        Program.GamePlayScene();
        // Declining still marks the game as rated, but opens no URL, and it destroys the panel.
        Program.ratePanel.ButtonClicked(false);
        Assert.Null(Engine.url);
        Assert.True(Common.IsRated);
        Assert.False(Program.ratePanel);

        Common.IsRated = false;
        // A panel built by hand, since the scene's panel is already gone; accepting opens the
        // store.
        RatePannelScript panel = new GameObject("RatePanel").AddComponent<RatePannelScript>();
        panel.ButtonClicked(true);
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Engine.url);
        Assert.True(Common.IsRated);
        Assert.False(panel);
    }

    [Fact]
    public void AdsShowOnEveryNthCallCountedByLocation() {
        // With a count of 3, two calls at test_level and one at test_other show nothing. The third
        // test_level call then shows an ad, so the calls are counted per location.
        Common.ShowCBAds("test_level", 3);
        Common.ShowCBAds("test_level", 3);
        Common.ShowCBAds("test_other", 3);
        Assert.Empty(Ads.Interstitial.shown);

        Common.ShowCBAds("test_level", 3);
        Assert.Equal(new[] { "test_level" }, Ads.Interstitial.shown);
    }
}
