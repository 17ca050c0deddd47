/*
 * Tests the in-game panels: pages and main views opened through ClickToLoad, the back-to-main
 * button, the sliding in-game menu, the coin panel with rewarded videos, paid hints and dialogues.
 * Most tests first build the game canvas with Game.Panel and register the prefabs a click will
 * load. Results are read back from PanelManager's pageRoot, mainRoot, shopRoot and tipsRoot, and
 * from the Counts, WatchTimes and WatchTime PlayerPrefs. Helpers build the opener, coin panel,
 * hint button and dialogue mask that several tests share.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    /// <summary>
    /// Creates an active object whose ClickToLoad loads the named asset; isMain true is used for
    /// the main view test.
    /// </summary>
    static GameObject Opener(string asset, bool isMain = false)
    {
        return Game.Add<ClickToLoad>(Game.Ui("Opener"), c =>
        {
            c.LoadAssetName = asset;
            c.IsMain = isMain;
        }).gameObject;
    }

    [Fact]
    public void OpenPanel_MissingStepsLoadNothing()
    {
        Game.Fresh();
        Game.Panel();
        Game.Prefab("Page");
        GameObject opener = Opener("Page");
        // These are set after Add returns, so they are in place for the click but not during Awake
        // or OnEnable. Key was never recorded, so nothing is expected to load and Opened is
        // expected to stay unrecorded.
        opener.GetComponent<ClickToLoad>().Step_Need = new List<string> { "Key" };
        opener.GetComponent<ClickToLoad>().Step_Add = "Opened";

        Host.Click(opener);

        Assert.Null(PanelManager.pageRoot.Find("Page"));
        Assert.False(Steps.CheckStep(new List<string> { "Opened" }));
    }

    [Fact]
    public void OpenPanel_MainHidesOtherMainsAndSwapsBackdrop()
    {
        Game.Fresh();
        Game.Panel();
        Game.Prefab("Room");
        // An existing level under mainRoot, expected to be hidden when the main Room opens.
        GameObject other = Game.Level("L1");
        GameObject opener = Opener("Room", true);
        var blurred = new Sprite { name = "blurred" };
        opener.GetComponent<ClickToLoad>().vagueMain = blurred;

        Host.Click(opener);

        Assert.True(PanelManager.mainRoot.Find("Room").gameObject.activeSelf);
        Assert.False(other.activeSelf);
        // The blurred sprite is expected on the VagueMain image found under pageRoot.
        Assert.Same(blurred, PanelManager.pageRoot.Find("VagueMain").GetComponent<Image>().sprite);
    }

    [Fact]
    public void OpenPanel_PageBringsOneBackButtonAndGrowsFromClick()
    {
        Game.Fresh();
        Transform panel = Game.Panel();
        Game.Prefab("Page");
        Game.Prefab("Page2");
        GameObject opener = Opener("Page");
        opener.GetComponent<ClickToLoad>().doScale = true;
        // With doScale set, the page is expected to start at the opener's position, x 3, and then
        // reach the origin at full scale within 1 s.
        opener.transform.position = new Vector3(3, 2, 0);

        Host.Click(opener);
        Transform page = PanelManager.pageRoot.Find("Page");
        Assert.Equal(3f, page.position.x, 3);
        // Opening a second page lets the loop below check that only one active BackToMain sits
        // among Panel's direct children.
        Host.Click(Opener("Page2"));
        Host.Run(1f);

        Assert.Equal(0f, page.position.x, 3);
        Assert.Equal(0f, page.position.y, 3);
        Assert.Equal(1f, page.localScale.x, 3);
        int backButtons = 0;
        for (int i = 0; i < panel.childCount; i++)
        {
            backButtons += panel.GetChild(i).name == "BackToMain" && panel.GetChild(i).gameObject.activeSelf ? 1 : 0;
        }
        Assert.Equal(1, backButtons);
    }

    [Fact]
    public void BackToMain_FadesPagesOutAndHidesButton()
    {
        Game.Fresh();
        Game.Panel();
        // The page holds an Item so the test can see that fading out hides the page without
        // deactivating its children.
        Game.Prefab("Page", p => Game.Ui("Item", p.transform));
        Host.Click(Opener("Page"));
        GameObject back = PanelManager.GetInstance().BackToMain;

        // Calls the back button's handler directly instead of clicking. After 0.5 s the page and
        // the button are expected hidden.
        back.GetComponent<UIDO>().BackToMain();
        Host.Run(0.5f);

        Transform page = PanelManager.pageRoot.Find("Page");
        Assert.False(page.gameObject.activeSelf);
        Assert.True(page.Find("Item").gameObject.activeSelf);
        Assert.False(back.activeSelf);
    }

    [Fact]
    public void InGameMenu_SlidesAndTurnsGearBackAndForthAndOpensMenuAndShop()
    {
        Game.Fresh();
        Game.Panel();
        Game.Scenes();
        Game.CoinPanel();
        GameObject ui = Game.Ui("UI");
        Transform mask = Game.Ui("Mask", ui.transform).transform;
        Transform things = Game.Ui("Things", mask).transform;
        // P sits at x -5, the position Things is expected to slide to on the first click.
        Game.Ui("P", mask).transform.position = new Vector3(-5, 0, 0);
        Game.Button("ADS", things);
        Game.Button("Menu", things);
        // The clickable ShopButton is nested inside a holder of the same name, matching the
        // ShopButton/ShopButton path clicked below.
        Game.Button("ShopButton", Game.Ui("ShopButton", things).transform);
        Transform gear = Game.Ui("Gear", ui.transform).transform;
        ui.AddComponent<UIDO>();
        // Added directly rather than through Game.Add because no fields are set. The frame that
        // follows runs before any click.
        ui.AddComponent<ClickToShowUI>();
        Host.Frame();

        // Each click gets 0.7 s. The first is expected to slide Things to x -5 and turn Gear to
        // 180 degrees, and the second to return both to 0.
        Host.Click(ui);
        Host.Run(0.7f);
        Assert.Equal(-5f, things.position.x, 3);
        Assert.Equal(180f, gear.eulerAngles.z, 2);

        Host.Click(ui);
        Host.Run(0.7f);
        Assert.Equal(0f, things.position.x, 3);
        Assert.Equal(0f, gear.eulerAngles.z, 2);

        // The shop button is expected to show CreateGoldPanel under shopRoot, and the Menu button
        // to load scene 0.
        Host.Click(things.Find("ShopButton/ShopButton").gameObject);
        Assert.True(PanelManager.GetInstance().shopRoot.Find("CreateGoldPanel").gameObject.activeInHierarchy);
        Host.Click(things.Find("Menu").gameObject);
        Assert.Equal(0, Game.LoadedScene());
    }

    static Transform OpenCoinPanel()
    {
        // Opens the coin panel through the static entry point and returns its instance under
        // shopRoot.
        GetCreateGold.ShowUnityADPanel();
        return PanelManager.GetInstance().shopRoot.Find("CreateGoldPanel");
    }

    [Fact]
    public void CoinPanel_OpensWithCountAndVideoAddsCoins()
    {
        Game.Fresh();
        Game.Panel();
        Game.CoinPanel();
        // The 1.1 s run gives the ad component time to report a ready ad, the same span the
        // readiness test checks.
        new GameObject("Ads").AddComponent<UnityAD>();
        Host.Run(1.1f);

        Transform shop = OpenCoinPanel();

        // For a first watch the counter is expected to show 5, Explain the general tips text, and
        // Video2 to stay hidden.
        Assert.Equal("5", shop.Find("Getting/Count").GetComponent<Text>().text);
        Assert.Equal(Language.GetEachTipsText(), shop.Find("Explain/Text").GetComponent<Text>().text);
        Assert.False(shop.Find("Video2").gameObject.activeSelf);
        // Watching the video is expected, after a frame, to add 5 coins and count one watch.
        Host.Click(shop.Find("Video").gameObject);
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("Counts"));
        Assert.Equal(1, PlayerPrefs.GetInt("WatchTimes"));

        // Close is expected to hide the whole shopRoot within 0.6 s.
        Host.Click(shop.Find("Panel/Close").gameObject);
        Host.Run(0.6f);
        Assert.False(PanelManager.GetInstance().shopRoot.gameObject.activeSelf);
    }

    [Fact]
    public void CoinPanel_ExtraOfferWaitsForSwitchAndQuarterHour()
    {
        Game.Fresh();
        Game.Panel();
        Game.CoinPanel();
        new GameObject("Ads").AddComponent<UnityAD>();
        Host.Run(1.1f);
        // Two earlier watches, the last 10 minutes ago, with the switch on: the counter is
        // expected to show ? and Video2 to stay hidden.
        PlayerPrefs.SetInt("WatchTimes", 2);
        PlayerPrefs.SetString("WatchTime", System.DateTime.Now.AddMinutes(-10).ToString());
        PJSwitch.switchOpen = true;

        Transform shop = OpenCoinPanel();
        Assert.Equal("?", shop.Find("Getting/Count").GetComponent<Text>().text);
        Assert.False(shop.Find("Video2").gameObject.activeSelf);

        // Moving the last watch to 16 minutes ago is expected to reveal Video2. The earlier shop
        // reference is reused, so reopening is expected to show the same panel instance.
        PlayerPrefs.SetString("WatchTime", System.DateTime.Now.AddMinutes(-16).ToString());
        OpenCoinPanel();
        Assert.True(shop.Find("Video2").gameObject.activeSelf);
        Host.Click(shop.Find("Video2").gameObject);

        // Watching is expected to hide Video2 again and stamp WatchTime with the current time. The
        // time is written with DateTime.ToString and read back with Convert.ToDateTime, both in
        // the current culture.
        Assert.False(shop.Find("Video2").gameObject.activeSelf);
        Assert.True(System.DateTime.Now - System.Convert.ToDateTime(PlayerPrefs.GetString("WatchTime")) < System.TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void CoinPanel_VideoWithoutAdGivesNothing()
    {
        Game.Fresh();
        Game.Panel();
        Game.CoinPanel();

        // No UnityAD object exists here, so the Video click is expected to show the not-ready text
        // and add neither coins nor a watch.
        Transform shop = OpenCoinPanel();
        Host.Click(shop.Find("Video").gameObject);
        Host.Frame();

        Assert.Equal(Language.ADNotReady(), shop.Find("Explain/Text").GetComponent<Text>().text);
        Assert.Equal(0, PlayerPrefs.GetInt("Counts"));
        Assert.Equal(0, PlayerPrefs.GetInt("WatchTimes"));
    }

    [Fact]
    public void RewardedAds_ReadyWithinAPollAndButtonFollows()
    {
        Game.Fresh();
        // The button is expected to stay hidden while no ad component exists.
        GameObject button = Game.Ui("VideoButton");
        button.AddComponent<VideoButtonShow>();
        Host.Run(1.1f);
        Assert.False(button.activeSelf);

        new GameObject("Ads").AddComponent<UnityAD>();
        // Once UnityAD exists, adReady is expected within 1.1 s, and the button is expected shown
        // within 4 s more.
        Host.Run(1.1f);
        Assert.True(UnityAD.adReady);
        Host.Run(4f);

        Assert.True(button.activeSelf);
    }

    [Fact]
    public void RewardedAds_LaterWatchesGiveThreeSixOrNine()
    {
        Game.Fresh();
        new GameObject("Ads").AddComponent<UnityAD>();
        Host.Frame();
        // Set after the first frame, so after two more watches WatchTimes is expected at 4.
        PlayerPrefs.SetInt("WatchTimes", 2);

        // The reward is one of several values, so only membership is checked. The call with 2
        // gives 3, 6 or 9, and the call with 3 adds 6, 12 or 18, each value of the first set
        // doubled.
        UnityAD.instance.ShowRewardedAd(2);
        Host.Frame();
        int first = PlayerPrefs.GetInt("Counts");
        UnityAD.instance.ShowRewardedAd(3);
        Host.Frame();

        Assert.Contains(first, new[] { 3, 6, 9 });
        Assert.Contains(PlayerPrefs.GetInt("Counts") - first, new[] { 6, 12, 18 });
        Assert.Equal(4, PlayerPrefs.GetInt("WatchTimes"));
    }

    /// <summary>
    /// Builds the hint scene: the canvas, the loaded tips text and two hint pictures under Tips1.
    /// It also registers a TipsPanel prefab with Last, Next, Close, TipsPic, TipsText and PageText,
    /// and adds a Tips button whose script gets one frame.
    /// </summary>
    static GameObject HintButton()
    {
        Game.Panel();
        Game.LoadTips();
        Host.AddAsset("Tips1/T0", new Sprite { name = "T0" });
        Host.AddAsset("Tips1/T1", new Sprite { name = "T1" });
        Game.Prefab("TipsPanel", p =>
        {
            Game.Button("Last", p.transform);
            Game.Button("Next", p.transform);
            Game.Button("Close", p.transform);
            Game.Ui("TipsPic", p.transform);
            Game.Label("TipsText", p.transform);
            Game.Label("PageText", p.transform);
        });
        GameObject button = Game.Button("Tips");
        button.AddComponent<Tips>();
        Host.Frame();
        return button;
    }

    [Fact]
    public void Hints_FirstPageFreeThenPaidWithFiveCoins()
    {
        Game.Fresh();
        GameObject button = HintButton();
        // Exactly 5 coins, the amount the second page is expected to take.
        PlayerPrefs.SetInt("Counts", 5);

        // The first page is expected to be free: T0 with its English text, page 1/2, and the coins
        // untouched.
        Host.Click(button);
        Transform tips = PanelManager.GetInstance().tipsRoot.Find("TipsPanel");
        Assert.Equal("T0", tips.Find("TipsPic").GetComponent<Image>().sprite.name);
        Assert.Equal("Look under the table.", tips.Find("TipsText").GetComponent<Text>().text);
        Assert.Equal("1/2", tips.Find("PageText").GetComponent<Text>().text);
        Assert.Equal(5, PlayerPrefs.GetInt("Counts"));

        // Opening page 2 is expected to spend all 5 coins and hide Next, since it is the last
        // page.
        Host.Click(tips.Find("Next").gameObject);

        Assert.Equal(0, PlayerPrefs.GetInt("Counts"));
        Assert.Equal("T1", tips.Find("TipsPic").GetComponent<Image>().sprite.name);
        Assert.Equal("Open the door with the key.", tips.Find("TipsText").GetComponent<Text>().text);
        Assert.Equal("2/2", tips.Find("PageText").GetComponent<Text>().text);
        Assert.False(tips.Find("Next").gameObject.activeSelf);
    }

    [Fact]
    public void Hints_LockedPageWithoutCoinsOpensShopWithPrices()
    {
        Game.Fresh();
        GameObject button = HintButton();
        // Counts is 0 after Fresh, so the locked second page cannot be paid for with coins.
        Game.Store();
        // Prices are set on the store products so the shop labels can be checked: the prefab text
        // "Level " plus $1 gives "Level $1".
        AndroidPurchase.instance.controller.products.WithID("school_level1tips").metadata.localizedPriceString = "$1";
        AndroidPurchase.instance.controller.products.WithID("school_alltips").metadata.localizedPriceString = "$3";
        Game.Prefab("TipsShop", p =>
        {
            Transform shopPanel = Game.Ui("Panel", p.transform).transform;
            Game.Label("BuyLevelT", Game.Button("BuyLevelTips", shopPanel).transform, "Level ");
            Game.Label("AllTipsT", Game.Button("BuyAllTips", shopPanel).transform, "All ");
        });
        Host.Click(button);
        Transform tips = PanelManager.GetInstance().tipsRoot.Find("TipsPanel");

        // Without coins, Next is expected to open TipsShop under shopRoot and leave the tips panel
        // on page 1/2.
        Host.Click(tips.Find("Next").gameObject);

        Transform shop = PanelManager.GetInstance().shopRoot.Find("TipsShop");
        Assert.True(shop.gameObject.activeInHierarchy);
        Assert.Equal("Level $1", shop.Find("Panel/BuyLevelTips/BuyLevelT").GetComponent<Text>().text);
        Assert.Equal("All $3", shop.Find("Panel/BuyAllTips/AllTipsT").GetComponent<Text>().text);
        Assert.Equal("1/2", tips.Find("PageText").GetComponent<Text>().text);
    }

    /// <summary>
    /// Registers the DialogueMask prefab with a DialogueControl wired to characters A and B, side
    /// positions at x -3 and 3, a mask, and the content and continue labels. The prefab is
    /// inactive, so Add leaves the control asleep on it.
    /// </summary>
    static void DialogueMask()
    {
        Game.Prefab("DialogueMask", p =>
        {
            Game.Add<DialogueControl>(p, d =>
            {
                d.characters = new List<Transform> { Game.Ui("A", p.transform).transform, Game.Ui("B", p.transform).transform };
                d.posA = Game.Ui("PosA", p.transform).transform;
                d.posB = Game.Ui("PosB", p.transform).transform;
                d.posA.position = new Vector3(-3, 0, 0);
                d.posB.position = new Vector3(3, 0, 0);
                d.contentMask = Game.Ui("Mask", p.transform).transform;
                d.dialogueContent = Game.Label("Content", p.transform);
                d.continueText = Game.Label("Continue", p.transform);
            });
        });
    }

    [Fact]
    public void Dialogue_TypesLinesSkipsAndEndsShowingOpen()
    {
        Game.Fresh();
        Transform panel = Game.Panel();
        Game.LoadTips();
        DialogueMask();
        GameObject open = Game.Ui("Open", null, false);
        GameObject close = Game.Ui("Close");
        GameObject talk = Game.Add<ClickToShowDialogue>(Game.Ui("Talk"), c =>
        {
            c.dialogueIndexes = new List<string> { "d1", "d2" };
            c.order = new List<int> { 0, 1 };
            c.open = new List<GameObject> { open };
            c.close = new List<GameObject> { close };
        }).gameObject;
        Host.Frame();

        Host.Click(talk);
        // After 2.3 s the first line is expected to be partly typed: it begins "Wh" but is not
        // complete.
        Host.Run(0.6f + 1f + 0.4f + 0.3f);
        GameObject mask = panel.Find("DialogueMask").gameObject;
        Text content = mask.transform.Find("Content").GetComponent<Text>();
        Assert.NotEqual("Where are we?", content.text);
        Assert.StartsWith("Wh", content.text);

        // A click during typing is expected to show the whole line at once. The next click starts
        // the second line, which is fully typed after another 3.6 s.
        Host.Click(mask);
        Assert.Equal("Where are we?", content.text);
        Host.Click(mask);
        Host.Run(0.8f + 2.8f);
        Assert.Equal("We have to get out of here.", content.text);
        // While B speaks it is expected at posB, x 3, and A at x 0.
        Assert.Equal(3f, mask.transform.Find("B").position.x, 3);
        Assert.Equal(0f, mask.transform.Find("A").position.x, 3);

        // The last click is expected to end the dialogue within 0.5 s, showing open and destroying
        // close and the mask.
        Host.Click(mask);
        Host.Run(0.5f);

        Assert.True(open.activeSelf);
        Assert.True(close == null);
        Assert.True(mask == null);
    }

    [Fact]
    public void Dialogue_EmptyLogsAndStops()
    {
        Game.Fresh();
        Transform panel = Game.Panel();
        Game.LoadTips();
        DialogueMask();
        // No dialogueIndexes or order are given and delayTime is 0. After the click and 0.1 s, a
        // message containing "empty string or order" is expected on the console, and the content
        // is expected to stay empty.
        GameObject talk = Game.Add<ClickToShowDialogue>(Game.Ui("Talk"), c => c.delayTime = 0f).gameObject;
        Host.Frame();

        string output = Game.Output(() =>
        {
            Host.Click(talk);
            Host.Run(0.1f);
        });

        Assert.Contains("empty string or order", output);
        Assert.Equal(string.Empty, panel.Find("DialogueMask/Content").GetComponent<Text>().text);
    }
}
