/*
 * Sets up an excavator level's controls on Start, then watches a trigger zone for an object tagged
 * ExcuvatorTag. The level-clear button shows while that object is inside. Clicking the button
 * resets GameManagerzz.MobileControlCounter, sets LevelClear and destroys the zone.
 */
using UnityEngine;

public class Level12Clear : MonoBehaviour {

	public GameObject LevelClearBtn;
	
	public static bool LevelClear;

	public GameObject ExcuvatorCarControls;
	public GameObject ExcuvatorStoneControls;	
	public GameObject ExcuvatorStoneControlsTempPosition;	
	public GameObject GearButton1;
	public GameObject GearButton2;
	public GameObject GearButton3;
	
	public GameObject MainCarCamera;
	
	public GameObject ArrowForward;
	public GameObject ArrowBack;
	
	public GameObject ParkMsgText;
	
	// Use this for initialization
	void Start () {
	
		LevelClear = false;
		
		LevelClearBtn.SetActive(false);
		ExcuvatorStoneControls.SetActive(false);
		ExcuvatorCarControls.SetActive(true);
		// Set to 1 here and back to 0 in LevelClearBtnClick, so the counter holds 1 only between
		// this level's start and its clear.
		GameManagerzz.MobileControlCounter = 1;
		GearButton1.SetActive(false);	
		GearButton2.SetActive(false);	
		GearButton3.SetActive(false);	
		
		ParkMsgText.SetActive(true);
		ArrowForward.SetActive(false);
		ArrowBack.SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider other) 
	{		
		if(other.tag == "ExcuvatorTag")
		{
			LevelClearBtn.SetActive(true);
		}
	}
	
	void OnTriggerExit(Collider other) 
	{		
		if(other.tag == "ExcuvatorTag")
		{
			LevelClearBtn.SetActive(false);
		}
	}
	
	
	public void LevelClearBtnClick()
	{
		// Reset first, before the zone is destroyed.
		GameManagerzz.MobileControlCounter = 0;
		
		LevelClearBtn.SetActive(false);
		LevelClear = true;
		Destroy(this.gameObject);
	}
}
