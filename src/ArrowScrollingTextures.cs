/*
 * Scrolls the main texture of the renderer's material at a constant rate, and DoActivateTrigger
 * pauses or resumes it.
 */
using UnityEngine;

public class ArrowScrollingTextures : MonoBehaviour
{
	public float horizontalScrollSpeed = 0.25f;
	public float verticalScrollSpeed = 0.25f;
	bool scroll = true;


    public void FixedUpdate()
    {
		if (scroll) {
			// The offset comes from Time.time, so after a resume it jumps to the current time's
			// offset. At 0.25, 4 s gives 1.
			float vertOffset = Time.time * verticalScrollSpeed;
			float horizOffset = Time.time * horizontalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (horizOffset, vertOffset);
		}
    }

	public void DoActivateTrigger() {
		scroll = !scroll;
	}
}
