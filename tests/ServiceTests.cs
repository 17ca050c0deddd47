/*
 * Exercises purchases, saved buys, music, language, the remote switch, UI actions, the spinner and
 * the device name through their public and static members. Whether Game.Store has run and whether
 * UnityPurchasing.approvePurchases is set decide if store requests grant anything. Much of the
 * state read here is static or kept in PlayerPrefs, so each test begins with Game.Fresh. Spinner
 * registers the shared Rotating prefab and shows it through DoRotate.
 */
using System;
using System.Globalization;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// Registers a Rotating prefab with a Spin child and a DoRotate component, shows it, and
    /// returns the instance found under the panel.
    /// </summary>
    static Transform Spinner()
    {
        Game.Prefab("Rotating", p =>
        {
            Game.Ui("Spin", p.transform);
            p.AddComponent<DoRotate>();
        });
        DoRotate.ShowRotate();
        return PanelManager.GetInstance().panel.Find("Rotating");
    }

    [Fact]
    public void Purchases_StoreRefusesSoNothingIsGranted()
    {
        Game.Fresh();
        Game.Panel();
        Game.Store();
        Transform spinner = Spinner();

        // Without approval, neither purchase grants anything, and the spinner shown for the
        // request is hidden again.
        PurchaseProcess.BuyLevelTips(1);
        PurchaseProcess.BuyGolds();

        Assert.Equal(0, PlayerPrefs.GetInt("G1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Counts"));
        Assert.Empty(SaveBuy.instance.GetBuys());
        Assert.False(spinner.gameObject.activeSelf);
    }

    [Fact]
    public void Purchases_ApprovedStoreGrantsEachProduct()
    {
        Game.Fresh();
        Game.Panel();
        Game.Store();
        // The ADS component shows a banner on its first frame; buying ad removal must hide it and
        // destroy the component.
        new GameObject("Banner").AddComponent<ADS>();
        Menu menu = Game.BuildMenu();
        Text label = Game.Label("CountText");
        label.gameObject.AddComponent<UIDO>();
        Host.Frame();
        Assert.True(BannerView.AnyShown);
        UnityPurchasing.approvePurchases = true;

        // Level tips 2 set G2 to 6 and are saved. Golds add 20 coins, shown as X20, and are not
        // saved. Level 3 sets LevelOpen3 to 6, letting the L3 menu button start level 6.
        PurchaseProcess.BuyLevelTips(2);
        PurchaseProcess.BuyGolds();
        PurchaseProcess.BuyAD();
        // Level 3 is bought through the controller with its product ID rather than through a
        // PurchaseProcess method.
        AndroidPurchase.instance.controller.InitiatePurchase(PurchaseProcess.Level3ID);
        Host.Frame();

        Assert.Equal(6, PlayerPrefs.GetInt("G2"));
        Assert.Equal(new[] { "G2", "ADS" }, SaveBuy.instance.GetBuys());
        Assert.Equal(20, PlayerPrefs.GetInt("Counts"));
        Assert.Equal("X20", label.text);
        Assert.Equal(6, PlayerPrefs.GetInt("ADS"));
        Assert.False(BannerView.AnyShown);
        Assert.True(ADS.instance == null);
        Assert.Equal(6, PlayerPrefs.GetInt("LevelOpen3"));
        Host.Click(menu.L3.gameObject);
        Assert.Equal(6, GameStart.level);
    }

    [Fact]
    public void Purchases_BeforeStoreIsReadyOnlyHideSpinner()
    {
        Game.Fresh();
        Game.Panel();
        Transform spinner = Spinner();

        // With no store set up, buying only hides the spinner.
        PurchaseProcess.BuyAllTips();

        Assert.False(spinner.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("G1"));
    }

    [Fact]
    public void Purchases_SavedListSurvivesNewSaveBuy()
    {
        Game.Fresh();
        new GameObject("Save").AddComponent<SaveBuy>();
        Host.Frame();
        SaveBuy.instance.Save("G1");
        // After Host.Reset, a new SaveBuy still returns G1, so the saved list outlives the first
        // instance.
        Host.Reset();

        new GameObject("Save").AddComponent<SaveBuy>();
        Host.Frame();

        Assert.Equal(new[] { "G1" }, SaveBuy.instance.GetBuys());
    }

    [Fact]
    public void Sound_FirstManagerKeptAndPlaysSecondDestroysItself()
    {
        Game.Fresh();
        Game.Scenes();
        var first = new GameObject("Sounds");
        AudioSource music = first.AddComponent<AudioSource>();
        Game.Add<SoundsManager>(first, s => s.audiosource = music);
        Host.Frame();
        Assert.True(music.isPlaying);
        // A second SoundsManager destroys its own object on its first frame, and the first one
        // remains the instance across a scene load.
        var second = new GameObject("Sounds");
        second.AddComponent<AudioSource>();
        second.AddComponent<SoundsManager>();
        Host.Frame();
        Assert.True(second == null);
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Host.Frame();
        Assert.Same(first.GetComponent<SoundsManager>(), SoundsManager.instance);

        SoundsManager.instance.PauseMusic();
        Assert.False(music.isPlaying);
        SoundsManager.instance.PlayMusic();
        Assert.True(music.isPlaying);

        // After 0.6 s, moving the slider sets the music volume directly.
        Slider slider = Game.Ui("Volume").AddComponent<Slider>();
        slider.gameObject.AddComponent<VolumeSet>();
        Host.Run(0.6f);
        slider.value = 0.25f;
        Assert.Equal(0.25f, music.volume);
    }

    static string Say(string name, string culture)
    {
        // The UI culture is set before the Language component's first frame, so the label is
        // translated for that culture.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Text label = Game.Label(name);
        label.gameObject.AddComponent<Language>();
        Host.Frame();
        return label.text;
    }

    [Fact]
    public void Language_LabelsAndStaticTextsFollowPlayersLanguage()
    {
        Game.Fresh();

        Assert.Equal("Gold X 6", Say("GoldT", "en"));
        Assert.Equal("Purchase", Say("BuyT", "en"));
        Assert.Equal("구매", Say("BuyT", "ko"));
        Assert.Equal("金币 X 6", Say("GoldT", "zh-CN"));
        Assert.Equal("評価は、それを評価するために、開発者にとって重要なのですか？", Say("PJHead", "ja"));
        // GetEachTipsText reads the culture at call time: first Japanese, left over from the last
        // Say, then Traditional Chinese.
        Assert.Equal("各ページのロックを解除するには5個の金貨が必要です", Language.GetEachTipsText());
        CultureInfo.CurrentUICulture = new CultureInfo("zh-TW");
        Assert.Equal("五個金幣可以解鎖一頁提示", Language.GetEachTipsText());
    }

    static void AskSwitch(string address)
    {
        // Clears PJSwitch's private static save flag through reflection so each call starts from
        // the same state. The 0.1 s run lets the request complete.
        typeof(PJSwitch).GetField("save", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Game.Add<PJSwitch>(new GameObject("Switch"), p =>
        {
            p.switchID = "7";
            p.switchAddress = address;
            p.pjAddress = "review://game";
            p.moreGameAddress = "more://games";
        });
        Host.Run(0.1f);
    }

    [Fact]
    public void RemoteSwitch_OpensOnlyForStateAndCommentOne()
    {
        Game.Fresh();
        // A server answering state 1 and comment 1 opens the switch and copies the review and
        // more-games addresses into UIDO's statics; state 1 with comment 0 closes it.
        using (var on = new SwitchServer(1, 1))
        {
            AskSwitch(on.address);
        }
        Assert.True(PJSwitch.switchOpen);
        Assert.Equal("review://game", UIDO.pjAddress);
        Assert.Equal("more://games", UIDO.moreGameAddress);

        using (var off = new SwitchServer(1, 0))
        {
            AskSwitch(off.address);
        }
        Assert.False(PJSwitch.switchOpen);
    }

    [Fact]
    public void RemoteSwitch_UnreachableLeavesIt()
    {
        Game.Fresh();
        PJSwitch.switchOpen = true;
        string address;
        // The server is disposed before the request, so nothing answers at that address and the
        // preset switchOpen of true is left unchanged.
        using (var server = new SwitchServer(0, 0))
        {
            address = server.address;
        }

        AskSwitch(address);

        Assert.True(PJSwitch.switchOpen);
    }

    [Fact]
    public void UIActions_CoinsLabelParentsScaleAndLinks()
    {
        Game.Fresh();
        PlayerPrefs.SetInt("Counts", 7);
        Text label = Game.Label("CountText");
        UIDO ui = label.gameObject.AddComponent<UIDO>();
        Host.Frame();
        Assert.Equal("X7", label.text);

        GameObject top = Game.Ui("Top");
        GameObject middle = Game.Ui("Middle", top.transform);
        UIDO closer = Game.Ui("Close", middle.transform).AddComponent<UIDO>();
        // CloseParent(2) hides the object two levels above the closer.
        closer.CloseParent(2);
        Assert.False(top.activeSelf);

        GameObject shown = Game.Ui("Shown", null, false);
        Transform child = Game.Ui("Child", shown.transform).transform;
        // ShowByScale shows the object with its children at scale 0 and grows them to 1 within 0.7
        // s.
        ui.ShowByScale(shown);
        Assert.Equal(0f, child.localScale.x);
        Host.Run(0.7f);
        Assert.True(shown.activeSelf);
        Assert.Equal(1f, child.localScale.x, 3);

        // MoreGame and PJ open the addresses held in UIDO's statics, which show up as logged
        // OpenURL lines.
        string output = Game.Output(() =>
        {
            ui.MoreGame();
            ui.PJ();
        });
        Assert.Contains("OpenURL: " + UIDO.moreGameAddress, output);
        Assert.Contains("OpenURL: " + UIDO.pjAddress, output);
    }

    [Fact]
    public void UIActions_ClearDataAndCloseUsing()
    {
        Game.Fresh();
        Game.Panel();
        Game.Scenes();
        Transform held = Game.Hold("Key");
        PanelManager.GetInstance().usingRoot.gameObject.SetActive(true);
        UIDO ui = Game.Ui("UI").AddComponent<UIDO>();

        // CloseUsing clears the used item's name, tints the held key's image to red 135/255, and
        // hides usingRoot within 0.5 s.
        ui.CloseUsing();
        Host.Run(0.5f);

        Assert.Equal(string.Empty, Tools.GetUsingName());
        Assert.Equal(135 / 255f, held.GetComponent<Image>().color.r, 3);
        Assert.False(PanelManager.GetInstance().usingRoot.gameObject.activeSelf);

        PlayerPrefs.SetInt("Level", 4);
        Steps.AddStep("Opened");
        // ClearData resets Level to 1, clears the recorded steps and loads scene 0.
        ui.ClearData();
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.False(Steps.CheckStep(new System.Collections.Generic.List<string> { "Opened" }));
        Assert.Equal(0, Game.LoadedScene());
    }

    [Fact]
    public void Spinner_ShowsTurnsHidesAndTimesOut()
    {
        Game.Fresh();
        Game.Panel();
        Transform spinner = Spinner();
        Assert.True(spinner.gameObject.activeInHierarchy);

        Host.Run(1f);
        // The spinner turns 50 degrees per second of game time.
        Assert.Equal(Time.time * 50f % 360f, spinner.GetChild(0).eulerAngles.z, 0);
        DoRotate.HideRotate();
        Assert.False(spinner.gameObject.activeSelf);

        DoRotate.ShowRotate();
        // Shown again, it is still up at 49 s and hidden by 50.1 s.
        Host.Run(49f);
        Assert.True(spinner.gameObject.activeSelf);
        Host.Run(1.1f);
        Assert.False(spinner.gameObject.activeSelf);
    }

    [Fact]
    public void DeviceName_ShowsTheMachinesName()
    {
        Game.Fresh();
        Text label = Game.Label("Name");
        Game.Add<devicename>(label.gameObject, d => d.deviceName = label);

        Host.Frame();

        Assert.Equal(Environment.MachineName, label.text);
    }
}
