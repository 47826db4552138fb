/*
 * Trigger zone where the truck trailer hands over to the excavator before a container pick. The
 * button shows only while the trailer is inside. The click parks the truck at the fixed
 * TruckTempPos pose and resets the RCC camera. It moves the drivable excavator onto
 * ExacuvatorTemp's pose, enables the pick destination, the message and the excavator object, and
 * destroys the zone after 0.5 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2DestinationConatinerPicker : MonoBehaviour {

    public bool CamTarget;
    public RCC_Camera cARcAMsCRIPT;
    public GameObject RccCarMainCamera;
    public GameObject ExcavatorChangeBtn;
    public GameObject TruckControl;
    public GameObject TruckTemp;
    public GameObject TruckTempPos;
    public GameObject ExacuvatorControl;
    public GameObject ExacuvatorTemp;
    public GameObject ExcuvatorConatinerPickDestination;
    public GameObject MsgDisplay;
    public GameObject excavator;

	// Use this for initialization
	void Start () {
        ExcavatorChangeBtn.SetActive(false);
        CamTarget = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerTruckTrailer")
        {
            ExcavatorChangeBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "PlayerTruckTrailer")
        {
            ExcavatorChangeBtn.SetActive(false);
        }
    }

    public void SwitchtoExcavatorBtnClick()
    {
        TruckControl.SetActive(false);
        TruckTemp.SetActive(true);
        // Unlike the other switches, the parked truck goes to a preset pose, so the spot where the
        // player actually stopped is discarded.
        TruckTemp.transform.position = TruckTempPos.transform.position;
        TruckTemp.transform.rotation = TruckTempPos.transform.rotation;
        RccCarMainCamera.transform.parent = null;
        cARcAMsCRIPT.enabled = true;
        FindObjectOfType<RCCCamManager>().cameraChangeCount = 0;
        CamTarget = true;
        ExacuvatorControl.SetActive(true);
        ExacuvatorControl.transform.position = ExacuvatorTemp.transform.position;
        ExacuvatorControl.transform.rotation = ExacuvatorTemp.transform.rotation;
        ExacuvatorTemp.SetActive(false);
        ExcuvatorConatinerPickDestination.SetActive(true);
        ExcavatorChangeBtn.SetActive(false);
        MsgDisplay.SetActive(true);
        excavator.SetActive(true);
        Destroy(this.gameObject, 0.5f);
    }

    void CamChange()
    {
        CamTarget = true;

    }

}
