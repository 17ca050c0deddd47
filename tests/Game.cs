/*
 * Holds the setup helpers every test shares. Fresh must run first in each test, because the game
 * keeps its state in statics, PlayerPrefs and the host; the assembly attribute below turns off
 * parallel tests, since these statics and Console.Out are shared. The builders create UI objects
 * that carry an Image and register inactive prefabs and scene markers with the host. They also lay
 * out the canvas, menu, coin panel and store under the names the game's scripts look up.
 * LoadedScene, Slot, Has and Hold read state back.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the small scenes the tests need, the way the host builds them for the game.
/// </summary>
static class Game
{
    /// <summary>
    /// Resets the host, all PlayerPrefs and each static the game reads, so no test sees values left
    /// by another. The English UI culture matches the English texts the tests expect.
    /// </summary>
    public static void Fresh()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Steps.ClearData();
        GameStart.level = 1;
        Tools.usingTool = null;
        UnityAD.adReady = false;
        AndroidPurchase.initFinish = false;
        PJSwitch.switchOpen = false;
        L4LightBlack.fading = false;
        CultureInfo.CurrentUICulture = new CultureInfo("en");
    }

    /// <summary>
    /// Every object gets an Image, so tests can read color and sprite from any of them. Active
    /// state is set before parenting, and SetParent with worldPositionStays false keeps the
    /// object's local position, rotation and scale as they are.
    /// </summary>
    public static GameObject Ui(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        return go;
    }

    public static GameObject Button(string name, Transform parent = null)
    {
        GameObject go = Ui(name, parent);
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>
    /// Unlike Ui, this adds a Text and no Image and leaves the object active.
    /// </summary>
    public static Text Label(string name, Transform parent = null, string text = "")
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        Text label = go.AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Adds a script with its fields set before its Awake and OnEnable, as a scene would.
    /// </summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        // On an active object, Unity calls Awake and OnEnable inside AddComponent. Adding the
        // script while inactive defers them to the SetActive below, after set has run. An object
        // that started inactive stays inactive, so its script wakes only when the test activates
        // it.
        bool active = go.activeSelf;
        go.SetActive(false);
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        go.SetActive(active);
        return c;
    }

    public static GameObject Prefab(string path, Action<GameObject> build = null)
    {
        // Names the object after the last path segment: Tools/Tool gives Tool, and for Bottle
        // LastIndexOf returns -1, so the whole name is kept. The object stays inactive and is
        // registered under the full path.
        GameObject go = Ui(path.Substring(path.LastIndexOf('/') + 1), null, false);
        build?.Invoke(go);
        Host.AddAsset(path, go);
        return go;
    }

    /// <summary>
    /// The game scene's canvas: Canvas/Panel with its roots, the bag and the tool panel.
    /// </summary>
    public static Transform Panel()
    {
        // Builds Canvas/Panel with Mains, Secondary/VagueMain, the inactive Using/BG/OpeningTool
        // branch, inactive TipsRoot and ShopRoot, a Bag button and the tool panel.
        Transform panel = Ui("Panel", new GameObject("Canvas").transform).transform;
        Ui("Mains", panel);
        Ui("VagueMain", Ui("Secondary", panel).transform);
        Ui("OpeningTool", Ui("BG", Ui("Using", panel, false).transform).transform);
        Ui("TipsRoot", panel, false);
        Ui("ShopRoot", panel, false);
        Button("Bag", panel);
        GameObject toolPanel = Ui("ToolPanel", panel, false);
        Ui("Content", Ui("Viewport", toolPanel.transform).transform);
        // ToolPanel was created inactive, so Add leaves Tools asleep until the SetActive below. By
        // then rightTool and hide point at the panel and its Hide button.
        Add<Tools>(toolPanel, t =>
        {
            t.rightTool = toolPanel.transform;
            t.hide = Button("Hide", toolPanel.transform).transform;
        });
        toolPanel.SetActive(true);
        // The BackToMain prefab carries a UIDO, whose BackToMain method the panel test calls
        // directly.
        Prefab("BackToMain", b => b.AddComponent<UIDO>());
        Prefab("Tools/Tool", t =>
        {
            Ui("Icon", t.transform);
            t.AddComponent<ClickOnTools>();
        });
        Host.Frame();
        PanelManager.GetInstance();
        return panel;
    }

    public static GameObject Level(string name)
    {
        // Parents the new level under PanelManager.mainRoot. After Panel, the escape test finds it
        // at /Canvas/Panel/Mains.
        return Ui(name, PanelManager.mainRoot);
    }

    public static bool Has(string step)
    {
        // Wraps the single step in a list for Steps.CheckStep.
        return Steps.CheckStep(new System.Collections.Generic.List<string> { step });
    }

    public static Transform Slot(string name)
    {
        return Tools.ToolRoot.Find(name);
    }

    /// <summary>
    /// Puts a tool in the bag and selects it by clicking its slot.
    /// </summary>
    public static Transform Hold(string name, int times = 1, bool canOpen = false, string combineName = "")
    {
        // The slot is created only when missing, so repeat calls reuse it instead of adding a
        // second one. It is then clicked to select it and looked up again for the return value.
        if (Slot(name) == null)
        {
            Tools.InitTools(name, name, canOpen, times, combineName);
        }
        Host.Click(Slot(name).gameObject);
        return Slot(name);
    }

    public static string Output(Action action)
    {
        // Console.Out is swapped for a StringWriter and restored in finally, so a throwing action
        // cannot leave later tests writing into the capture.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Scenes 0 to 2, each leaving a marker named "Scene" + index.
    /// </summary>
    public static void Scenes()
    {
        for (int i = 0; i < 3; i++)
        {
            // Copied into a local inside the loop because the for variable i is shared by all
            // iterations. A lambda capturing i would see 3 when called.
            string marker = "Scene" + i;
            Host.AddScene(i, () => new GameObject(marker));
        }
    }

    /// <summary>
    /// Runs a frame and tells which marked scene is loaded, -1 for none.
    /// </summary>
    public static int LoadedScene()
    {
        Host.Frame();
        // Markers are checked from 0 up, so if several are present the lowest index is reported.
        for (int i = 0; i < 3; i++)
        {
            if (GameObject.Find("Scene" + i) != null)
            {
                return i;
            }
        }
        return -1;
    }

    public static Menu BuildMenu()
    {
        Transform canvas = new GameObject("Canvas").transform;
        // Menu is added through Add, so its Awake and OnEnable see every field set below.
        return Add<Menu>(new GameObject("Menu"), m =>
        {
            m.SM = Ui("SM", canvas).transform;
            Button("Play", m.SM);
            Button("ADS", m.SM);
            m.LC = Ui("LC", canvas).transform;
            m.L1 = Button("L1", m.LC).transform;
            m.L2 = Button("L2", m.LC).transform;
            m.L3 = Button("L3", m.LC).transform;
            m.L4 = Button("L4", m.LC).transform;
            // Only L2, L3 and L4 get a Buy child; L1 has none.
            foreach (Transform level in new[] { m.L2, m.L3, m.L4 })
            {
                Button("Buy", level);
            }
            m.Close = Button("Close", m.LC).transform;
            // unLockText carries its own Close button, separate from the one under LC.
            m.unLockText = Ui("UnLockText", canvas);
            Button("Close", m.unLockText.transform);
            m.blackBG = Ui("BlackBG", canvas);
        });
    }

    public static void CoinPanel()
    {
        // Builds the coin panel prefab with Getting/Count, the Video and Video2 buttons with Text
        // labels, a PJ button, Panel/Close and Explain/Text, the paths the coin panel tests read.
        Prefab("CreateGoldPanel", p =>
        {
            Label("Count", Ui("Getting", p.transform).transform);
            Label("Text", Button("Video", p.transform).transform);
            Label("Text", Button("Video2", p.transform).transform);
            Button("PJ", p.transform);
            Button("Close", Ui("Panel", p.transform).transform);
            Label("Text", Ui("Explain", p.transform).transform);
        });
    }

    /// <summary>
    /// The kept purchase services of the menu scene, with the store initialized.
    /// </summary>
    public static void Store()
    {
        // Both purchase components go on one object. The price test later reads
        // AndroidPurchase.instance.controller.
        var services = new GameObject("Store");
        services.AddComponent<SaveBuy>();
        services.AddComponent<AndroidPurchase>();
        Host.Frame();
    }

    public static void LoadTips()
    {
        // ReadXml gets a frame to run before any tips or dialogue text is needed.
        new GameObject("ReadXml").AddComponent<ReadXml>();
        Host.Frame();
    }
}
