// The host's part, since no Unity engine runs here: builds the scene that the scripts expect,
// wires their public fields as the engine would, and plays the game once through Engine.
using System;
using System.Linq;
using UnityEngine;

// GameObject's constructor registers each object with Engine, so everything made here is updated
// by Engine.Frame while active; inactive ones wait until they are shown.
GameObject Make(string name, bool active = true)
{
    var made = new GameObject(name);
    made.SetActive(active);
    return made;
}

var machine = Make("parking machine").AddComponent<startparkingMachine>();
var characters = new GameObject[10];
for (int i = 0; i < 10; i++)
{
    characters[i] = Make("character" + i);
    characters[i].AddComponent<Animator>();
    characters[i].AddComponent<MyCharterScript>();
    // Reflection fills cube, cube1 up to cube9 on the machine, one character each, as the engine
    // would from the scene.
    typeof(startparkingMachine).GetField(i == 0 ? "cube" : "cube" + i).SetValue(machine, characters[i]);
}

// The fuel stop.
var civilian = Make("Model_Prisoner_02");
var civilianWalk = civilian.AddComponent<Animator>();
civilian.AddComponent<Collider>();
// The civilian arrives walking, so the stop has a walk to halt; Show prints this flag at each
// step.
civilianWalk.SetBool("isWalk", true);
var pump = Make("pump collider");
var fuelbar = Make("fuel bar");
var fuelpipe = Make("fuel pipe");
// Controls start hidden and reappear only once fuelling ends.
var controls = Make("controls", false);
var stop = pump.AddComponent<StopCivilian>();
stop.civilian = civilian;
stop.fuelbar = fuelbar;
stop.fuelpipe = fuelpipe;
var fuel = fuelbar.AddComponent<fuelbarController2>();
fuel.progressBarEmpty = new Texture2D(400, 50);
fuel.progressBarFull = new Texture2D(400, 50);
fuel.controls = controls;
fuel.civilian = civilian;
fuel.fuelpipe = fuelpipe;
fuel.fuelbar = fuelbar;
fuel.Destroypumpcollider = pump;

// The tire shop.
var civilian1 = Make("Model_Prisoner_03");
var civilian1Walk = civilian1.AddComponent<Animator>();
civilian1.AddComponent<Collider>();
civilian1Walk.SetBool("isWalk", true);
// civilian2 waits hidden until the tire bar drains and swaps it in for civilian1.
var civilian2 = Make("civilian2", false);
var wheel = Make("wheel");
var shop = Make("tire shop collider");
var tirebar = Make("tire bar", false);
var stop1 = shop.AddComponent<StopCivilian1>();
stop1.wheel = wheel;
stop1.civilian = civilian1;
stop1.fuelbar = tirebar;
var tire = tirebar.AddComponent<fuelbarController3>();
tire.progressBarEmpty = new Texture2D(400, 50);
tire.progressBarFull = new Texture2D(400, 50);
tire.fuelbar = tirebar;
tire.civilian = civilian1;
// civilian and civilian1 name the same object here.
tire.civilian1 = civilian1;
tire.civilian2 = civilian2;
tire.DestroyTireshopcollider = shop;

// The fire.
var fire = Make("fire");
var fires = fire.AddComponent<Fires>();
var audio = fire.AddComponent<AudioSource>();
fires.ExplosionClip = new AudioClip();
fires.Explosion = Make("Explosion", false);
fires.MissionFailed = Make("MissionFailed", false);
var car = Make("car");
// The explosion is expected to appear at this spot, which is printed after the crash.
car.transform.position = new Vector3(12, 0, 40);

// Show lists each of these while active, and destroyed ones with "gone".
var watched = new[] { fuelpipe, fuelbar, controls, pump, civilian, wheel, tirebar, shop, civilian1, civilian2, car, fires.Explosion, fires.MissionFailed };
void Show(string step)
{
    Console.WriteLine(step + ": " + string.Join(", ", watched.Where(o => o.destroyed || o.activeSelf)
        .Select(o => o.name + (o.destroyed ? " gone" : ""))));
    Console.WriteLine($"  {characters.Count(c => c.GetComponent<Animator>().GetBool("isWalk"))} of 10 characters walk; "
        + $"{civilian.name} walks {civilianWalk.GetBool("isWalk")}; {civilian1.name} walks {civilian1Walk.GetBool("isWalk")}, "
        + $"crouches {civilian1Walk.GetBool("crouch")}; bar fill {Fill()}");
}
// The second Box recorded by the latest frame's OnGUI, rounded to whole pixels; with fewer than
// two boxes this gives none.
string Fill() => GUI.drawn.Count > 1 ? $"{GUI.drawn[1].width:0} px" : "none";

// This first frame runs every live script's Start, then Update, due coroutines and OnGUI.
Engine.Frame(1);
Show("First frame, shown");
Engine.Trigger(pump, civilian);
Show("Model_Prisoner_02 reaches the fuel stop, shown");
// Four-second frames run until the bar's script hides its own object; second counts the time
// fuelling has taken.
for (int second = 4; fuelbar.activeSelf; second += 4)
{
    Engine.Frame(4);
    Console.WriteLine($"  Fuelling, {second} s: bar fill {Fill()}");
}
Show("The bar has drained, shown");
Engine.Trigger(shop, civilian1);
Show("Model_Prisoner_03 reaches the tire shop, shown");
for (int second = 4; tirebar.activeSelf; second += 4)
{
    Engine.Frame(4);
    Console.WriteLine($"  Changing the wheel, {second} s: bar fill {Fill()}");
}
Show("The bar has drained, shown");
// The fire's scripts get OnCollisionEnter with the car as the collision's object.
Engine.Collide(fire, car);
Show("The car hits the fire, shown");
Console.WriteLine($"  explosion at {fires.Explosion.transform.position}; the fire plays {(audio.played == fires.ExplosionClip ? "ExplosionClip" : "nothing")}");
// Two one-second frames let the fire's two-second wait run out, so MissionFailed shows.
Engine.Frame(1);
Engine.Frame(1);
Show("2 s later, shown");
