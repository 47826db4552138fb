/*
 * Trigger zone near the crusher. When an object tagged ExcuvatorTag enters, it shows a button. The
 * click swaps the driving controls for the stone controls at a marker pose, shows the gear buttons
 * and destroys this zone. Until then, Update hides the gear buttons whenever the shared
 * MobileControlCounter is 1, which StoneCrusher sets after a stone breaks.
 */
using UnityEngine;

public class StoneCrushPoint1 : MonoBehaviour
{
	public GameObject StoneCrushBtn;

	public GameObject ExcuvatorCarControls;

	public GameObject ExcuvatorStoneControls;

	public GameObject ExcuvatorStoneControlsTempPosition;

	public GameObject GearButton1;

	public GameObject GearButton2;

	public GameObject GearButton3;

	public GameObject MainCarCamera;

	public GameObject ArrowPick;

	public GameObject ArrowDrop;

	private void Start()
	{
		StoneCrushBtn.SetActive(false);
		ExcuvatorStoneControls.SetActive(false);
		ExcuvatorCarControls.SetActive(true);
	}

	private void Update()
	{
		// This check runs only until the click destroys the zone.
		if (GameManagerzz.MobileControlCounter == 1)
		{
			GearButton1.SetActive(false);
			GearButton2.SetActive(false);
			GearButton3.SetActive(false);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "ExcuvatorTag")
		{
			StoneCrushBtn.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "ExcuvatorTag")
		{
			StoneCrushBtn.SetActive(false);
		}
	}

	public void StoneCrushBtnClick()
	{
		// 0 is the same value the sand-drop click writes to this shared counter.
		GameManagerzz.MobileControlCounter = 0;
		GearButton1.SetActive(true);
		GearButton2.SetActive(true);
		GearButton3.SetActive(true);
		ExcuvatorStoneControls.SetActive(true);
		ExcuvatorStoneControls.transform.position = ExcuvatorStoneControlsTempPosition.transform.position;
		ExcuvatorStoneControls.transform.rotation = ExcuvatorStoneControlsTempPosition.transform.rotation;
		ExcuvatorCarControls.SetActive(false);
		StoneCrushBtn.SetActive(false);
		Destroy(gameObject);
	}
}
