/*
 * Scrolls the material's texture offset with time, a motion DoActivateTrigger toggles on and off.
 * Independently, it flashes the material colour between white and red each second.
 */
using UnityEngine;

public class ArrowDirectionScrolling : MonoBehaviour 
{
	private int colourNum;
	public float horizontalScrollSpeed = 0.25f;
	public float verticalScrollSpeed = 0.25f;
	private bool scroll= true;
	private int Speed = 1;
	
	public void FixedUpdate()
	{
		if(scroll)
		{
			// The offset comes from absolute Time.time. After scrolling is turned back on, the
			// texture jumps to the current time's offset rather than continuing from where it
			// stopped.
			float verticalOffset = Time.time * verticalScrollSpeed;
			float horizontalOffset = Time.time * horizontalScrollSpeed;
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(horizontalOffset, verticalOffset);
		}
	}
	void LateUpdate() 
	{ 
		// With Speed 1, Time.time 2.7 floors to 2, and 2 % 2 = 0 gives white; 3.4 gives 1 and red.
		colourNum = Mathf.FloorToInt(Time.time * Speed) % 2;
		switch (colourNum)
		{
			case 0: 
				gameObject.GetComponent<Renderer>().material.color = Color.white ; 
				break;
			case 1: 
				gameObject.GetComponent<Renderer>().material.color = Color.red; 
				break;
			default:
				gameObject.GetComponent<Renderer>().material.color = Color.white ; 
				break;
		}
	}
	public void DoActivateTrigger()
	{
		scroll= !scroll;	
	}
}
