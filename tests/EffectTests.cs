/*
 * Drives the game's effect scripts through the test host and checks their end states:
 * click-triggered scaling, flipping and asset creation, looping shakes and bobbing, a timed flight
 * and light flashing, the post-processing material cache, the final bloom flash and the wheel
 * controller. Each test starts from Game.Fresh and builds its objects with Game helpers. Scripts
 * are configured through Game.Add, so their fields are in place before Awake and OnEnable.
 * Host.Run then advances simulated time, and the test asserts on transforms, colors and destroyed
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    [Fact]
    public void ClickEffects_ScaleFlipAndCreate()
    {
        Game.Fresh();
        GameObject target = Game.Ui("Target", null, false);
        GameObject scaler = Game.Add<ClickToScale>(Game.Ui("Scaler"), c =>
        {
            c.target = target.transform;
            c.doScale = true;
            c.doFade = true;
            c.onlyOnce = true;
        }).gameObject;
        GameObject back = Game.Ui("Back", null, false);
        GameObject open = Game.Ui("Open", null, false);
        GameObject close = Game.Ui("Close");
        GameObject card = Game.Add<RollBack>(Game.Ui("Card"), r =>
        {
            r.changeObj = back;
            r.open = open;
            r.close = close;
        }).gameObject;
        Transform shelf = Game.Ui("Shelf").transform;
        Game.Prefab("Bottle");
        ClickToCreateABM creator = Game.Add<ClickToCreateABM>(Game.Ui("Creator"), c =>
        {
            c.pa = shelf;
            c.loadName = "Bottle";
        });

        // The three effects start in the same frame, so the two 0.45 s runs time all of them
        // together.
        Host.Click(scaler);
        Host.Click(card);
        creator.ClickToLoadAsset();
        Host.Run(0.45f);
        // Halfway through, the card is expected to have shown back and open and destroyed close.
        // Unity's overloaded == makes a destroyed object compare equal to null even though the
        // variable still holds its reference.
        Assert.True(back.activeSelf && open.activeSelf && close == null);
        Host.Run(0.45f);

        Assert.Equal(1f, target.transform.localScale.x, 3);
        Assert.Equal(1f, target.GetComponent<Image>().color.a, 3);
        // With onlyOnce set, a second click on the scaler is expected to return false.
        Assert.False(Host.Click(scaler));
        Assert.Equal(1f, back.transform.localScale.x, 3);
        Assert.True(card == null);
        // Unity names instantiated copies with a (Clone) suffix, so this checks that the Bottle
        // asset became the shelf's first child.
        Assert.Equal("Bottle(Clone)", shelf.GetChild(0).name);
    }

    [Fact]
    public void LoopingEffects_ShakeBobAndTrack()
    {
        Game.Fresh();
        GameObject shaker = Game.Ui("Shaker", null, false);
        Game.Add<Shake>(shaker, s =>
        {
            s.duration = 1f;
            s.randomDuration = false;
            s.shakeX = true;
            s.XS = 2f;
            s.times = 2;
        });
        GameObject bobber = Game.Add<Move_Up_Down>(Game.Ui("Bobber"), m => m.times = 2).gameObject;
        GameObject clicked = Game.Add<Move_Up_Down>(Game.Ui("Clicked"), m =>
        {
            m.needToClick = true;
            m.stayNotDestroy = true;
            m.times = 2;
        }).gameObject;
        // Clicked once before time runs and again after 0.6 s. With stayNotDestroy set it is
        // expected to survive and end back at y 0, unlike the bobber, which is expected to be
        // destroyed by the end.
        Host.Click(clicked);
        Transform track = Game.Ui("Track").transform;
        track.position = new Vector3(1, 2, 3);
        track.gameObject.AddComponent<NextMain>();
        shaker.SetActive(true);

        Host.Run(0.6f);
        Host.Click(clicked);
        // Precision 1 rounds both sides to one decimal, so any y from about 0.95 to 1.05 passes.
        Assert.Equal(1f, bobber.transform.position.y, 1);
        // Starting from (1, 2, 3), the tracker is expected at x 1.08 and at z exactly 0 after 0.6
        // s.
        Assert.Equal(1.08f, track.position.x, 2);
        Assert.Equal(0f, track.position.z);
        // With XS 2, times 2 and a duration of 1 s, the x scale is expected at 1.84 after 0.6 s,
        // 1.19 after 1.1 s and exactly 2 by the end.
        Assert.Equal(1.84f, shaker.transform.localScale.x, 2);
        Host.Run(0.5f);
        Assert.Equal(1.19f, shaker.transform.localScale.x, 2);
        Host.Run(1.1f);

        Assert.Equal(2f, shaker.transform.localScale.x, 3);
        Assert.True(bobber == null);
        Assert.Equal(0f, clicked.transform.position.y, 3);
    }

    [Fact]
    public void TimedEffects_PlaneFliesAndLightsFlashInTurn()
    {
        Game.Fresh();
        Transform p1 = Game.Ui("P1").transform;
        p1.position = new Vector3(5, 0, 0);
        Transform p2 = Game.Ui("P2").transform;
        p2.position = new Vector3(5, 5, 0);
        GameObject final = Game.Ui("FinalPlane", null, false);
        // p1 and p2 both sit at x 5, so after 1.3 s the plane is expected at x 5. By 2.5 s the
        // plane and both points are expected destroyed and the final plane shown.
        GameObject plane = Game.Add<L2PlaneFly>(Game.Ui("Plane"), p =>
        {
            p.p1 = p1;
            p.p2 = p2;
            p.finalPlane = final.transform;
        }).gameObject;
        var lights = new List<Image> { Game.Ui("L0").GetComponent<Image>(), Game.Ui("L1").GetComponent<Image>() };
        GameObject flash = Game.Ui("Flash", null, false);
        Game.Add<L3ElecticFlash>(flash, f => f.imas = lights);
        // Activated only after imas is set, so the flash sees both lights when it wakes.
        flash.SetActive(true);

        Host.Run(1.3f);
        Assert.Equal(5f, plane.transform.position.x, 1);
        // The lights are expected to come up in list order: at 1.3 s only L0 has alpha, and at 1.9
        // s L0 is at full alpha and L1 has started.
        Assert.Equal(0f, lights[1].color.a);
        Assert.True(lights[0].color.a > 0f);
        Host.Run(0.6f);
        Assert.Equal(1f, lights[0].color.a, 3);
        Assert.True(lights[1].color.a > 0f);
        Host.Run(0.6f);

        Assert.True(final.activeSelf);
        Assert.True(plane == null && p1 == null && p2 == null);
    }

    [Fact]
    public void MaterialFactory_OneMaterialPerShaderNamedAfterItDestroyedOnDispose()
    {
        Game.Fresh();
        var factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");

        // The same shader name is expected to return the cached material, and a different name a
        // new one.
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Grain"));
        // The name is expected to be "PostFX - " plus the last segment of the shader path.
        Assert.Equal("PostFX - Bloom", bloom.name);
        factory.Dispose();
        // Runs a frame before checking, so a destruction deferred to the end of a frame has taken
        // place.
        Host.Frame();
        Assert.True(bloom == null);
    }

    [Fact]
    public void FinalFlash_BloomRisesShowsNextThenFallsAndHidesLast()
    {
        Game.Fresh();
        // Tagged MainCamera, the tag Camera.main looks for. The profile is kept so the test can
        // read the bloom intensity written into it.
        GameObject cameraObject = new GameObject("Camera") { tag = "MainCamera" };
        cameraObject.AddComponent<Camera>();
        var profile = new PostProcessingProfile();
        cameraObject.AddComponent<PostProcessingBehaviour>().profile = profile;
        GameObject next = Game.Ui("Next", null, false);
        GameObject last = Game.Ui("Last");
        GameObject flash = Game.Add<L6Final>(new GameObject("Final"), f =>
        {
            f.next = next;
            f.last = last;
        }).gameObject;

        Host.Run(1f);
        // Precision 0 rounds both sides to whole numbers. 20 / 1.8 is about 11.1, so any intensity
        // from 10.5 up to 11.5 passes at 1 s.
        Assert.Equal(20f / 1.8f, profile.bloom.settings.bloom.intensity, 0);
        Assert.False(next.activeSelf);
        Host.Run(0.9f);
        // next is expected to appear between 1 s and 1.9 s. By 4.1 s, last is expected hidden and
        // the flash object destroyed.
        Assert.True(next.activeSelf);
        Host.Run(2.2f);

        Assert.False(last.activeSelf);
        Assert.True(flash == null);
    }

    [Fact]
    public void Wheel_UpArrowSpinsAndCapsMotionAmount()
    {
        Game.Fresh();
        GameObject wheel = new GameObject("Wheel");
        Rigidbody body = wheel.AddComponent<Rigidbody>();
        Renderer renderer = wheel.AddComponent<Renderer>();
        Game.Add<ExampleWheelController>(wheel, w =>
        {
            w.acceleration = 10f;
            w.motionVectorRenderer = renderer;
        });
        // Converts the shader property name to the ID that Material.GetFloat accepts.
        int motion = Shader.PropertyToID("_MotionAmount");
        Host.Frame();
        // The up arrow stays held for the whole 4 s of simulated time.
        Host.SetKey(KeyCode.UpArrow, true);

        Host.Run(1f);
        Assert.Equal(0.1f, renderer.material.GetFloat(motion), 2);
        Host.Run(3f);

        // With acceleration 10, the spin after the 4 s total is expected at 40 in magnitude on
        // negative x, checked to whole units. The motion amount is expected at 0.1 after 1 s and
        // then exactly 0.25, since no precision is given.
        Assert.Equal(-40f, body.angularVelocity.x, 0);
        Assert.Equal(0.25f, renderer.material.GetFloat(motion));
    }
}
