/*
 * Makes a wheel mesh follow its WheelCollider each frame. The mesh spins by the collider's rpm,
 * turns by its steer angle and sits on the ground found by a downward raycast.
 */
using UnityEngine;

public class TruckSelWheelCollider : MonoBehaviour
{
	public WheelCollider mywheelCollider;

	private void Start()
	{
	}

	private void Update()
	{
		wheelRotation();
		wheelPosition();
	}

	private void wheelRotation()
	{
		// rpm / 60 * 360 gives degrees per second. At 60 rpm the wheel turns 360 degrees each
		// second.
		transform.Rotate(mywheelCollider.rpm / 60f * 360f * Time.deltaTime, 0f, 0f);
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.y = mywheelCollider.steerAngle - transform.localEulerAngles.z;
		transform.localEulerAngles = localEulerAngles;
	}

	private void wheelPosition()
	{
		RaycastHit hitinfo;
		Vector3 position;
		if (Physics.Raycast(mywheelCollider.transform.position, -mywheelCollider.transform.up, out hitinfo, mywheelCollider.radius + mywheelCollider.suspensionDistance))
		{
			position = hitinfo.point + mywheelCollider.transform.up * mywheelCollider.radius;
		}
		else
		{
			// With no ground in reach, the wheel hangs at full suspension travel below the
			// collider.
			position = mywheelCollider.transform.position - mywheelCollider.transform.up * mywheelCollider.suspensionDistance;
		}
		transform.position = position;
	}
}
