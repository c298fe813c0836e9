using System;
using UnityEngine;

/// <summary>
/// Drives an "enemy" kart along the waypoints once the countdown opens its start flag.
/// </summary>
[Serializable]
public class WaypointsCar : MonoBehaviour
{
	public bool flag;

	public virtual void Openflag()
	{
		flag = true;
	}
}
