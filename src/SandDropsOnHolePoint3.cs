/*
 * Trigger zone that shows a sand-drop button while an object tagged ExcuvatorTag is inside it. The
 * click swaps the driving controls for the pick controls at a marker pose, arms the drop-area
 * collider and destroys this zone, so the switch can happen only once.
 */
using UnityEngine;

public class SandDropsOnHolePoint3 : MonoBehaviour
{
	public GameObject SandDropBtn;

	public GameObject ExcuvatorCarControls; 

	public GameObject ExcuvatorPickControls;

	public GameObject ExcuvatorPickControlsTempPosition;

	public GameObject MainCarCamera;

	public GameObject SandDropPoint1AreaCollider;

	private void Start()
	{
		SandDropBtn.SetActive(false);
		ExcuvatorPickControls.SetActive(false);
		ExcuvatorCarControls.SetActive(true);
		SandDropPoint1AreaCollider.SetActive(false);
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "ExcuvatorTag")
		{
			SandDropBtn.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "ExcuvatorTag")
		{
			SandDropBtn.SetActive(false);
		}
	}

	public void SandDropBtnClick()
	{
		// Resets the shared GameManagerzz counter to 0. StoneCrushPoint1 hides its gear buttons
		// while this counter is 1.
		GameManagerzz.MobileControlCounter = 0;
		ExcuvatorPickControls.SetActive(true);
		ExcuvatorPickControls.transform.position = ExcuvatorPickControlsTempPosition.transform.position;
		ExcuvatorPickControls.transform.rotation = ExcuvatorPickControlsTempPosition.transform.rotation;
		ExcuvatorCarControls.SetActive(false);
		SandDropPoint1AreaCollider.SetActive(true);
		SandDropBtn.SetActive(false);
		Destroy(gameObject);
	}
}
