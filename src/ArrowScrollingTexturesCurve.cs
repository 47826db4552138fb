/*
 * Scrolls the texture of the renderer's second material slot, and DoActivateTrigger pauses or
 * resumes it.
 */
using UnityEngine;

public class ArrowScrollingTexturesCurve : MonoBehaviour
{
	public float horizontalScrollSpeed = 0.25f;
	public float verticalScrollSpeed = 0.25f;
	bool scroll = true;


    public void FixedUpdate()
    {
		if (scroll) {
			float vertOffset = Time.time * verticalScrollSpeed;
			float horizOffset = Time.time * horizontalScrollSpeed;
			// materials[1] requires the renderer to have at least two materials. The offset is
			// computed from Time.time, not accumulated.
			gameObject.GetComponent<Renderer>().materials[1].mainTextureOffset = new Vector2(horizOffset,vertOffset);
		}
    }

	public void DoActivateTrigger() {
		scroll = !scroll;
	}
}
