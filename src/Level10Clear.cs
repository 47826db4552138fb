/*
 * Trigger zone that shows the park button only while an object tagged ExcuvatorTag is inside it.
 * Pressing the button raises the static LevelClear flag and removes the zone.
 */
using UnityEngine;

public class Level10Clear : MonoBehaviour {
	
	public static bool LevelClear;
	public GameObject ParkBtn;

	// Use this for initialization
	void Start () {
		LevelClear = false;		
		ParkBtn.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
		
	void OnTriggerEnter(Collider other) 
	{		
		if(other.tag == "ExcuvatorTag")
		{
			ParkBtn.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider other) 
	{		
		if(other.tag == "ExcuvatorTag")
		{
			ParkBtn.SetActive(false);
		}
	}
	
	public void LevelClearBtnClick()
		{
			// The flag is static, so it keeps its true value after this object is destroyed.
			LevelClear = true;
			ParkBtn.SetActive(false);
			Destroy(this.gameObject);
		}
}
