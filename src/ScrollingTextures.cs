/*
 * Scrolls this renderer's texture vertically while the linked WheelCollider spins faster than 20
 * rpm in either direction. Between -20 and 20 rpm both flags clear and the offset stays where it
 * was.
 */
using UnityEngine;

public class ScrollingTextures : MonoBehaviour
{
	private bool Reverse;

	private bool Forward;

	public float verticalScrollSpeed = 0.25f;

	public WheelCollider mywheelCollider;

	public void LateUpdate()
	{
		if (mywheelCollider.rpm > 20f)
		{
			Forward = true;
		}
		else if (mywheelCollider.rpm < -20f)
		{
			Reverse = true;
		}
		else
		{
			Forward = false;
			Reverse = false;
		}
		// Both directions write the same positive, time-based offset, so the scroll direction does
		// not depend on which way the wheel turns.
		if (Reverse)
		{
			float y = Time.time * verticalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, y);
		}
		if (Forward)
		{
			float y = Time.time * verticalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, y);
		}
	}

	public void DoActivateTrigger()
	{
		Reverse = !Reverse;
	}
}
