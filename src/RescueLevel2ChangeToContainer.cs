/*
 * Trigger zone for switching from the excavator back to the container truck. Entering with the
 * excavator container hides the return arrow in every scene, but shows the switch button only in
 * the scene with build index 3. The click activates the drivable truck where the parked truck
 * stood and parks the excavator on its temp object. It then shows the trailer's sand bin, the
 * destination and the message, and destroys the zone after half a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2ChangeToContainer : MonoBehaviour {
    
    public bool CamTarget;
    public RCC_Camera cARcAMsCRIPT;
    public GameObject RccCarMainCamera;
    public GameObject ExcavatorChangeBtn;
    public GameObject TruckControl;
    public GameObject TruckTemp;
    public GameObject TruckControlPos;
    public GameObject ExacuvatorControl;
    public GameObject ExacuvatorTemp;
    public GameObject TrailerChildSandBin;
    public GameObject DestinationTrailer;
    public GameObject DisplayMsg;
    public GameObject exvatrreturnArow;

    void Start () {
        ExcavatorChangeBtn.SetActive(false);
        CamTarget = false;
	}
	
	
	void Update () {
		
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ExcuvatorContainerTag")
        {
            if (SceneManager.GetActiveScene().buildIndex == 3)
            {
                ExcavatorChangeBtn.SetActive(true);
            }
            // The arrow is hidden on any entry by the tagged object, even in scenes where no
            // button appears.
            exvatrreturnArow.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "ExcuvatorContainerTag")
        {
            ExcavatorChangeBtn.SetActive(false);
        }
    }

    public void SwitchtoContainerTruckBtnClick()
    {
       
        TruckTemp.SetActive(false);
        TruckControl.SetActive(true);
        TruckControl.transform.position = TruckTemp.transform.position;
        TruckControl.transform.rotation = TruckTemp.transform.rotation;
        TruckControlPos.SetActive(false);
        // Uses the same camera sequence as the other vehicle switches: unparent, enable the RCC
        // camera, reset the counter. This needs one active RCCCamManager in the scene.
        RccCarMainCamera.transform.parent = null;
        cARcAMsCRIPT.enabled = true;
        FindObjectOfType<RCCCamManager>().cameraChangeCount = 0;
        CamTarget = true;
        ExacuvatorTemp.SetActive(true);
        ExacuvatorTemp.transform.position = ExacuvatorControl.transform.position;
        ExacuvatorTemp.transform.rotation = ExacuvatorControl.transform.rotation;
        ExacuvatorControl.SetActive(false);
        TrailerChildSandBin.SetActive(true);
        DestinationTrailer.SetActive(true);
        this.DisplayMsg.SetActive(true);
        ExcavatorChangeBtn.SetActive(false);
        Destroy(this.gameObject,0.5f);
    }
    
}
