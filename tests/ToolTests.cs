/*
 * These xUnit tests check the pick-up, bag, door, put, tool-sequence and disappearing-hint
 * components by building small scenes, not by calling the components directly. Each test starts
 * with Game.Fresh, usually builds the panel, and creates UI objects whose components are set up in
 * lambdas. It then simulates clicks and advances time with Host. Results are read back from
 * inventory slots, recorded steps, active flags and whether objects were destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolTests
{
    /// <summary>
    /// Makes a UI object under PanelManager.pageRoot, adds a PickUpTool set up by the callback, and
    /// returns its GameObject so tests can click it or check whether it is destroyed.
    /// </summary>
    static GameObject Item(string name, System.Action<PickUpTool> set)
    {
        return Game.Add(Game.Ui(name, PanelManager.pageRoot), set).gameObject;
    }

    [Fact]
    public void PickUp_ClickAddsSlotStepAndRemovesItem()
    {
        Game.Fresh();
        Game.Panel();
        // The room object sits under level L1 so that SceneName "L1" plus Path "KeyInRoom" on the
        // tool can find it; the test expects the pick-up to destroy it.
        GameObject inRoom = Game.Ui("KeyInRoom", Game.Level("L1").transform);
        GameObject key = Item("Key", p =>
        {
            p.CanOpen = true;
            p.Step_Add = "GotKey";
            p.SceneName = "L1";
            p.Path = "KeyInRoom";
        });

        Host.Click(key);
        Host.Run(1f);

        Transform slot = Game.Slot("Key");
        Assert.NotNull(slot);
        // The new slot takes the tag "CanOpen" because CanOpen was set on the tool.
        Assert.Equal("CanOpen", slot.tag);
        Assert.True(Game.Has("Key") && Game.Has("GotKey"));
        // These use == null and not Assert.Null because Unity overloads == so that destroyed
        // objects compare equal to null while the C# reference is still non-null.
        Assert.True(inRoom == null);
        Assert.True(key == null);
    }

    [Fact]
    public void PickUp_ItemWithIconClosesTheUsingBarWhenLast()
    {
        Game.Fresh();
        Game.Panel();
        Transform usingRoot = PanelManager.GetInstance().usingRoot;
        usingRoot.gameObject.SetActive(true);
        // Gem is nested inside Box under the open usingRoot, with CloseUsing set and
        // closeUsingCount at zero; picking it up should close the using bar.
        GameObject gem = Game.Add(Game.Ui("Gem", Game.Ui("Box", usingRoot).transform), (PickUpTool p) =>
        {
            p.CloseUsing = true;
            p.closeUsingCount = 0;
        }).gameObject;
        // The GemIcon child is what makes this the with-icon case.
        Game.Ui("GemIcon", gem.transform);

        Host.Click(gem);
        Host.Run(1.6f);

        Assert.NotNull(Game.Slot("Gem"));
        Assert.False(usingRoot.gameObject.activeSelf);
    }

    [Fact]
    public void PickUp_AutoPicksUpAndMissingStepsDoNothing()
    {
        Game.Fresh();
        Game.Panel();
        Item("Coin", p => p.autoPickup = true);
        GameObject locked = Item("Gem", p => p.Step_Need = new List<string> { "BoxOpen" });
        // After one frame the auto-pickup coin has no slot yet; it only appears once 0.6 seconds
        // have passed.
        Host.Frame();
        Assert.Null(Game.Slot("Coin"));

        // The Gem needs step "BoxOpen", which was never added, so clicking it must give no slot
        // and leave it active.
        Host.Click(locked);
        Host.Run(0.6f);

        Assert.NotNull(Game.Slot("Coin"));
        Assert.Null(Game.Slot("Gem"));
        Assert.True(locked.activeSelf);
    }

    [Fact]
    public void Bag_OpensHidesAndSelectsOneSlot()
    {
        Game.Fresh();
        Transform panel = Game.Panel();
        Transform toolPanel = panel.Find("ToolPanel");
        // A local x scale of 0 stands for a closed tool panel: the Bag click should grow it to 1
        // within 0.7 seconds, and Hide should shrink it back to 0.
        toolPanel.localScale = new Vector3(0, 1, 1);
        Host.Click(panel.Find("Bag").gameObject);
        Host.Run(0.7f);
        Assert.Equal(1f, toolPanel.localScale.x, 3);
        Host.Click(toolPanel.Find("Hide").gameObject);
        Host.Run(0.5f);
        Assert.Equal(0f, toolPanel.localScale.x, 3);

        Tools.InitTools("Rope", "Rope", false, 1, string.Empty);
        Transform knife = Game.Hold("Knife");
        Transform rope = Game.Hold("Rope");

        // Knife is held first and Rope second, so Rope must be the using tool, drawn white, while
        // Knife gets unUsingColor.
        Assert.Same(rope, Tools.usingTool);
        Assert.Equal(Color.white, rope.GetComponent<Image>().color);
        Assert.Equal((Color)Tools.unUsingColor, knife.GetComponent<Image>().color);
    }

    [Fact]
    public void Bag_HeldToolOpensTheSlotItCombinesWith()
    {
        Game.Fresh();
        Game.Panel();
        // Registers the "Using/Box" prefab so that clicking the Box slot with the matching tool
        // held can open it in usingRoot.
        Game.Prefab("Using/Box");
        Tools.InitTools("Box", "Box", false, 1, string.Empty);
        Game.Hold("BoxKey", 1, true, "Box");

        Host.Click(Game.Slot("Box").gameObject);
        Host.Run(0.5f);

        Transform usingRoot = PanelManager.GetInstance().usingRoot;
        Assert.True(usingRoot.gameObject.activeSelf);
        // Both the OpeningTool background and the opened Box must finish scaling to 1, the BoxKey
        // slot must be used up, and no tool stays selected.
        Assert.Equal(1f, usingRoot.Find("BG/OpeningTool").localScale.x, 3);
        Assert.Equal(1f, usingRoot.Find("Box").localScale.x, 3);
        Assert.Null(Game.Slot("BoxKey"));
        Assert.Equal(string.Empty, Tools.GetUsingName());
    }

    [Fact]
    public void Door_WrongToolOrMissingStepKeepsToolRightToolUsedOnce()
    {
        Game.Fresh();
        Game.Panel();
        Transform room = Game.Level("L1").transform;
        GameObject shown = Game.Ui("Shown", room, false);
        GameObject gone = Game.Ui("Gone", room);
        GameObject open = Game.Ui("Open", null, false);
        GameObject close = Game.Ui("Close");
        Door door = Game.Add<Door>(Game.Ui("Door"), d =>
        {
            d.ToolName = "Key";
            d.Step_Need = new List<string> { "Found" };
            d.Step_Add = "DoorOpen";
            d.SceneName = "L1";
            d.Path_Open = new List<string> { "Shown" };
            d.Path_Close = new List<string> { "Gone" };
            d.OpenTars = new List<GameObject> { open };
            d.CloseTars = new List<GameObject> { close };
            d.OnlyOnce = true;
        });
        // Three tries follow: the wrong tool (Hammer), the right tool without step "Found", then
        // both. Only the last one may open the door.
        Game.Hold("Hammer");
        Host.Click(door.gameObject);
        Assert.False(open.activeSelf);

        Game.Hold("Key");
        Host.Click(door.gameObject);
        Host.Frame();
        Assert.False(open.activeSelf);
        // A refused attempt must leave the Key in its slot.
        Assert.NotNull(Game.Slot("Key"));

        Steps.AddStep("Found");
        Host.Click(door.gameObject);
        Host.Frame();

        Assert.True(open.activeSelf && shown.activeSelf);
        Assert.True(close == null && gone == null);
        Assert.True(Game.Has("DoorOpen"));
        Assert.Null(Game.Slot("Key"));
        // OnlyOnce is set, so after the door opens a further click reports false.
        Assert.False(Host.Click(door.gameObject));
    }

    [Fact]
    public void Put_ChecksStepsAndToolThenFadesInStages()
    {
        Game.Fresh();
        Game.Panel();
        GameObject show = Game.Ui("Show", null, false);
        show.GetComponent<Image>().color = Color.clear;
        GameObject final = Game.Ui("Final", null, false);
        GameObject hide = Game.Ui("Hide");
        GameObject target = Game.Add<Put>(Game.Ui("Put"), p =>
        {
            p.Step_Need = new List<string> { "Drawn" };
            p.UsingName = "Glue";
            p.Step_Add = "Glued";
            p.ShowTars = new List<GameObject> { show };
            p.FinalShowTars = new List<GameObject> { final };
            p.HideTars = new List<GameObject> { hide };
            p.ShowTime = 0.5f;
        }).gameObject;
        Game.Hold("Glue");

        // The first click holds Glue but step "Drawn" is missing; the second has the step but
        // holds Tape. Neither may show anything or use up the Glue.
        Host.Click(target);
        Steps.AddStep("Drawn");
        Game.Hold("Tape");
        Host.Click(target);
        Assert.False(show.activeSelf);
        Assert.NotNull(Game.Slot("Glue"));

        Game.Hold("Glue");
        Host.Click(target);
        Host.Run(0.6f);
        // Show starts fully clear, so after ShowTime 0.5 and 0.6 seconds run its alpha must reach
        // 1.
        Assert.Equal(1f, show.GetComponent<Image>().color.a, 3);
        Assert.True(final.activeSelf);
        Assert.True(Game.Has("Glued"));
        Assert.Null(Game.Slot("Glue"));
        // Hide is still there right after the fade and is destroyed only after a further 0.6
        // seconds.
        Assert.True(hide != null);
        Host.Run(0.6f);
        Assert.True(hide == null);
    }

    /// <summary>
    /// Builds a PutPicsWithTools or UsingToolCombine with one hidden "Open" target per tool name, a
    /// hidden "Done" final target and step "Done". Fields are set by reflection because both types
    /// share these public field names; a missing name makes GetField return null and the SetValue
    /// call throws.
    /// </summary>
    static T Sequence<T>(params string[] tools) where T : Component
    {
        var opens = new List<GameObject>();
        foreach (string tool in tools)
        {
            opens.Add(Game.Ui("Open" + tool, null, false));
        }
        GameObject done = Game.Ui("Done", null, false);
        GameObject go = Game.Ui("Sequence");
        T c = go.AddComponent<T>();
        typeof(T).GetField("usingToolNames").SetValue(c, new List<string>(tools));
        typeof(T).GetField("openTars").SetValue(c, opens);
        typeof(T).GetField("finalOpenTars").SetValue(c, new List<GameObject> { done });
        typeof(T).GetField("step_Add").SetValue(c, "Done");
        // One frame lets the new component run its start-up before the test clicks it.
        Host.Frame();
        return c;
    }

    [Fact]
    public void ToolsInSequence_FinalStageAfterLastTool()
    {
        Game.Fresh();
        Game.Panel();
        PutPicsWithTools put = Sequence<PutPicsWithTools>("A", "B");
        Game.Hold("A");
        Host.Click(put.gameObject);
        Game.Hold("C");
        // Holding "C", which is not in the list, must not move the sequence on past the first open
        // target.
        Host.Click(put.gameObject);
        Assert.True(put.openTars[0].activeSelf);
        Assert.False(put.openTars[1].activeSelf);
        Assert.False(Game.Has("Done"));

        Game.Hold("B");
        Host.Click(put.gameObject);
        Host.Frame();

        Assert.True(put.finalOpenTars[0].activeSelf);
        Assert.True(Game.Has("Done"));
        // Finishing the last tool shows the final target, adds the step and destroys the component
        // itself.
        Assert.True(put == null);
    }

    [Fact]
    public void ToolsInSequence_CombineEndsOneEarlierAndBlocksRepeat()
    {
        Game.Fresh();
        Game.Panel();
        UsingToolCombine combine = Sequence<UsingToolCombine>("A", "B", "C");
        // A is held with 2 and clicked twice. The second A click is refused, so the A slot remains
        // and no step is added.
        Game.Hold("A", 2);
        Host.Click(combine.gameObject);
        Host.Click(combine.gameObject);
        Assert.NotNull(Game.Slot("A"));
        Assert.False(Game.Has("Done"));

        Game.Hold("B");
        Host.Click(combine.gameObject);
        Host.Frame();

        Assert.True(Game.Has("Done"));
        // With three tool names, using B already finishes the sequence, so openTars[2] is never
        // shown.
        Assert.False(combine.openTars[2].activeSelf);
        Assert.True(combine == null);
    }

    [Fact]
    public void DisappearingHint_ClickWithToolFadesAndOpens()
    {
        Game.Fresh();
        Game.Panel();
        Transform room = Game.Level("L1").transform;
        GameObject shown = Game.Ui("Shown", room, false);
        GameObject gone = Game.Ui("Gone", room);
        GameObject hint = Game.Add<DisappearSeconds>(Game.Ui("Hint"), d =>
        {
            d.UsingName = "Light";
            d.stepAdd = "Lit";
            d.sceneName = "L1";
            d.openPath = "Shown";
            d.closePath = "Gone";
        }).gameObject;
        // With no tool held, the click must not add step "Lit".
        Host.Click(hint);
        Assert.False(Game.Has("Lit"));

        Game.Hold("Light");
        Host.Click(hint);
        Host.Run(1.1f);

        Assert.True(Game.Has("Lit") && shown.activeSelf);
        // After 1.1 seconds the open path is shown and both the close path and the hint itself are
        // destroyed.
        Assert.True(gone == null && hint == null);

        Text note = Game.Label("Note");
        Game.Add<DisappearSeconds>(note.gameObject, d =>
        {
            d.FadeOrNot = true;
            d.IsText = true;
        });
        Host.Run(0.5f);
        // The text label with FadeOrNot set should already be below full alpha after 0.5 seconds;
        // clicking it then destroys it within 1.1 seconds.
        Assert.True(note.color.a < 1f);
        Host.Click(note.gameObject);
        Host.Run(1.1f);
        Assert.True(note == null);
    }

    [Fact]
    public void DisappearingHint_ByItselfWhenEnabled()
    {
        Game.Fresh();
        GameObject hint = Game.Ui("Hint", null, false);
        Game.Add<DisappearSeconds>(hint, d =>
        {
            d.DisappearByMyself = true;
            // With IsDestory false, disappearing by itself only deactivates the hint and fades it
            // to zero alpha, so the object is kept and can be checked afterwards.
            d.IsDestory = false;
        });

        // The hint is created inactive and is switched on here, so the timer starts now; the test
        // allows 3.1 seconds.
        hint.SetActive(true);
        Host.Run(3.1f);

        Assert.False(hint.activeSelf);
        Assert.Equal(0f, hint.GetComponent<Image>().color.a, 3);
    }
}
