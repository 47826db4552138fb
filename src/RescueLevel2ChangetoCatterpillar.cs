/*
 * Trigger zone that shows a button for switching the player to the crawler while the excavator is
 * inside. The click parks the excavator by copying its pose onto ExacuvatorTemp, detaches the main
 * camera, re-enables the RCC camera and resets the camera manager's counter. It then moves the
 * drivable crawler onto CatterpillarTemp's pose, shows the message and destination, and destroys
 * the zone half a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2ChangetoCatterpillar : MonoBehaviour {
    
    public bool CamTarget;
    public RCC_Camera cARcAMsCRIPT;
    public GameObject RccCarMainCamera;
    public GameObject CatterpillarChangeBtn;
    public GameObject ExacuvatorControl;
    public GameObject ExacuvatorTemp;
    public GameObject CatterpillarControl;
    public GameObject CatterpillarTemp;
    public GameObject DestinationPoint;
    public GameObject DisplayMsg;

    void Start () {
        CatterpillarChangeBtn.SetActive(false);
        CamTarget = false;
	}
	
	
	void Update () {
	    	
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ExcuvatorTag")
        {
            CatterpillarChangeBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "ExcuvatorTag")
        {
            CatterpillarChangeBtn.SetActive(false);
        }
    }

    public void SwitchtoCatterPillarBtnClick()
    {
        ExacuvatorTemp.SetActive(true);
        ExacuvatorTemp.transform.position = ExacuvatorControl.transform.position;
        ExacuvatorTemp.transform.rotation = ExacuvatorControl.transform.rotation;
        ExacuvatorControl.SetActive(false);
        
        RccCarMainCamera.transform.parent = null;
        cARcAMsCRIPT.enabled = true;
        // The scene needs one active RCCCamManager; with none, FindObjectOfType returns null and
        // this line throws.
        FindObjectOfType<RCCCamManager>().cameraChangeCount = 0;

        CamTarget = true;
        CatterpillarControl.SetActive(true);
        CatterpillarControl.transform.position = CatterpillarTemp.transform.position;
        CatterpillarControl.transform.rotation = CatterpillarTemp.transform.rotation;
        CatterpillarTemp.SetActive(false);
        this.DisplayMsg.SetActive(true);
        DestinationPoint.SetActive(true);
        CatterpillarChangeBtn.SetActive(false);
        Destroy(this.gameObject,0.5f);

        if(SceneManager.GetActiveScene().buildIndex == 4)
        {
            // Only in the scene with build index 4 is the RCC camera's playerCar also moved onto
            // the crawler's new position.
            cARcAMsCRIPT.playerCar.transform.position = CatterpillarControl.transform.position;
        }

    }
    void CamChange()
    {
        CamTarget = true;

    }

}
