/*
 * Spawns the chosen kart and, three seconds later, sets its speed and each enemy car's speed from
 * the saved level. Start reads the car name and level from PlayerPrefs. Instanciar loads that
 * prefab from Resources at this spawner's position and rotation and tags it Player. The
 * SetSettings coroutine then applies SetPowerByScript to the player and to every enemy-tagged Car.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InitPlayer : MonoBehaviour
{
	private string carName;

	private int level;

	private GameObject car;

	public virtual void Start()
	{
		carName = PlayerPrefs.GetString("cartorunkarts", "Kart1");
		level = PlayerPrefs.GetInt("actuallevelkrts", 1);
		Instanciar(carName);
		StartCoroutine("SetSettings");
	}

	public virtual void Instanciar(string carName)
	{
		// carName must name a prefab under a Resources folder; the as-cast gives null if the
		// loaded asset is not a GameObject.
		car = UnityEngine.Object.Instantiate(Resources.Load(carName), transform.position, transform.rotation) as GameObject;
		car.transform.tag = "Player";
		((Car)car.GetComponent(typeof(Car))).maximumTurn = 15;
	}

	public virtual IEnumerator SetSettings()
	{
		yield return new WaitForSeconds(3f);
		SetPowerByScript((Car)car.GetComponent(typeof(Car)), level);
		SetPower();
	}

	public virtual void SetPower()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		for (int i = 0; i < enemies.Length; i++)
		{
			SetPowerByScript((Car)enemies[i].GetComponent(typeof(Car)), level);
		}
	}

	/// <summary>
	/// The level picks one value used for both topSpeed and enginePowerMultiplier: level 4 gives
	/// 240 for both, and any level outside 1 to 5, such as 0 or 6, falls back to 210.
	/// </summary>
	public virtual void SetPowerByScript(Car vehicleScript, int level)
	{
		if (level == 1)
		{
			vehicleScript.topSpeed = 160;
			vehicleScript.enginePowerMultiplier = 160f;
		}
		else if (level == 2)
		{
			vehicleScript.topSpeed = 180;
			vehicleScript.enginePowerMultiplier = 180f;
		}
		else if (level == 3)
		{
			vehicleScript.topSpeed = 210;
			vehicleScript.enginePowerMultiplier = 210f;
		}
		else if (level == 4)
		{
			vehicleScript.topSpeed = 240;
			vehicleScript.enginePowerMultiplier = 240f;
		}
		else if (level == 5)
		{
			vehicleScript.topSpeed = 270;
			vehicleScript.enginePowerMultiplier = 270f;
		}
		else
		{
			vehicleScript.topSpeed = 210;
			vehicleScript.enginePowerMultiplier = 210f;
		}
	}

	public virtual void Main()
	{
	}
}
