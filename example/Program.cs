// Does the engine's part for the race start: lays out the scene, saves the arguments, plays
// frames of 0.1 s up to 4 s and prints what changes.
using System;
using System.Linq;
using UnityEngine;

// The first argument names the kart prefab and the second the level, saved under the same keys the
// tests use; int.Parse throws on a non-number.
if (args.Length > 0)
	PlayerPrefs.SetString("cartorunkarts", args[0]);
if (args.Length > 1)
	PlayerPrefs.SetInt("actuallevelkrts", int.Parse(args[1]));
// Resources.Add takes each kart out of the scene and keeps it by name as a prefab.
Resources.Add(Kart("Kart1").gameObject);
Resources.Add(Kart("Kart2").gameObject);
// The enemies stay in the scene, tagged "enemy", each with a WaypointsCar whose flag is printed.
var enemies = new[] { Kart("Enemy1", "enemy"), Kart("Enemy2", "enemy") };
var waypoints = enemies.Select(e => e.gameObject.AddComponent<WaypointsCar>()).ToArray();
new GameObject("Spawn").AddComponent<InitPlayer>();
var light = new GameObject("Light");
var texture = light.AddComponent<GUITexture>();
var countdown = light.AddComponent<CuentaAtras>();
countdown.rojo = new Texture { name = "red" };
countdown.amarillo = new Texture { name = "yellow" };
countdown.verde = new Texture { name = "green" };
var beep = countdown.pitido1 = light.AddComponent<AudioSource>();
string last = null;
// Forty frames of 0.1 s cover 4 s.
for (int frame = 1; frame <= 40; frame++)
{
	Engine.Frame(0.1f);
	// The Player-tagged kart is not one built here, so it is looked up again on every frame.
	var player = (Car)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Car));
	var state = (Engine.scene.Contains(light) ? $"light {texture.texture.name} at {light.transform.position} scale {light.transform.localScale}, {beep.plays} beeps, volume {beep.volume}, pitch {beep.pitch}" : "light gone")
		+ $"\n  {player.gameObject.name} tagged {player.tag}: maximumTurn {player.maximumTurn},{Power(player)}, flag {player.flag}"
		+ string.Concat(enemies.Select((e, i) => $"\n  {e.gameObject.name}:{Power(e)}, flag {waypoints[i].flag}"));
	// Only a changed state is printed, stamped frame/10; for example, frame 25 prints 2.5 s.
	if (state != last)
		Console.WriteLine($"{frame / 10f:0.0} s: {state}");
	last = state;
}

static string Power(Car car) => $" topSpeed {car.topSpeed}, enginePowerMultiplier {car.enginePowerMultiplier}";

static Car Kart(string name, string tag = "Untagged")
{
	var kart = new GameObject(name) { tag = tag };
	return kart.AddComponent<Car>();
}
