using System;
using UnityEngine;

/// <summary>
/// The kart's script: its power, set by level, its turn, and the start flag that releases it.
/// </summary>
[Serializable]
public class Car : MonoBehaviour
{
	public int topSpeed;

	public float enginePowerMultiplier;

	public int maximumTurn;

	public bool flag;

	public virtual void Openflag()
	{
		flag = true;
	}
}
