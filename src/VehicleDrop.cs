/*
 * Sets the static VehicleDropBool when this object enters a trigger tagged DropCollider, unless a
 * rewind has started. Start clears the flag.
 */
using UnityEngine;

public class VehicleDrop : MonoBehaviour
{
	public static bool VehicleDropBool;

	private void Start()
	{
		VehicleDropBool = false;
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "DropCollider" && !RewindManager.RewindStarted)
		{
			VehicleDropBool = true;
		}
	}
}
