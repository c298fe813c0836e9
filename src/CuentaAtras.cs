/*
 * Runs a timed start-light sequence on a GUI texture: at each one-second mark it swaps to the red,
 * then yellow, then green texture, resizes and moves it, and plays a beep. After 3.5 seconds it
 * calls Openflag on every enemy-tagged WaypointsCar and on the Player Car, then destroys its own
 * game object. The paso flags make each stage's setup run only once.
 */
using System;
using UnityEngine;

[Serializable]
public class CuentaAtras : MonoBehaviour
{
	private float elapsedTime;

	private WaypointsCar[] listWaypointsCar;

	public Texture amarillo;

	public Texture verde;

	public Texture rojo;

	public float scalex2;

	public float scaley2;

	public float scalex3;

	public float scaley3;

	private float posx2;

	private float posx3;

	private bool paso0;

	private bool paso1;

	private bool paso2;

	private bool paso3;

	public AudioSource pitido1;

	/// <summary>
	/// Per-stage scale and x values; the public ones are serialized, so values set in the inspector
	/// can replace these defaults.
	/// </summary>
	public CuentaAtras()
	{
		scalex2 = 0.3f;
		scaley2 = 0.4f;
		scalex3 = 0.52f;
		scaley3 = 0.39f;
		posx2 = 0.4f;
		posx3 = 0.48f;
	}

	public virtual void Start()
	{
		// Places the light at x 0.4, y 0.7 before the first stage; a GUI texture reads these as
		// fractions of the screen.
		Vector3 position = transform.position;
		position.x = 0.4f;
		transform.position = position;
		position = transform.position;
		position.y = 0.7f;
		transform.position = position;
	}

	public virtual void Update()
	{
		elapsedTime += Time.deltaTime;
		// The bounds are strict, so a frame where elapsedTime lands exactly on 1, 2, 3 or 3.5
		// matches no branch and does nothing.
		if (elapsedTime < 1f && elapsedTime > 0f)
		{
			if (!paso0)
			{
				Vector3 scale = transform.localScale;
				scale.x = 0.2f;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.y = 0.34f;
				transform.localScale = scale;
				guiTexture.texture = rojo;
				pitido1.Play();
				paso0 = true;
			}
		}
		else if (elapsedTime > 1f && elapsedTime < 2f)
		{
			if (!paso1)
			{
				pitido1.Play();
				paso1 = true;
				guiTexture.texture = amarillo;
				Vector3 scale = transform.localScale;
				scale.x = scalex2;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.y = scaley2;
				transform.localScale = scale;
				Vector3 position = transform.position;
				position.x = posx2;
				transform.position = position;
			}
		}
		else if (elapsedTime > 2f && elapsedTime < 3f)
		{
			if (!paso2)
			{
				pitido1.Play();
				paso2 = true;
				guiTexture.texture = verde;
				Vector3 scale = transform.localScale;
				scale.x = scalex3;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.y = scaley3;
				transform.localScale = scale;
				Vector3 position = transform.position;
				position.x = posx3;
				transform.position = position;
			}
		}
		else if (elapsedTime > 3f && elapsedTime < 3.5f)
		{
			// Only the texture swap is guarded; volume, pitch and Play run on every frame of this
			// half second, restarting the higher beep each frame.
			if (!paso3)
			{
				paso3 = true;
				guiTexture.texture = verde;
			}
			pitido1.volume = 3f;
			pitido1.pitch = 2f;
			pitido1.Play();
		}
		else if (elapsedTime > 3.5f)
		{
			// The racers are released before the object is destroyed, and Update stops once it is
			// gone, so this branch runs once.
			OpenFlags();
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OpenFlags()
	{
		// Each enemy-tagged object needs a WaypointsCar and the Player-tagged object needs a Car,
		// or GetComponent returns null and the Openflag call throws.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
		listWaypointsCar = new WaypointsCar[enemies.Length];
		for (int i = 0; i < enemies.Length; i++)
		{
			((WaypointsCar)enemies[i].GetComponent(typeof(WaypointsCar))).Openflag();
		}
		((Car)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Car))).Openflag();
	}

	public virtual void Main()
	{
	}
}
