/*
 * Drives each puzzle component through simulated clicks, mouse presses and timed runs, checking
 * three things: a wrong input leaves the target closed, the right input opens it and records a
 * step, and later input changes nothing. Each test starts from Game.Fresh, builds its UI objects,
 * configures the component inside the Game.Add callback, and usually lets a frame or timed run
 * pass before the first input. The private helpers build shared fixtures. Click pairs each click
 * with a quarter second of run time so timed reactions finish before the next input. Steps a
 * puzzle records are read back through Game.Has.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests
{
    /// <summary>
    /// Creates an unparented label named Key whose starting text is the digit or word the lock
    /// cycles from.
    /// </summary>
    static Text Key(string text)
    {
        return Game.Label("Key", null, text);
    }

    /// <summary>
    /// Each click is followed by 0.25 s of run time so anything the click starts over time
    /// completes before the next click, keeping the click counts in the tests exact.
    /// </summary>
    static void Click(GameObject go, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Host.Click(go);
            Host.Run(0.25f);
        }
    }

    [Fact]
    public void NumberAndWordLocks_OpenOnRightKeyThenStop()
    {
        Game.Fresh();
        Game.Panel();
        Transform room = Game.Level("L1").transform;
        GameObject shown = Game.Ui("Shown", room, false);
        GameObject gone = Game.Ui("Gone", room);
        GameObject open = Game.Ui("Open", null, false);
        // Both digits start at 0 and the code is 19. One click takes the first digit to 1 and
        // eight take the second to 8, giving 18, which must not open.
        Text first = Key("0");
        Text second = Key("0");
        Game.Add<NumKeyDoor>(new GameObject("Lock"), d =>
        {
            d.Keys = new[] { first.gameObject, second.gameObject };
            d.CorrectKey = "19";
            d.Step_Add = "Numbers";
            d.SceneName = "L1";
            d.Paths_Open = new List<string> { "Shown" };
            d.Paths_Close = new List<string> { "Gone" };
            d.OpenTargets = new List<GameObject> { open };
        });
        // The word key steps through ChangeText in order: DOG after one click, OWL after two. Only
        // OWL is correct.
        Text word = Key("CAT");
        Game.Add<NumKeyDoor>(new GameObject("WordLock"), d =>
        {
            d.Keys = new[] { word.gameObject };
            d.NotNums = true;
            d.ChangeText = new List<string> { "CAT", "DOG", "OWL" };
            d.CorrectKey = "OWL";
            d.Step_Add = "Word";
        });
        Host.Frame();

        Click(first.gameObject, 1);
        Click(second.gameObject, 8);
        Assert.False(Game.Has("Numbers"));
        // A ninth click turns the second digit to 9, completing 19.
        Click(second.gameObject, 1);
        Click(word.gameObject, 1);
        Assert.False(Game.Has("Word"));
        Click(word.gameObject, 1);

        Assert.True(Game.Has("Numbers") && Game.Has("Word"));
        // Opening activates the OpenTargets object, activates Shown found by name under the L1
        // level root, and destroys Gone, which Unity's overloaded equality then reports as null.
        Assert.True(open.activeSelf && shown.activeSelf && gone == null);
        // After opening, clicks are refused and the digit stays at 9.
        Assert.False(Host.Click(second.gameObject));
        Assert.Equal("9", second.text);
    }

    [Fact]
    public void ColourLock_OpensOnPatternThenStops()
    {
        Game.Fresh();
        GameObject a = Game.Ui("A");
        GameObject b = Game.Ui("B");
        GameObject open = Game.Ui("Open", null, false);
        GameObject close = Game.Ui("Close");
        Game.Add<ColorKeyDoor>(new GameObject("Lock"), d =>
        {
            // Each tile holds an index into colors, starting at red (0). The pattern needs a at
            // white (1) and b at black (2).
            d.colors = new[] { Color.red, Color.white, Color.black };
            d.gos = new[] { a, b };
            d.startColor = new[] { 0, 0 };
            d.correctOrder = new[] { 1, 2 };
            d.OpenTarget = open;
            d.CloseTarget = close;
            d.Step_Add = "Colours";
        });
        Host.Frame();

        // One click each puts both tiles on white, leaving b one step short.
        Click(a, 1);
        Click(b, 1);
        Assert.False(open.activeSelf);
        Assert.Equal(Color.white, b.GetComponent<Image>().color);
        // b's second click reaches black, which opens the door and destroys CloseTarget.
        Click(b, 1);

        Assert.True(open.activeSelf && close == null && Game.Has("Colours"));
        // Hiding the target and cycling b through three more colours must not reopen it.
        open.SetActive(false);
        Click(b, 3);
        Assert.False(open.activeSelf);
    }

    /// <summary>
    /// Builds a two-tile picture lock whose sprites are named by index, with an optional switch
    /// button (null here means no switch). Tiles start on picture 0 and the code is 12.
    /// </summary>
    static PictureKeyDoor PictureLock(GameObject switchButton, out GameObject a, out GameObject b, out GameObject open)
    {
        // The chained assignments copy each out parameter into a local, because C# does not let a
        // lambda capture out parameters.
        GameObject first = a = Game.Ui("A");
        GameObject second = b = Game.Ui("B");
        GameObject shown = open = Game.Ui("Open", null, false);
        PictureKeyDoor door = Game.Add<PictureKeyDoor>(new GameObject("Lock"), d =>
        {
            d.changeTars = new List<GameObject> { first, second };
            d.pictures = new List<Sprite> { new Sprite { name = "0" }, new Sprite { name = "1" }, new Sprite { name = "2" } };
            d.picStartNums = new List<int> { 0, 0 };
            d.CorrectKey = "12";
            d.Steps_Add = "Pictures";
            d.OpenTars = new List<GameObject> { shown };
            d.btnSwitch = switchButton;
        });
        Host.Frame();
        return door;
    }

    [Fact]
    public void PictureLock_OpensOnRightPicturesThenStops()
    {
        Game.Fresh();
        PictureLock(null, out GameObject a, out GameObject b, out GameObject open);

        // One click each gives 11; b's second click gives 12 and opens.
        Click(a, 1);
        Click(b, 1);
        Assert.False(open.activeSelf);
        Click(b, 1);

        Assert.True(open.activeSelf && Game.Has("Pictures"));
        // Once solved, a further click no longer changes a's sprite.
        Click(a, 1);
        Assert.Equal("1", a.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void PictureLock_WithSwitchChecksOnlyOnSwitch()
    {
        Game.Fresh();
        GameObject button = Game.Ui("Switch");
        PictureLock(button, out GameObject a, out GameObject b, out GameObject open);

        // b gets two clicks, so the tiles read 12, yet the lock stays shut until the switch is
        // clicked.
        Click(a, 1);
        Click(b, 2);
        Assert.False(open.activeSelf);
        Click(button, 1);

        Assert.True(open.activeSelf);
        // The test expects setting up the door to rename the switch object to SwitchButton.
        Assert.Equal("SwitchButton", button.name);
    }

    [Fact]
    public void DialLock_OpensWhenDialsReachTheirAnglesThenStops()
    {
        Game.Fresh();
        GameObject a = Game.Ui("A");
        GameObject b = Game.Ui("B");
        GameObject open = Game.Ui("Open", null, false);
        Game.Add<RotateKeyDoor>(new GameObject("Lock"), d =>
        {
            // Each press turns a dial by 90 degrees. The targets are 90 for a and 180 for b.
            d.rotateAngle = 90;
            d.gos = new List<GameObject> { a, b };
            d.correctKeys = new[] { 90f, 180f };
            d.Step_Add = "Dials";
            d.OpenTar = open;
        });
        Host.Run(0.1f);

        // Each press is followed by 0.2 s so the turn completes before angles are read. One press
        // each puts both dials at 90, so b is short of 180.
        Host.MouseDown(a);
        Host.Run(0.2f);
        Host.MouseDown(b);
        Host.Run(0.2f);
        Assert.False(open.activeSelf);
        // b's second press reaches 180 and opens.
        Host.MouseDown(b);
        Host.Run(0.2f);

        Assert.True(open.activeSelf && Game.Has("Dials"));
        Host.MouseDown(a);
        Host.Run(0.2f);
        // A press after opening leaves a at 90, to two decimal places.
        Assert.Equal(90f, a.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void Abacus_OpensWhenBeadsStandRightThenStops()
    {
        Game.Fresh();
        // Three stops sit on the x axis at 0, 1 and 2. The beads move between them along x because
        // _moveX is set.
        var stops = new List<Transform>();
        for (int i = 0; i < 3; i++)
        {
            stops.Add(new GameObject("Stop" + i).transform);
            stops[i].position = new Vector3(i, 0, 0);
        }
        GameObject a = Game.Ui("A");
        GameObject b = Game.Ui("B");
        GameObject open = Game.Ui("Open", null, false);
        Game.Add<AbacusDoor>(new GameObject("Abacus"), d =>
        {
            d.moveTars = new List<GameObject> { a, b };
            d.trs = stops;
            d._moveX = true;
            d.correctOrder = "12";
            d.stepAdd = "Abacus";
            d.openTars = new List<GameObject> { open };
        });
        Host.Frame();

        // From the origin (stop 0), one click puts a on stop 1. b needs two clicks to reach stop
        // 2, matching correctOrder 12.
        Click(a, 1);
        Click(b, 1);
        Assert.False(open.activeSelf);
        Click(b, 1);

        Assert.True(open.activeSelf && Game.Has("Abacus"));
        Assert.Equal(2f, b.transform.position.x, 3);
        // After opening, a stays at x 1.
        Click(a, 1);
        Assert.Equal(1f, a.transform.position.x, 3);
    }

    /// <summary>
    /// Builds a pad with keys 1, 2 and 3 whose entry is echoed into a label. strict decides whether
    /// the code must be typed in order.
    /// </summary>
    static InputDoor Keypad(bool strict, string correct, out List<GameObject> keys, out Text shown)
    {
        var buttons = keys = new List<GameObject> { Game.Ui("1"), Game.Ui("2"), Game.Ui("3") };
        Text label = shown = Game.Label("Shown");
        InputDoor door = Game.Add<InputDoor>(new GameObject("Keypad"), d =>
        {
            d.Keys = buttons;
            d.InputText = new List<string> { "1", "2", "3" };
            d.CorrectText = correct;
            d.MustCorrectOrder = strict;
            d.ShowNowText = label;
            d.Steps_Add = "Keypad";
        });
        Host.Frame();
        return door;
    }

    [Fact]
    public void Keypad_FreeOrderClearsWhenTooLong()
    {
        Game.Fresh();
        Keypad(false, "13", out List<GameObject> keys, out Text shown);

        // With code 13, two entries show 12. A third makes the entry longer than the code, so the
        // display clears.
        Click(keys[0], 1);
        Click(keys[1], 1);
        Assert.Equal("12", shown.text);
        Click(keys[2], 1);
        Assert.Equal(string.Empty, shown.text);
        // Entering 1 then 3 afterwards matches the code.
        Click(keys[0], 1);
        Click(keys[2], 1);

        Assert.True(Game.Has("Keypad"));
    }

    [Fact]
    public void Keypad_StrictOrderRestartsOnWrongKey()
    {
        Game.Fresh();
        Keypad(true, "123", out List<GameObject> keys, out Text shown);

        // In strict mode, 3 after 1 is the wrong next key, so the entry is wiped.
        Click(keys[0], 1);
        Click(keys[2], 1);
        Assert.Equal(string.Empty, shown.text);
        // Two presses of 1 must still leave the display at 1, so that 2 and 3 then complete 123.
        Click(keys[0], 1);
        Click(keys[0], 1);
        Assert.Equal("1", shown.text);
        Click(keys[1], 1);
        Click(keys[2], 1);

        Assert.True(Game.Has("Keypad"));
    }

    [Fact]
    public void ClockDial_OpensOnRightTurnsAndLocksButtons()
    {
        Game.Fresh();
        Game.Panel();
        // L1FullWarter is recorded before the clock is built, so the clock is only exercised with
        // this step present.
        Steps.AddStep("L1FullWarter");
        Transform room = Game.Level("L1").transform;
        GameObject shown = Game.Ui("Shown", room, false);
        Transform dial = Game.Ui("Dial").transform;
        Button left = Game.Button("Left").GetComponent<Button>();
        Button right = Game.Button("Right").GetComponent<Button>();
        Game.Add<L1InputClock>(new GameObject("Clock"), c =>
        {
            c.tr = dial;
            c.btn1 = left;
            c.btn2 = right;
            c.CorrectText = "12";
            c.Steps_Add = "Clock";
            c.SceneName = "L1";
            c.OpenTarsInScene = new List<string> { "Shown" };
        });
        Host.Frame();

        // Two right presses leave the dial at 180, at 90 degrees per press.
        Click(right.gameObject, 2);
        Assert.Equal(180f, dial.eulerAngles.z, 2);
        // After a third press the dial is back at 0 with no step recorded, so the attempt has
        // reset rather than turned further.
        Click(left.gameObject, 1);
        Assert.Equal(0f, dial.eulerAngles.z, 2);
        Assert.False(Game.Has("Clock"));
        // A fresh left then right press satisfies 12. This activates Shown under the L1 root and
        // disables both buttons.
        Click(left.gameObject, 1);
        Click(right.gameObject, 1);

        Assert.True(Game.Has("Clock") && shown.activeSelf);
        Assert.False(left.interactable || right.interactable);
    }

    [Fact]
    public void StackedRings_OpenWhenEveryPieceSitsOnItsHubThenStop()
    {
        Game.Fresh();
        GameObject hub = Game.Ui("Hub");
        GameObject other = Game.Ui("Other");
        // The hub is at the origin and other is at x 2. near starts 1 unit right of the hub; far
        // starts 1 unit left of the hub, although its father is other.
        other.transform.position = new Vector3(2, 0, 0);
        Transform near = Game.Ui("Near").transform;
        near.position = new Vector3(1, 0, 0);
        Transform far = Game.Ui("Far").transform;
        far.position = new Vector3(-1, 0, 0);
        // The Children_StackRotate on each piece names the father that piece must end beside.
        Game.Add<Children_StackRotate>(near.gameObject, c => c.father = hub.transform);
        Game.Add<Children_StackRotate>(far.gameObject, c => c.father = other.transform);
        // disA at the origin and disB at x 1 are one unit apart, the same distance each piece has
        // from its father when the lock opens.
        Transform disB = new GameObject("DisB").transform;
        disB.position = new Vector3(1, 0, 0);
        GameObject open = Game.Ui("Open", null, false);
        Game.Add<StackRotateDoor>(new GameObject("Rings"), d =>
        {
            d.gos = new List<Transform> { near, far };
            d.fathers = new List<Transform> { hub.transform, other.transform };
            d.rotateAngle = 90;
            d.disA = new GameObject("DisA").transform;
            d.disB = disB;
            d.openTars = new List<GameObject> { open };
        });
        Host.Frame();

        // A 90-degree turn about the hub carries far from (-1,0) to (0,-1), still about 2.24 units
        // from other, so nothing opens.
        Click(hub, 1);
        Assert.Equal(-1f, far.position.y, 3);
        Assert.False(open.activeSelf);
        // The second turn brings far to (1,0), 1 unit from other, while near sits 1 unit from the
        // hub on the opposite side, and the lock opens.
        Click(hub, 1);

        Assert.True(open.activeSelf);
        Assert.Equal(1f, far.position.x, 3);
        // A third click leaves far where it is.
        Click(hub, 1);
        Assert.Equal(1f, far.position.x, 3);
    }

    /// <summary>
    /// Builds a dial with three inactive light children, which the dial's count switches on.
    /// </summary>
    static GameObject Dial(string name)
    {
        GameObject dial = Game.Ui(name);
        for (int i = 0; i < 3; i++)
        {
            Game.Ui("Light" + i, dial.transform, false);
        }
        return dial;
    }

    [Fact]
    public void LightDials_WrapAndOpenOnRightCountsThenStop()
    {
        Game.Fresh();
        GameObject a = Dial("A");
        GameObject b = Dial("B");
        GameObject open = Game.Ui("Open", null, false);
        RadioCheck check = Game.Add<RadioCheck>(new GameObject("Check"), c =>
        {
            c.fathers = new List<GameObject> { a, b };
            c.correctKey = new[] { 1, 2 };
            c.step_add = "Lights";
            c.openTars = new List<GameObject> { open };
        });
        Host.Frame();

        // Four clicks wrap around, leaving only the first light on rather than stopping at three.
        Click(a, 4);
        Assert.True(a.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(a.transform.GetChild(1).gameObject.activeSelf);
        // a now counts 1. b needs 2, so one click is short.
        Click(b, 1);
        Assert.False(open.activeSelf);
        // b's second click opens the lock and sets finish, with b's third light still off.
        Click(b, 1);

        Assert.True(open.activeSelf && Game.Has("Lights") && check.finish);
        Assert.False(b.transform.GetChild(2).gameObject.activeSelf);
        // Clicking after finish leaves b's third light off.
        Click(b, 1);
        Assert.False(b.transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void SwapTiles_OpenOnRightOrderThenStop()
    {
        Game.Fresh();
        var tiles = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            tiles.Add(Game.Ui("Tile" + i));
            // Tiles stand 2 units apart at x 0, 2 and 4. With maxDistance 3, only neighbours can
            // swap.
            tiles[i].transform.position = new Vector3(i * 2, 0, 0);
        }
        GameObject open = Game.Ui("Open", null, false);
        Game.Add<MoveToOpen>(new GameObject("Tiles"), m =>
        {
            m.moveTars = tiles;
            m.correctOrder = "102";
            m.stepsAdd = "Tiles";
            m.maxDistance = 3;
            m.openTars = new List<GameObject> { open };
        });
        Host.Frame();

        // Tiles 0 and 2 are 4 units apart, over maxDistance, so tile 0 stays at x 0.
        Click(tiles[0], 1);
        Click(tiles[2], 1);
        Assert.Equal(0f, tiles[0].transform.position.x);
        // By the end, tiles 0 and 1 have traded places, giving the order 1, 0, 2 to match
        // correctOrder 102. The 0.6 s run lets the move finish.
        Click(tiles[0], 1);
        Click(tiles[0], 1);
        Click(tiles[1], 1);
        Host.Run(0.6f);

        Assert.Equal(2f, tiles[0].transform.position.x, 3);
        Assert.True(open.activeSelf && Game.Has("Tiles"));
        // Once open, clicks are refused.
        Assert.False(Host.Click(tiles[2]));
    }

    [Fact]
    public void ClickInOrder_EachClickOpensTheNext()
    {
        Game.Fresh();
        var images = new List<Image> { Game.Ui("A").GetComponent<Image>(), Game.Ui("B").GetComponent<Image>(), Game.Ui("C").GetComponent<Image>() };
        Game.Add<OrderClick>(new GameObject("Order"), o =>
        {
            o.imas = images;
            // destory removes each image as it is clicked in turn; lastSpecial exempts the last
            // one.
            o.destory = true;
            o.lastSpecial = true;
        });
        Host.Frame();

        // Clicking B before A is refused.
        Assert.False(Host.Click(images[1].gameObject));
        Click(images[0].gameObject, 1);
        Click(images[1].gameObject, 1);
        Click(images[2].gameObject, 1);

        // Unity's overloaded equality reports the destroyed A and B as null, while C survives.
        Assert.True(images[0] == null && images[1] == null);
        Assert.True(images[2] != null);
    }

    [Fact]
    public void SlidingBlocks_OpenWhenEveryBlockReachesItsCell()
    {
        Game.Fresh();
        // Each block gets one inactive child, read back at the end through GetChild(0).
        Transform Block(string name)
        {
            Transform block = Game.Ui(name).transform;
            Game.Ui("Marker", block, false);
            return block;
        }
        GameObject open = Game.Ui("Open", null, false);
        Transform dis2 = new GameObject("Dis2").transform;
        // dis1 at the origin and dis2 at x 1 are one unit apart. G finishes at x 3.
        dis2.position = new Vector3(1, 0, 0);
        M4Game game = Game.Add<M4Game>(new GameObject("Blocks"), g =>
        {
            g.dis1 = new GameObject("Dis1").transform;
            g.dis2 = dis2;
            g.R = Block("R");
            g.G = Block("G");
            g.B = Block("B");
            g.Y = Block("Y");
            g.open = open;
        });
        Host.Frame();
        // Each move is a block letter (R, G, B, Y) plus a direction (U, D, L, R). The block is
        // chosen first, then moved, then 0.25 s lets the slide finish.
        string[] moves = "RU GD BU RR YR BD YL YU YR RD GR GU RL YR".Split(' ');

        for (int i = 0; i < moves.Length; i++)
        {
            string move = moves[i];
            Transform block = move[0] == 'R' ? game.R : move[0] == 'G' ? game.G : move[0] == 'B' ? game.B : game.Y;
            game.ChooseTransForm(block);
            if (move[1] == 'U') game.MoveUp();
            if (move[1] == 'D') game.MoveDown();
            if (move[1] == 'L') game.MoveLeft();
            if (move[1] == 'R') game.MoveRight();
            Host.Run(0.25f);
            // The door must stay shut until the fourteenth and last move.
            Assert.Equal(i == moves.Length - 1, open.activeSelf);
        }

        Assert.Equal(3f, game.G.position.x, 3);
        // At the end, Y's child is active and R's is not.
        Assert.True(game.Y.GetChild(0).gameObject.activeSelf);
        Assert.False(game.R.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void CounterBox_OpensAtTwenty()
    {
        Game.Fresh();
        Button left = Game.Button("Left").GetComponent<Button>();
        Button right = Game.Button("Right").GetComponent<Button>();
        Text shown = Game.Label("Count");
        GameObject open = Game.Ui("Open", null, false);
        GameObject close = Game.Ui("Close");
        GameObject box = Game.Add<L3ClickBox>(Game.Ui("Box"), b =>
        {
            b.btn_Left = left;
            b.btn_Right = right;
            b.showText = shown;
            b.open = open;
            b.close = close;
        }).gameObject;
        Host.Frame();

        // The count starts at 00, and a left click does not take it below zero.
        Click(left.gameObject, 1);
        Assert.Equal("00", shown.text);
        // Each right click adds 7, so five give 35.
        Click(right.gameObject, 5);
        Assert.Equal("35", shown.text);
        // Each left click subtracts 3, so five from 35 give 20, the opening value. Close is then
        // hidden and the box destroys itself.
        Click(left.gameObject, 5);

        Assert.Equal("20", shown.text);
        Assert.True(open.activeSelf && !close.activeSelf);
        Assert.True(box == null);
    }

    [Fact]
    public void SizePuzzle_OpensOnRightSizesOnlyAfterPaperColour()
    {
        Game.Fresh();
        GameObject a = Game.Ui("A");
        GameObject b = Game.Ui("B");
        GameObject open = Game.Ui("Open", null, false);
        GameObject close = Game.Ui("Close");
        Game.Add<ClickToChangeScale>(new GameObject("Sizes"), c =>
        {
            c.gos = new List<GameObject> { a, b };
            c.correctKey = new List<float> { 1, 2 };
            c.open = open;
            c.close = close;
        });
        Host.Frame();

        // Both start at scale 1 and grow by 0.25 per click, so two clicks take b to 1.5.
        Click(a, 1);
        Click(b, 2);
        Assert.Equal(1.5f, b.transform.localScale.x, 3);
        // The lock stays shut while PaperColor is not recorded.
        Assert.False(open.activeSelf);
        Steps.AddStep("PaperColor");
        // With PaperColor recorded, four more clicks on b open the lock and destroy close, leaving
        // a at 1.25.
        Click(b, 4);

        Assert.Equal(1.25f, a.transform.localScale.x, 3);
        Assert.True(open.activeSelf && close == null);
    }

    [Fact]
    public void Level4_KeysSwapAndLightsFade()
    {
        Game.Fresh();
        Game.Panel();
        GameObject clickA = Game.Level("ClickA");
        GameObject click1 = Game.Level("Click1");
        GameObject keyA = Game.Ui("KeyA");
        GameObject key1 = Game.Ui("Key1");
        GameObject mask = Game.Ui("Mask", null, false);
        Button btnA = Game.Button("A").GetComponent<Button>();
        Button btn1 = Game.Button("1").GetComponent<Button>();
        Game.Add<L4Game>(new GameObject("Keys"), g =>
        {
            g.btnA = btnA;
            g.btn1 = btn1;
            g.clickA = "ClickA";
            g.click1 = "Click1";
            g.keyA = keyA;
            g.key1 = key1;
            g.mask = mask;
        });
        GameObject light = Game.Ui("Light");
        GameObject dark = Game.Ui("Dark", null, false);
        // Dark starts hidden and fully transparent, so the fade's final alpha of 1 can be checked.
        dark.GetComponent<Image>().color = Color.clear;
        GameObject switcher = Game.Add<L4LightBlack>(Game.Ui("Switch", light.transform), l => l.tar = dark.transform).gameObject;
        Host.Frame();

        // Pressing 1 shows the mask and key1, hides keyA, activates the Click1 level, hides ClickA
        // and records NumKALP. Pressing A then swaps the keys and levels back.
        Host.Click(btn1.gameObject);
        Assert.True(mask.activeSelf && key1.activeSelf && !keyA.activeSelf);
        Assert.True(click1.activeSelf && !clickA.activeSelf && Game.Has("NumKALP"));
        Host.Click(btnA.gameObject);
        Assert.True(keyA.activeSelf && clickA.activeSelf && !click1.activeSelf);

        // Within 0.5 s the switch fades dark to full opacity, hides light, and leaves the static
        // fading flag cleared.
        Host.Click(switcher);
        Host.Run(0.5f);
        Assert.Equal(1f, dark.GetComponent<Image>().color.a, 3);
        Assert.False(light.activeSelf);
        Assert.False(L4LightBlack.fading);
    }

    [Fact]
    public void Level4_LightsIgnoreClicksAfterWhale()
    {
        Game.Fresh();
        // With L4Whale recorded, the switch ignores clicks: light stays up and dark stays hidden.
        Steps.AddStep("L4Whale");
        GameObject light = Game.Ui("Light");
        GameObject dark = Game.Ui("Dark", null, false);
        GameObject switcher = Game.Add<L4LightBlack>(Game.Ui("Switch", light.transform), l => l.tar = dark.transform).gameObject;

        Host.Click(switcher);
        Host.Run(0.5f);

        Assert.True(light.activeSelf);
        Assert.False(dark.activeSelf);
    }

    /// <summary>
    /// Sets up the panel, loads a Page prefab under pageRoot and builds the L1 level root with the
    /// named children. BG2, Loads2, SeaWarter and Whale start inactive; the rest start active.
    /// </summary>
    static Transform Level1(params string[] children)
    {
        Game.Panel();
        Game.Prefab("Page");
        PanelManager.GetInstance().Load(string.Empty, "Page", PanelManager.pageRoot);
        Transform room = Game.Level("L1").transform;
        foreach (string child in children)
        {
            Game.Ui(child, room, child != "BG2" && child != "Loads2" && child != "SeaWarter" && child != "Whale");
        }
        return room;
    }

    [Fact]
    public void Level1_ClockFinishSwapsTheRoom()
    {
        Game.Fresh();
        Transform room = Level1("BG", "BG2", "Loads", "Loads2", "SeaWarter", "Stone2", "MouseO");
        var vague = new Sprite { name = "vague2" };
        Game.Add<L1ClockFinish>(new GameObject("Finish"), f => f.vague2 = vague);

        // Just over a second in, BG2 and Loads2 are shown, Loads and SeaWarter are destroyed, the
        // VagueMain image under the page gets vague2, and BackToMain is hidden.
        Host.Run(1.05f);
        Assert.True(room.Find("BG2").gameObject.activeSelf && room.Find("Loads2").gameObject.activeSelf);
        Assert.Null(room.Find("Loads"));
        Assert.Null(room.Find("SeaWarter"));
        Assert.Same(vague, PanelManager.pageRoot.Find("VagueMain").GetComponent<Image>().sprite);
        Assert.False(PanelManager.GetInstance().BackToMain.activeSelf);
        // BG is removed only after a further second, so the swap happens in two timed stages.
        Host.Run(1f);

        Assert.Null(room.Find("BG"));
    }

    [Fact]
    public void Level1_FullWaterShowsWhaleOnlyAfterClock()
    {
        Game.Fresh();
        Transform room = Level1("Loads", "SeaWarter", "Whale");
        // StoneSwitch objects exist under Loads and under pageRoot, and the two are removed at
        // different stages.
        Game.Ui("StoneSwitch", room.Find("Loads"));
        Game.Ui("StoneSwitch", PanelManager.pageRoot);
        room.Find("SeaWarter").GetComponent<Image>().enabled = false;
        // L1ClockFinish is recorded before the water component is added.
        Steps.AddStep("L1ClockFinish");
        new GameObject("Water").AddComponent<L1Stone2_FullWarter>();

        // After 1.05 s the water step is recorded, SeaWarter's image is enabled and the Loads
        // switch is gone, but Whale is still hidden.
        Host.Run(1.05f);
        Assert.True(Game.Has("L1FullWarter"));
        Assert.True(room.Find("SeaWarter").GetComponent<Image>().enabled);
        Assert.Null(room.Find("Loads/StoneSwitch"));
        Assert.False(room.Find("Whale").gameObject.activeSelf);
        // Another second shows Whale and removes the page's StoneSwitch.
        Host.Run(1f);

        Assert.True(room.Find("Whale").gameObject.activeSelf);
        Assert.Null(PanelManager.pageRoot.Find("StoneSwitch"));
    }

    [Fact]
    public void TurningButtons_TurnOneStepEachAndWaitForTheTurn()
    {
        Game.Fresh();
        Transform target = Game.Ui("Target").transform;
        Button left = Game.Button("Left").GetComponent<Button>();
        Button right = Game.Button("Right").GetComponent<Button>();
        Game.Add<ButtonRotaeManage>(new GameObject("Turn"), t =>
        {
            t.btn1 = left;
            t.btn2 = right;
            t.rotationTar = target;
        });
        Host.Frame();

        // A second left press during the 0.25 s turn is refused.
        Host.Click(left.gameObject);
        Assert.False(Host.Click(left.gameObject));
        Host.Run(0.25f);
        // One left press takes z from 0 to 90, and two right presses take it from 90 through 0 to
        // 270, so the two buttons turn 90 degrees in opposite directions.
        Assert.Equal(90f, target.eulerAngles.z, 2);
        Click(right.gameObject, 2);
        Assert.Equal(270f, target.eulerAngles.z, 2);

        // A left press and a right press 0.1 s apart must end back at 270.
        Host.Click(left.gameObject);
        Host.Run(0.1f);
        Click(right.gameObject, 1);
        Assert.Equal(270f, target.eulerAngles.z, 2);
    }
}
