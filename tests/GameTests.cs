/*
 * xUnit tests that build each part of the game from bare GameObjects, drive it with Engine.Frame,
 * Trigger and Collide, and check activeSelf, destroyed flags, Animator bools and the rectangles
 * GUI.Box records. Every GameObject registers with Engine when it is built, so the constructor's
 * NewScene keeps scripts from earlier tests out of each frame. The bar controllers' speed and
 * barDisplay are static and outlive a test, so the two bar tests set them first. Hidden and
 * Civilian make the inactive objects and the walking, collidable civilians that the scripts are
 * handed.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time; each starts an empty scene.
public class GameTests
{
    public GameTests() { Engine.NewScene(); }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The Collider matters because Engine.Trigger passes the arriving object's Collider to
    /// OnTriggerEnter.
    /// </summary>
    static GameObject Civilian(string name)
    {
        var civilian = new GameObject(name);
        civilian.AddComponent<Animator>().SetBool("isWalk", true);
        civilian.AddComponent<Collider>();
        return civilian;
    }

    [Fact]
    public void StopCivilianStopsTheFuelCivilianAndShowsPipeAndBar()
    {
        var pump = new GameObject("pump collider");
        var stop = pump.AddComponent<StopCivilian>();
        stop.civilian = Civilian("Model_Prisoner_02");
        stop.fuelpipe = new GameObject("fuel pipe");
        stop.fuelbar = new GameObject("fuel bar");
        // Start runs here and is expected to hide the pipe and bar until the right civilian
        // arrives.
        Engine.Frame(1);
        Assert.False(stop.fuelpipe.activeSelf || stop.fuelbar.activeSelf);

        // A different civilian must leave both hidden.
        Engine.Trigger(pump, Civilian("Model_Prisoner_03"));
        Assert.False(stop.fuelpipe.activeSelf || stop.fuelbar.activeSelf);

        Engine.Trigger(pump, stop.civilian);
        Assert.False(stop.civilian.GetComponent<Animator>().GetBool("isWalk"));
        Assert.True(stop.fuelpipe.activeSelf && stop.fuelbar.activeSelf);
    }

    [Fact]
    public void StopCivilian1CrouchesTheTireCivilianAndSwapsWheelForBar()
    {
        var shop = new GameObject("tire shop collider");
        var stop = shop.AddComponent<StopCivilian1>();
        stop.civilian = Civilian("Model_Prisoner_03");
        stop.wheel = new GameObject("wheel");
        stop.fuelbar = Hidden("tire bar");
        Engine.Frame(1);
        Engine.Trigger(shop, stop.civilian);
        var animator = stop.civilian.GetComponent<Animator>();
        Assert.False(animator.GetBool("isWalk"));
        Assert.True(animator.GetBool("crouch"));
        Assert.False(stop.wheel.activeSelf);
        Assert.True(stop.fuelbar.activeSelf);
    }

    [Fact]
    public void FuelBarDrainsWhileShownThenEndsTheFuelStop()
    {
        fuelbarController2.speed = 0.021f;
        fuelbarController2.barDisplay = 1f;
        var bar = new GameObject("fuel bar");
        var controller = bar.AddComponent<fuelbarController2>();
        controller.fuelbar = bar;
        controller.controls = Hidden("controls");
        controller.fuelpipe = new GameObject("fuel pipe");
        controller.civilian = new GameObject("Model_Prisoner_02");
        controller.Destroypumpcollider = new GameObject("pump collider");
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.Equal(0.979f, fuelbarController2.barDisplay, 0.0001f);
        // 400 / 0.979 ≈ 408.58, so the second box is expected to be about 391.42 px wide.
        Assert.Equal(800 - 400 / 0.979f, GUI.drawn[1].width, 0.01f);

        // An inactive bar's Update is skipped, so the fill must hold.
        bar.SetActive(false);
        Engine.Frame(1);
        Assert.Equal(0.979f, fuelbarController2.barDisplay, 0.0001f);
        bar.SetActive(true);
        // 22 more frames of 0.021 each: 0.979 − 0.462 = 0.517, and fuelling is not yet over.
        for (int second = 2; second < 24; second++) Engine.Frame(1);
        Assert.Equal(0.517f, fuelbarController2.barDisplay, 0.0001f);
        Assert.False(controller.controls.activeSelf);

        // The next frame ends the stop: controls come back, pipe and bar are hidden, civilian and
        // pump are destroyed, and the fill resets to 1.
        Engine.Frame(1);
        Assert.True(controller.controls.activeSelf);
        Assert.False(controller.fuelpipe.activeSelf || bar.activeSelf);
        Assert.True(controller.civilian.destroyed && controller.Destroypumpcollider.destroyed);
        Assert.Equal(1f, fuelbarController2.barDisplay);
    }

    [Fact]
    public void TireBarDrainsThenSwapsTheCivilians()
    {
        fuelbarController3.speed = 0.021f;
        fuelbarController3.barDisplay = 1f;
        var bar = new GameObject("tire bar");
        var controller = bar.AddComponent<fuelbarController3>();
        controller.fuelbar = bar;
        // One object serves as both civilian and civilian1, as in the example scene.
        controller.civilian = controller.civilian1 = Civilian("Model_Prisoner_03");
        controller.civilian2 = Hidden("civilian2");
        controller.DestroyTireshopcollider = new GameObject("tire shop collider");
        // At 0.021 a second the bar still shows after 24 frames; the 25th ends it.
        for (int second = 0; second < 24; second++) Engine.Frame(1);
        Assert.True(bar.activeSelf);

        Engine.Frame(1);
        Assert.False(bar.activeSelf || controller.civilian1.activeSelf);
        Assert.True(controller.civilian2.activeSelf && controller.DestroyTireshopcollider.destroyed);
        Assert.Equal(1f, fuelbarController3.barDisplay);
    }

    [Fact]
    public void CarHittingTheFireExplodesAndFailsTheMissionTwoSecondsLater()
    {
        var fire = new GameObject("fire");
        var fires = fire.AddComponent<Fires>();
        var audio = fire.AddComponent<AudioSource>();
        fires.ExplosionClip = new AudioClip();
        fires.Explosion = Hidden("Explosion");
        fires.MissionFailed = Hidden("MissionFailed");
        var car = new GameObject("car");
        car.transform.position = new Vector3(3, 0, 5);
        // A half-second frame runs Start before the crash.
        Engine.Frame(0.5f);
        Engine.Collide(fire, car);
        Assert.True(car.destroyed && fires.Explosion.activeSelf);
        Assert.Equal(car.transform.position, fires.Explosion.transform.position);
        Assert.Same(fires.ExplosionClip, audio.played);

        // 1.5 s after the crash MissionFailed is still hidden; the fourth half-second frame
        // reaches 2 s.
        for (int frame = 0; frame < 3; frame++) Engine.Frame(0.5f);
        Assert.False(fires.MissionFailed.activeSelf);
        Engine.Frame(0.5f);
        Assert.True(fires.MissionFailed.activeSelf);
    }

    [Fact]
    public void ParkingMachineStartsAllTenCharactersWalking()
    {
        var machine = new GameObject("parking machine").AddComponent<startparkingMachine>();
        var characters = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            characters[i] = new GameObject("character" + i);
            characters[i].AddComponent<Animator>();
            characters[i].AddComponent<MyCharterScript>();
            // Fields cube and cube1 to cube9 take one character each, set by reflection as the
            // scene would.
            typeof(startparkingMachine).GetField(i == 0 ? "cube" : "cube" + i).SetValue(machine, characters[i]);
        }
        Engine.Frame(1);
        Assert.All(characters, character => Assert.True(character.GetComponent<Animator>().GetBool("isWalk")));
    }
}
