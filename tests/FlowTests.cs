/*
 * Covers the game's scene flow: the main menu's play, close and level-unlock buttons, the loading
 * screen, the game start that shows a level, and the escape and level-pass screens that record
 * progress and move on. Progress travels through the static GameStart.level and PlayerPrefs keys
 * such as Level, LevelOpen3, LevelOpen4 and PJ. Scene changes are observed through the markers
 * that Game.Scenes registers and Game.LoadedScene searches for. BuildEscape and PassLevel assemble
 * the scenes shared by the completion and pass tests.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
    /// <summary>
    /// With no saved Level, the first click is expected to start level 1. After 3 is saved, the
    /// next click starts level 3 and loads scene 1.
    /// </summary>
    [Fact]
    public void MainMenu_PlayStartsSavedLevelOrFirst()
    {
        Game.Fresh();
        Game.Scenes();
        Menu menu = Game.BuildMenu();
        Host.Frame();
        GameObject play = menu.SM.Find("Play").gameObject;

        Host.Click(play);
        Assert.Equal(1, GameStart.level);
        PlayerPrefs.SetInt("Level", 3);
        Host.Click(play);

        Assert.Equal(3, GameStart.level);
        Assert.Equal(1, Game.LoadedScene());
    }

    [Fact]
    public void MainMenu_CloseTweensLevelsBackAndSwapsPanels()
    {
        Game.Fresh();
        Menu menu = Game.BuildMenu();
        // L1 is placed at (2, 3) before the menu's first frame and moved to (9, 9) after it. The
        // close tween is expected to bring it back to x 2, where it was during that frame.
        menu.L1.position = new Vector3(2, 3, 0);
        Host.Frame();
        menu.L1.position = new Vector3(9, 9, 0);
        // SM is hidden before Close so the test can see Close show it again while hiding LC and
        // the black backdrop.
        menu.SM.gameObject.SetActive(false);

        Host.Click(menu.Close.gameObject);
        Host.Run(0.5f);

        Assert.Equal(2f, menu.L1.position.x, 3);
        Assert.False(menu.LC.gameObject.activeSelf);
        Assert.True(menu.SM.gameObject.activeSelf);
        Assert.False(menu.blackBG.activeSelf);
    }

    [Fact]
    public void MainMenu_UnlockedLevel3StartsLevel6()
    {
        Game.Fresh();
        // Saved before the menu is built. L2 has no LevelOpen value and is expected to leave the
        // level at 1 with its Buy button shown. L3, with the value 6, is expected to start level 6
        // and hide its Buy button.
        PlayerPrefs.SetInt("LevelOpen3", 6);
        Menu menu = Game.BuildMenu();
        Host.Frame();

        Host.Click(menu.L2.gameObject);
        Assert.Equal(1, GameStart.level);
        Assert.True(menu.L2.Find("Buy").gameObject.activeSelf);

        Host.Click(menu.L3.gameObject);

        Assert.Equal(6, GameStart.level);
        Assert.False(menu.L3.Find("Buy").gameObject.activeSelf);
    }

    [Fact]
    public void LoadingScreen_TypesTextThenLoadsGame()
    {
        Game.Fresh();
        Game.Scenes();
        GameObject loading = new GameObject("Loading");
        Transform wheel = new GameObject("Wheel").transform;
        wheel.SetParent(loading.transform);
        // The resulting hierarchy is Loading/Wheel, with a second Wheel and a Text label as its
        // children.
        Game.Ui("Wheel", wheel);
        Text text = Game.Label("Text", wheel);
        loading.AddComponent<LoadingScene>();

        // At 0.98 s the label is expected to read Loading... with no scene loaded. By 2.08 s scene
        // 2 is expected loaded; LoadedScene itself runs one more frame before looking.
        Host.Run(0.98f);
        Assert.Equal("Loading...", text.text);
        Assert.Equal(-1, Game.LoadedScene());

        Host.Run(1.1f);
        Assert.Equal(2, Game.LoadedScene());
    }

    [Fact]
    public void GameStart_ShowsTheLevelsMain()
    {
        Game.Fresh();
        GameStart.level = 2;
        Game.Prefab("L2");
        Game.Panel();
        // The L2 prefab matches the level number set above. After one frame its copy is expected
        // active under Canvas/Panel/Mains with the bare name L2, without a (Clone) suffix.
        new GameObject("GameStart").AddComponent<GameStart>();

        Host.Frame();

        Transform main = GameObject.Find("/Canvas/Panel/Mains/L2").transform;
        Assert.True(main.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Builds the level 3 scene for the escape tests: a loaded Page, and under the L3 level an
    /// inactive DoorOpen and an inactive Escape. Escape's Texts holder starts at y 5 with Back and
    /// Next buttons. Escape is returned inactive, so each test decides when its EscapeEnable wakes.
    /// </summary>
    static GameObject BuildEscape()
    {
        GameStart.level = 3;
        Game.Panel();
        Game.Prefab("Page");
        PanelManager.GetInstance().Load(string.Empty, "Page", PanelManager.pageRoot);
        GameObject main = Game.Level("L3");
        Game.Ui("DoorOpen", main.transform, false);
        GameObject escape = Game.Ui("Escape", main.transform, false);
        Transform texts = Game.Ui("Texts", escape.transform).transform;
        texts.position = new Vector3(0, 5, 0);
        Game.Button("Back", texts);
        Game.Button("Next", texts);
        Game.Add<EscapeEnable>(escape, e => e.sceneName = "L3");
        return escape;
    }

    [Fact]
    public void LevelComplete_ShowsEscapeAndNextStartsNextLevel()
    {
        Game.Fresh();
        GameObject escape = BuildEscape();

        // After 1.05 s the escape is expected to have stored 6 under LevelOpen4, kept DoorOpen in
        // place, moved Texts to y 0 and hidden the back-to-main button.
        escape.SetActive(true);
        Host.Run(1.05f);

        Assert.Equal(6, PlayerPrefs.GetInt("LevelOpen4"));
        Assert.True(GameObject.Find("/Canvas/Panel/Mains/L3/DoorOpen") != null);
        Assert.Equal(0f, escape.transform.Find("Texts").position.y, 3);
        Assert.False(PanelManager.GetInstance().BackToMain.activeSelf);

        // Disabling and enabling again lets Assert.Single check that a second OnEnable leaves only
        // one UIDO. Scenes are registered only now, just before Next is expected to set level 4
        // and load scene 1.
        escape.SetActive(false);
        escape.SetActive(true);
        Game.Scenes();
        Host.Click(escape.transform.Find("Texts/Next").gameObject);
        Assert.Equal(4, GameStart.level);
        Assert.Single(escape.GetComponents<UIDO>());
        Assert.Equal(1, Game.LoadedScene());
    }

    [Fact]
    public void LevelComplete_BackLoadsMenu()
    {
        Game.Fresh();
        GameObject escape = BuildEscape();
        Game.Scenes();
        escape.SetActive(true);
        Host.Frame();
        Host.Click(escape.transform.Find("Texts/Back").gameObject);

        Assert.Equal(0, Game.LoadedScene());
    }

    /// <summary>
    /// Sets up a finished level: the level number, the game canvas, a PJPanel prefab with Yes and
    /// No buttons, the scene markers, and a LevelThrough object that wakes in the frame run at the
    /// end.
    /// </summary>
    static void PassLevel(int level)
    {
        GameStart.level = level;
        Game.Panel();
        Game.Prefab("PJPanel", p =>
        {
            Game.Button("Yes", p.transform);
            Game.Button("No", p.transform);
        });
        Game.Scenes();
        new GameObject("Through").AddComponent<LevelThrough>();
        Host.Frame();
    }

    [Fact]
    public void LevelPass_RatingPromptYesOpensReviewAndMovesOn()
    {
        Game.Fresh();
        PassLevel(1);
        // After level 1 the prompt is expected at Canvas/Panel/PJPanel, named without a (Clone)
        // suffix.
        GameObject yes = GameObject.Find("/Canvas/Panel/PJPanel/Yes");

        // The Yes click is expected to print an OpenURL line to the console, so its output is
        // captured.
        string output = Game.Output(() => Host.Click(yes));

        Assert.Contains("OpenURL: " + UIDO.pjAddress, output);
        // Yes is expected to store 6 under PJ, advance to level 2 and load scene 1.
        Assert.Equal(6, PlayerPrefs.GetInt("PJ"));
        Assert.Equal(2, GameStart.level);
        Assert.Equal(1, Game.LoadedScene());
    }

    [Fact]
    public void LevelPass_WithoutPromptMovesOnAfterDelay()
    {
        Game.Fresh();
        PassLevel(2);
        // After level 2 no prompt is expected. The level stays 2 at 0.4 s and becomes 3, also
        // saved as Level, by 0.6 s.
        Assert.Null(GameObject.Find("/Canvas/Panel/PJPanel"));
        Host.Run(0.4f);
        Assert.Equal(2, GameStart.level);

        Host.Run(0.2f);

        Assert.Equal(3, GameStart.level);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void LevelPass_AfterLevel5BackToMenu()
    {
        Game.Fresh();
        // With PJ already set, passing level 5 is expected to load the menu scene 0 and keep the
        // level number at 5.
        PlayerPrefs.SetInt("PJ", 6);
        PassLevel(5);
        Host.Run(0.5f);

        Assert.Equal(0, Game.LoadedScene());
        Assert.Equal(5, GameStart.level);
    }

    [Fact]
    public void MenuBackgroundAndPrefVisibility()
    {
        Game.Fresh();
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("ADS", 6);
        // With Level 3 saved and three sprites, the background is expected to show the third, c.
        var sprites = new[] { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
        GameObject bg = Game.Ui("BG");
        Game.Add<MenuStartBG>(bg, b => b.imas = sprites);
        GameObject shown = Game.Ui("Shown", null, false);
        GameObject hidden = Game.Ui("Hidden");
        // ADS is saved as 6, so the first ShowByPrefs is expected to activate its target. G1 is
        // unset, so the second is expected to hide its target.
        Game.Add<ShowByPrefs>(Game.Ui("A"), s => { s.prefabsName = "ADS"; s.active = true; s.tar = shown; });
        Game.Add<ShowByPrefs>(Game.Ui("B"), s => { s.prefabsName = "G1"; s.active = true; s.tar = hidden; });

        // No frame runs before these checks, so the results must already come from Awake or
        // OnEnable during Game.Add.
        Assert.Equal("c", bg.GetComponent<Image>().sprite.name);
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
    }
}
