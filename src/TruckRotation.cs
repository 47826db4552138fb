/*
 * Spins this object around its local Y axis at 20 degrees per second.
 */
using UnityEngine;

public class TruckRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(0f, -20f * Time.deltaTime, 0f);
	}
}
