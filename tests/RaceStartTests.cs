/*
 * Each test starts from an empty engine, builds a scene by hand, saves any prefs and registers the
 * two kart prefabs, then steps Engine.Frame by chosen amounts of time and compares what it can
 * read afterwards. The countdown test follows the light's texture, position, scale and beeps, and
 * the start flags. The spawn test checks which clone is tagged Player and where it stands. The
 * power test checks when topSpeed changes and to what value for each level.
 */
using UnityEngine;
using Xunit;

public class RaceStartTests
{
	/// <summary>
	/// The scene, saved prefs and prefabs are static, so each test must empty them first; xUnit
	/// builds a new instance of the class for every test.
	/// </summary>
	public RaceStartTests() => Engine.Clear();

	static Car Kart(string name, string tag = "Untagged")
	{
		var kart = new GameObject(name) { tag = tag };
		return kart.AddComponent<Car>();
	}

	/// <summary>
	/// A null kart or level leaves that pref unset, which tests the defaults; Resources.Add takes
	/// both karts out of the scene, so only what is cloned from them plays.
	/// </summary>
	static InitPlayer Spawn(string kart, int? level)
	{
		if (kart != null)
			PlayerPrefs.SetString("cartorunkarts", kart);
		if (level != null)
			PlayerPrefs.SetInt("actuallevelkrts", level.Value);
		Resources.Add(Kart("Kart1").gameObject);
		Resources.Add(Kart("Kart2").gameObject);
		return new GameObject("spawn").AddComponent<InitPlayer>();
	}

	[Fact]
	public void CountdownShowsTheLightsThenReleasesTheKarts()
	{
		var enemy = Kart("enemy", "enemy").gameObject.AddComponent<WaypointsCar>();
		var player = Kart("player", "Player");
		var light = new GameObject("light");
		var texture = light.AddComponent<GUITexture>();
		var countdown = light.AddComponent<CuentaAtras>();
		countdown.rojo = new Texture { name = "red" };
		countdown.amarillo = new Texture { name = "yellow" };
		countdown.verde = new Texture { name = "green" };
		var beep = countdown.pitido1 = light.AddComponent<AudioSource>();
		// Time adds up across the calls, so the expected strings belong to 0.5, 1.5, 2.5, 3.125
		// and 3.375 s after the first frame.
		void Shows(float seconds, string expected)
		{
			Engine.Frame(seconds);
			Assert.Equal(expected, $"{texture.texture.name} {light.transform.position} {light.transform.localScale} {beep.plays} {beep.volume} {beep.pitch} {enemy.flag || player.flag}");
		}
		Shows(0.5f, "red (0.4, 0.7) (0.2, 0.34) 1 1 1 False");
		Shows(1f, "yellow (0.4, 0.7) (0.3, 0.4) 2 1 1 False");
		Shows(1f, "green (0.48, 0.7) (0.52, 0.39) 3 1 1 False");
		Shows(0.625f, "green (0.48, 0.7) (0.52, 0.39) 4 3 2 False");
		Shows(0.25f, "green (0.48, 0.7) (0.52, 0.39) 5 3 2 False");
		// At 3.625 s both flags are expected open and the light gone from the scene.
		Engine.Frame(0.25f);
		Assert.Equal((true, true, false), (enemy.flag, player.flag, Engine.scene.Contains(light)));
	}

	[Theory]
	[InlineData(null, "Kart1")]
	[InlineData("Kart2", "Kart2")]
	public void SpawnsTheSavedKartAtTheSpawnPoint(string saved, string kart)
	{
		var spawn = Spawn(saved, null);
		// In the stub, position is a field of a struct held in a field, so y can be set in place;
		// the clone is expected at exactly this point.
		spawn.transform.position.y = 2f;
		Engine.Frame(0.5f);
		var player = GameObject.FindGameObjectWithTag("Player");
		// With nothing saved, Kart1 is expected; maximumTurn is expected to be 15 for either kart.
		Assert.Equal((kart + "(Clone)", spawn.transform.position, 15), (player.name, player.transform.position, ((Car)player.GetComponent(typeof(Car))).maximumTurn));
	}

	[Theory]
	[InlineData(null, 160)]
	[InlineData(2, 180)]
	[InlineData(3, 210)]
	[InlineData(4, 240)]
	[InlineData(5, 270)]
	[InlineData(6, 210)]
	public void SetsThePowerOfTheLevelThreeSecondsAfterStart(int? level, int power)
	{
		Spawn(null, level);
		var enemy = Kart("enemy", "enemy");
		// Start runs during the first frame, so after six frames (3 s of Frame time) the powers
		// are expected still at zero, and they are set only on the seventh.
		for (int frame = 0; frame < 6; frame++)
			Engine.Frame(0.5f);
		var player = (Car)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Car));
		Assert.Equal((0, 0), (player.topSpeed, enemy.topSpeed));
		Engine.Frame(0.5f);
		// The multiplier is expected to equal topSpeed as a float, for the player and the enemy
		// alike.
		Assert.Equal((power, power * 1f, power, power * 1f), (player.topSpeed, player.enginePowerMultiplier, enemy.topSpeed, enemy.enginePowerMultiplier));
	}
}
