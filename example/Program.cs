// The host's part of a run: builds the three scenes and the few prefabs the run needs, loads the
// menu, plays level 1 up to the escape screen and prints what happened at each step.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Every node gets an Image; the active flag is set before parenting, and worldPositionStays
    /// false keeps the local position at the parent's origin.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        return go;
    }

    static GameObject MakeButton(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>
    /// Named after the last path segment, so "Tools/Tool" becomes "Tool"; the template is left
    /// inactive.
    /// </summary>
    static GameObject Prefab(string path)
    {
        var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        go.SetActive(false);
        go.AddComponent<Image>();
        return go;
    }

    /// <summary>
    /// The Menu object stays inactive until all its fields are assigned, so its start-up code runs
    /// with SM, LC, the four level buttons, Close, unLockText and blackBG already set.
    /// </summary>
    static void BuildMenu(string switchAddress)
    {
        Transform canvas = new GameObject("Canvas").transform;
        GameObject menuObject = new GameObject("Menu");
        menuObject.SetActive(false);
        menuObject.transform.SetParent(canvas, false);
        Menu menu = menuObject.AddComponent<Menu>();
        menu.SM = Make("SM", canvas).transform;
        MakeButton("Play", menu.SM);
        MakeButton("ADS", menu.SM);
        menu.LC = Make("LC", canvas, false).transform;
        menu.L1 = MakeButton("L1", menu.LC).transform;
        menu.L2 = MakeButton("L2", menu.LC).transform;
        menu.L3 = MakeButton("L3", menu.LC).transform;
        menu.L4 = MakeButton("L4", menu.LC).transform;
        // Levels 2 to 4 each get a Buy child; level 1 gets none.
        foreach (Transform level in new[] { menu.L2, menu.L3, menu.L4 })
        {
            Make("Buy", level);
        }
        menu.Close = MakeButton("Close", menu.LC).transform;
        menu.unLockText = Make("UnLockText", canvas, false);
        MakeButton("Close", menu.unLockText.transform);
        menu.blackBG = Make("BlackBG", canvas, false);
        menuObject.SetActive(true);

        // Filled while inactive like the menu, so PlayerSwitch-style fields such as switchID and
        // switchAddress are set before any of these components start.
        var services = new GameObject("Services");
        services.SetActive(false);
        SoundsManager sounds = services.AddComponent<SoundsManager>();
        sounds.audiosource = services.AddComponent<AudioSource>();
        services.AddComponent<SaveBuy>();
        services.AddComponent<AndroidPurchase>();
        services.AddComponent<UnityAD>();
        // ADS sits on its own object because its Start destroys its whole GameObject when a banner
        // already exists or ads are removed, which would take the other services with it.
        new GameObject("ADS").AddComponent<ADS>();
        services.AddComponent<ReadXml>();
        PJSwitch pjSwitch = services.AddComponent<PJSwitch>();
        pjSwitch.switchID = "1";
        pjSwitch.switchAddress = switchAddress;
        services.SetActive(true);
    }

    static void BuildLoading()
    {
        var loading = new GameObject("Loading");
        loading.SetActive(false);
        Transform wheel = new GameObject("Wheel").transform;
        wheel.SetParent(loading.transform, false);
        Make("Wheel", wheel);
        Make("Text", wheel).AddComponent<Text>();
        loading.AddComponent<LoadingScene>();
        loading.SetActive(true);
    }

    /// <summary>
    /// GameStart is added last, after the panel tree exists; its Start loads "L" + GameStart.level,
    /// which the game step expects to find under Mains.
    /// </summary>
    static void BuildGame()
    {
        Transform canvas = new GameObject("Canvas").transform;
        Transform panel = Make("Panel", canvas).transform;
        Make("Mains", panel);
        Make("VagueMain", Make("Secondary", panel).transform);
        Transform usingRoot = Make("Using", panel, false).transform;
        Make("OpeningTool", Make("BG", usingRoot).transform);
        Make("TipsRoot", panel, false);
        Make("ShopRoot", panel, false);
        MakeButton("Bag", panel);
        // The tool panel stays inactive until rightTool and hide are assigned to Tools.
        GameObject toolPanel = Make("ToolPanel", panel, false);
        Make("Content", Make("Viewport", toolPanel.transform).transform);
        Tools tools = toolPanel.AddComponent<Tools>();
        tools.rightTool = toolPanel.transform;
        tools.hide = MakeButton("Hide", toolPanel.transform).transform;
        toolPanel.SetActive(true);
        new GameObject("GameStart").AddComponent<GameStart>();
    }

    /// <summary>
    /// Registers four assets under the names the game loads: BackToMain, the bag slot template,
    /// level L1 and its page Page1.
    /// </summary>
    static void AddPrefabs()
    {
        GameObject backToMain = Prefab("BackToMain");
        backToMain.AddComponent<UIDO>();
        Host.AddAsset("BackToMain", backToMain);

        GameObject tool = Prefab("Tools/Tool");
        Make("Icon", tool.transform);
        tool.AddComponent<ClickOnTools>();
        Host.AddAsset("Tools/Tool", tool);

        GameObject level = Prefab("L1");
        ClickToLoad open = Make("Open", level.transform).AddComponent<ClickToLoad>();
        open.LoadAssetName = "Page1";
        GameObject escape = Make("Escape", level.transform, false);
        Transform texts = Make("Texts", escape.transform).transform;
        MakeButton("Back", texts);
        MakeButton("Next", texts);
        // The Escape screen starts inactive; the door step checks that it ends up found under L1.
        escape.AddComponent<EscapeEnable>().sceneName = "L1";
        Host.AddAsset("L1", level);

        GameObject page = Prefab("Page1");
        Make("Key", page.transform).AddComponent<PickUpTool>();
        Door door = Make("Door", page.transform).AddComponent<Door>();
        door.ToolName = "Key";
        door.SceneName = "L1";
        // The door needs the tool named "Key" and, once opened, shows the "Escape" child of L1.
        door.Path_Open = new List<string> { "Escape" };
        Host.AddAsset("Page1", page);
    }

    /// <summary>
    /// Set by any failed step; Main turns it into the exit code.
    /// </summary>
    static bool failed;

    static void Step(string what, bool reached, string state)
    {
        Console.WriteLine((reached ? "[ok] " : "[FAILED] ") + what + ": " + state);
        // The OR keeps a failure sticky, so a later passing step cannot clear it.
        failed |= !reached;
    }

    static int Main()
    {
        // Disposed only after every step, so the switch address stays reachable for the whole run.
        using (var server = new SwitchServer(1, 1))
        {
            // The lambda reads server.address when scene 0 is built, not when it is registered.
            Host.AddScene(0, () => BuildMenu(server.address));
            Host.AddScene(1, BuildLoading);
            Host.AddScene(2, BuildGame);
            AddPrefabs();

            SceneManager.LoadScene(0);
            // Each Host.Run lets the given time pass before the next check, so start-up code,
            // tweens and timed loads can finish.
            Host.Run(1.5f);
            // Only the scene index and Menu.instance decide the step; the switch and ad flags are
            // just printed.
            Step("menu", SceneManager.GetActiveScene().buildIndex == 0 && Menu.instance != null, "scene 0, switch open " + PJSwitch.switchOpen + ", ad ready " + UnityAD.adReady);

            Host.Click(GameObject.Find("/Canvas/SM/Play"));
            Host.Run(0.5f);
            Step("loading", SceneManager.GetActiveScene().buildIndex == 1, "scene 1, level " + GameStart.level);

            // The loading scene moves on by itself; no click is needed to reach scene 2.
            Host.Run(2.5f);
            Transform mains = GameObject.Find("/Canvas/Panel/Mains").transform;
            Step("game", SceneManager.GetActiveScene().buildIndex == 2 && mains.Find("L1") != null, "scene 2, main " + mains.GetChild(0).name);

            Host.Click(GameObject.Find("/Canvas/Panel/Mains/L1/Open"));
            Host.Run(1f);
            Step("page", GameObject.Find("/Canvas/Panel/Secondary/Page1") != null, "Page1 open, back button " + PanelManager.GetInstance().BackToMain.activeSelf);

            Host.Click(GameObject.Find("/Canvas/Panel/Secondary/Page1/Key"));
            Host.Run(1.5f);
            Transform slot = Tools.ToolRoot.Find("Key");
            Step("pick up", slot != null && GameObject.Find("/Canvas/Panel/Secondary/Page1/Key") == null, "bag slot " + (slot != null ? slot.name : "none"));

            // The selection check follows the click directly, since ClickOnTools sets
            // Tools.usingTool inside its click handler.
            Host.Click(slot.gameObject);
            Step("select", Tools.GetUsingName() == "Key", "holding " + Tools.GetUsingName());

            Host.Click(GameObject.Find("/Canvas/Panel/Secondary/Page1/Door"));
            Host.Run(1.5f);
            bool escaped = GameObject.Find("/Canvas/Panel/Mains/L1/Escape") != null;
            // The step passes only with the Escape screen shown and LevelOpen2 saved as 6; whether
            // the key slot is left is only reported.
            Step("door", escaped && PlayerPrefs.GetInt("LevelOpen2") == 6, "escape shown " + escaped + ", key left " + (Tools.ToolRoot.Find("Key") != null) + ", LevelOpen2 " + PlayerPrefs.GetInt("LevelOpen2"));
        }
        // Exit code 1 if any step failed, else 0.
        return failed ? 1 : 0;
    }
}
