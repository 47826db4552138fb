/*
 * Scrolls this renderer's main texture diagonally each FixedUpdate using offsets taken from
 * elapsed time. DoActivateTrigger turns the scrolling off or on.
 */
using UnityEngine;

public class ScrollingSandTextures : MonoBehaviour
{
	public float horizontalScrollSpeed = 0.25f;

	public float verticalScrollSpeed = 0.25f;

	private bool scroll = true;

	public void FixedUpdate()
	{
		if (scroll)
		{
			// At 4 s with speed 0.25 the offset is -1.
			float x = Time.time * -horizontalScrollSpeed;
			float y = Time.time * -verticalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x, y);
		}
	}

	public void DoActivateTrigger()
	{
		scroll = !scroll;
	}
}
