/*
 * Checks the services around the story: ad banners and interstitials logged per scene, the home
 * offer and rate-me scenes, the purchase dialogue and store confirmation, the sound and vibration
 * settings, pausing of the runner, the localized quit dialogue, loading progress, the hidden
 * information panel and several small scene parts. Each test starts a scene, sends host commands
 * or calls static game methods, then asserts on scene names, objects and the captured log.
 */
using System.Linq;
using OBTAVEL;
using OBTAVEL.ADS;
using OBTAVEL.Audio;
using OBTAVEL.IAP;
using OBTAVEL.PopularNotify;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Offers, banners, dialogues, settings, pause, navigation and the small parts around the story.</summary>
    public class ServiceTests : GameTest
    {
        [Fact]
        public void OffersAndBannersFollowTheirScenes()
        {
            Start("MainMenu");
            Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
            // Leaving the menu for an age shows no interstitial but keeps the screen awake and
            // logs a bottom-center banner; the last log line is checked because each banner change
            // appends one.
            Run("press Play2plus");
            Assert.DoesNotContain("interstitial", Log);
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
            Assert.EndsWith("Ads: small banner shown at BOTTOM_CENTER 320x50", Log.TrimEnd());
            // A null first argument keeps the banner shown and only moves it; false as the first
            // argument hides it.
            SceneLoader.OverrideBannerSettings(null, AdPosition.BOTTOM_LEFT);
            Assert.EndsWith("Ads: small banner shown at BOTTOM_LEFT 320x50", Log.TrimEnd());
            SceneLoader.OverrideBannerSettings(false);
            Assert.EndsWith("Ads: small banner hidden", Log.TrimEnd());
            // After Escape an interstitial is logged and the banner is back at bottom center.
            Run("wait 0.1", "key Escape");
            Assert.Contains("Ads: interstitial shown", Log);
            Assert.EndsWith("Ads: small banner shown at BOTTOM_CENTER 320x50", Log.TrimEnd());

            Frames(1);
            SceneLoader.SwitchToScene(Scenes.FinalHelloween);
            // ForceShowNextScene makes this visit to FinalHelloween end in HomeADSBox after 7.2 s,
            // and its Close leads on to LivingRoom.
            HomeAdsOffer.ForceShowNextScene();
            Wait(7.2f);
            Assert.Equal("HomeADSBox", Scene);
            Run("press Close", "wait 0.1");
            Assert.Equal("LivingRoom", Scene);
            // An immediate second visit without forcing ends in LivingRoom, not in the offer.
            SceneLoader.SwitchToScene(Scenes.FinalHelloween);
            Wait(7.2f);
            Assert.Equal("LivingRoom", Scene);
            Frames(1);
            SceneLoader.SwitchToScene(Scenes.MainMenu);
            // After 500 s spent in MainMenu the next visit to FinalHelloween ends in RateMeScene,
            // and Escape from it lands in LivingRoom.
            Wait(500);
            SceneLoader.SwitchToScene(Scenes.FinalHelloween);
            Frames(1);
            Wait(7.2f);
            Assert.Equal("RateMeScene", Scene);
            Run("wait 0.1", "key Escape");
            Assert.Equal("LivingRoom", Scene);
        }

        [Fact]
        public void PurchaseDialogueIsAnsweredUnpaidUntilTheStoreConfirms()
        {
            Start("cashbox");
            // Leaving the cashbox for ride_from_shop passes through PurchaseMeNew first, which
            // shows no Restore object here.
            SceneLoader.SwitchToScene(Scenes.ride_from_shop);
            Frames(2);
            Assert.Equal("PurchaseMeNew", Scene);
            Assert.Null(Obj("Restore"));
            // Buy alone only logs the SKU as not paid and leaves the button; the Buy object goes
            // away only after ConfirmPurchase for that SKU, and Escape then continues to
            // ride_from_shop.
            Run("press Buy");
            Assert.Contains("Billing: SKU_ADMOB not paid", Log);
            Assert.NotNull(Obj("Buy"));
            BillingManagerBase.ConfirmPurchase(Products.SKU_ADMOB);
            Assert.Null(Obj("Buy"));
            Run("key Escape");
            Assert.Equal("ride_from_shop", Scene);
        }

        [Fact]
        public void SettingsMuteSoundsTurnVibrationOffAndClickOnlyWhenPressed()
        {
            Start("MainMenu");
            // Sounds exists only while settings are open; 0.3 s after opening, the panel's scale
            // has reached one, and Music is not on this panel.
            Assert.Null(Obj("Sounds"));
            Run("press Settings", "wait 0.3");
            Assert.NotNull(Obj("Sounds"));
            Assert.Null(Obj("Music"));
            Assert.Equal(Vector3.one, Obj("SettingsPanel").transform.localScale);
            ClearLog();
            // Muting still logs the click request and a 20 ms vibration, and mutes the FX, MUSIC
            // and VOICE groups together.
            Run("press Sounds");
            Assert.Contains("no sound 'Button - Click'", Log);
            Assert.Contains("Vibration: 20 ms", Log);
            Assert.True(new[] { StreamGroup.FX, StreamGroup.MUSIC, StreamGroup.VOICE }.All(s => AudioController.GetGroup(s).IsMuted()));
            ClearLog();
            // Turning vibration off logs a click but no vibration for that same press.
            Run("press Vibro");
            Assert.False(Vibration.IsEnabled());
            Assert.Contains("no sound 'Button - Click'", Log);
            Assert.DoesNotContain("Vibration:", Log);
            Run("press MoreGames");
            Assert.Contains("Application.OpenURL: http://www.kidsgames.example/", Log);
            // A second Settings press closes the panel.
            Run("press Settings");
            Assert.Null(Obj("Sounds"));
            // Unmuting from code and reopening shows Sounds off, since the toggle is on while
            // muted; setting the toggle from the stored state logs no click, so clicks come only
            // from presses.
            AudioControllerBase.MuteAllStreams(false, false);
            ClearLog();
            Run("press Settings");
            Assert.False(Get<Toggle>("Sounds").isOn);
            Assert.DoesNotContain("Button - Click", Log);

            // A restart keeps FX muted and both toggles on, so these settings outlive the scene;
            // only the test constructor clears PlayerPrefs.
            Start("MainMenu");
            Assert.True(AudioController.GetGroup(StreamGroup.FX).IsMuted());
            Run("press Settings");
            Assert.True(Get<Toggle>("Sounds").isOn && Get<Toggle>("Vibro").isOn);
        }

        [Fact]
        public void PauseStopsAndRestartsTheRunner()
        {
            Start("ride_from_home_H");
            // Escape moves on to the runner; a pause and resume right away must still let
            // scrolling and spawning start within 30 s.
            Run("key Escape", "press Pause", "press Resume");
            Assert.True(WaitFor(() => HelloweenRunLevel.GLOBAL_SCROLLING, 30));
            PassersSpawn spawn = Get<PassersSpawn>("Level");
            Assert.True(WaitFor(() => spawn.IsActive, 30));
            Animator george = Get<HelloweenRunLevel>("Level").familyControlls[1].GetComponent<Animator>();
            // Pausing sets time scale to zero and stops scrolling, the spawner and the animator of
            // the family member at index 1.
            Run("press Pause");
            Assert.NotNull(Obj("PausePanel"));
            Assert.Equal(0, Time.timeScale);
            Assert.True(HelloweenRunLevel.IS_PAUSE && !HelloweenRunLevel.GLOBAL_SCROLLING && !spawn.IsActive && !george.enabled);
            float time = ScrollingBackground.GLOBAL_TIME;
            ClearLog();
            // While paused, one second of pressing Boo leaves GLOBAL_TIME unchanged and logs no
            // Booh.
            Run("press BooButton", "wait 1");
            Assert.Equal(time, ScrollingBackground.GLOBAL_TIME);
            Assert.DoesNotContain("Booh", Log);
            Run("press Resume");
            Assert.Null(Obj("PausePanel"));
            Assert.True(!HelloweenRunLevel.IS_PAUSE && HelloweenRunLevel.GLOBAL_SCROLLING && spawn.IsActive && george.enabled);
            // PauseToggle flips the pause on and off; after resuming, scroll time advances and
            // passers enter again.
            Run("press PauseToggle");
            Assert.True(HelloweenRunLevel.IS_PAUSE);
            Run("press PauseToggle", "wait 1");
            Assert.False(HelloweenRunLevel.IS_PAUSE);
            Assert.True(ScrollingBackground.GLOBAL_TIME > time);
            Assert.True(WaitFor(() => Get<HelloweenRunLevel>("Level").GetCountEnteredPassers > 0, 30));
        }

        [Fact]
        public void QuitDialogueAsksLocalizedAndQuitsOnAccept()
        {
            bool quit = false;
            Application.quitting += () => quit = true;
            Start("MainMenu");
            // Escape in the menu shows the quit warning; a second Escape, Cancel or Fade each
            // close it.
            Run("key Escape");
            Assert.Contains("WarningPanel: Do you want to quit?", Log);
            Run("key Escape");
            Assert.False(WarningPanel.IsShown);
            Run("key Escape", "press Cancel");
            Assert.False(WarningPanel.IsShown);
            Run("key Escape", "press Fade");
            Assert.False(WarningPanel.IsShown);
            // With an unknown localization key the dialogue shows another English text, with a
            // space before the question mark, and Accept raises Application.quitting.
            Get<QuitMenu>("QuitMenu").localizationKey = "missing";
            Run("key Escape");
            Assert.Contains("WarningPanel: Do you want to quit ?", Log);
            Run("press Accept");
            Assert.True(quit);
        }

        [Fact]
        public void TextsFollowTheSystemLanguage()
        {
            Start("MainMenu");
            Assert.Equal("Play", Get<Text>("PlayLabel").text);
            // LANG read at scene start switches the label and the quit text to Russian; the base
            // constructor sets LANG back to en_US for the next test.
            System.Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
            Start("MainMenu");
            Assert.Equal("Играть", Get<Text>("PlayLabel").text);
            Run("key Escape");
            Assert.Contains("WarningPanel: Вы хотите выйти?", Log);
        }

        [Fact]
        public void LoadingIndicatorsFollowTheSwitch()
        {
            Start("MainMenu");
            Image bar = Get<Image>("LoadingBar");
            Text percent = Get<Text>("LoadingPercent");
            var rect = (RectTransform)Obj("LoadingProgress").transform;
            // Fade switch with 1 as third argument: at 0.5 s bar and anchor are still 0; by 1.1 s
            // LivingRoom is active and bar, anchorMax.x and the P1-formatted percent text all
            // stand at 0.9.
            SceneLoader.SwitchToScene(Scenes.LivingRoom, TransitionMethod.fade, 1);
            Wait(0.5f);
            Assert.Equal(0, bar.fillAmount);
            Assert.Equal(0, rect.anchorMax.x);
            Wait(0.6f);
            Assert.Equal("LivingRoom", Scene);
            Assert.Equal(0.9f, bar.fillAmount);
            Assert.Equal(0.9f, rect.anchorMax.x);
            Assert.Equal(0.9f.ToString("P1"), percent.text);
        }

        [Fact]
        public void HiddenInformationOpensOnEightQuickClicks()
        {
            Start("MainMenu");
            Run("press Settings");
            // Seven presses don't open the panel; after an 8.1 s pause, eight presses in a row do.
            for (int i = 0; i < 7; i++) Run("press Info");
            Assert.Null(Obj("HiddenInfo"));
            Wait(8.1f);
            for (int i = 0; i < 8; i++) Run("press Info");
            // The panel's first text lists the game version, the package name and the popularity
            // status.
            string info = Obj("HiddenInfo").transform.GetComponentsInChildren<Text>()[0].text;
            Assert.Contains("Game v: 1.0", info);
            Assert.Contains("com.example.costumes", info);
            Assert.Contains("Not popular", info);
            // 1.1 s later the settings panel has closed, as Sounds is gone, and Escape closes the
            // info panel; in the second round Close does it.
            Wait(1.1f);
            Assert.Null(Obj("Sounds"));
            Run("key Escape");
            Assert.Null(Obj("HiddenInfo"));

            Run("press Settings");
            for (int i = 0; i < 8; i++) Run("press Info");
            Run("press Close");
            Assert.Null(Obj("HiddenInfo"));
        }

        [Fact]
        public void SmallPartsDoTheirWork()
        {
            Start("MainMenu");
            // After ten frames the sun's z angle reads 10 within three decimals, and the main
            // camera carries no ScreenShotTaker.
            Frames(10);
            Assert.Equal(10, Obj("Sun").transform.localEulerAngles.z, 3);
            Assert.Null(Camera.main.GetComponent<ScreenShotTaker>());

            Start("ride_to_shop");
            // f_startAnim sent to Children puts George's body in car_idle; f_Animation sets waving
            // to 1 or 2 when on and 0 when off, Down sets go_down, and f_PeppaRun sets run.
            Run("send Children f_startAnim");
            Assert.True(Get<Animator>("GeorgeBody").GetCurrentAnimatorStateInfo(0).IsName("car_idle"));
            C_Person peppa = Get<C_Person>("Peppa");
            peppa.f_Animation(C_Enums.Action.Waving, true);
            Assert.InRange(peppa.Animation.GetInteger("waving"), 1, 2);
            peppa.f_Animation(C_Enums.Action.Waving, false);
            Assert.Equal(0, peppa.Animation.GetInteger("waving"));
            peppa.f_Animation(C_Enums.Action.Down, true);
            Assert.True(peppa.Animation.GetBool("go_down"));
            peppa.f_PeppaRun();
            Assert.True(peppa.Animation.GetBool("run"));

            Start("ride_from_home_H");
            Run("send Peppa PlayBoo");
            Assert.Contains("'pp - Booh'", Log);
            Run("key Escape");
            Frames(1);
            // After one frame in the runner the borders sit at the screen's left and right edges.
            Assert.Equal(GetScreen.left, Obj("BorderLeft").transform.position.x, 3);
            Assert.Equal(GetScreen.right, Obj("BorderRight").transform.position.x, 3);
            // With scrolling on and GLOBAL_TIME at 15, one frame puts NearStreet at minus the
            // advanced time times 1.5 wrapped into 0..20: (15 + dt) * 1.5 = 22.5 + 1.5dt, Repeat
            // leaves 2.5 + 1.5dt, so x is near -2.5.
            HelloweenRunLevel.GLOBAL_SCROLLING = true;
            ScrollingBackground.GLOBAL_TIME = 15;
            Frames(1);
            Assert.Equal(-Mathf.Repeat((15 + Time.deltaTime) * 1.5f, 20), Obj("NearStreet").transform.position.x, 3);
        }
    }
}
