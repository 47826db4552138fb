/*
 * Switches the player from truck to excavator at the destination. In most scenes the button
 * appears while the truck trailer is inside the trigger. In the scene with build index 4, Start
 * calls the same handler automatically after 2 seconds. The handler parks the truck by copying its
 * pose onto TruckTemp, moves the drivable excavator onto ExacuvatorTemp's pose, and enables the
 * excavator's destination trigger and the message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2Destination : MonoBehaviour {

    public bool CamTarget;
    public RCC_Camera cARcAMsCRIPT;
    public GameObject RccCarMainCamera;
    public GameObject ExcavatorChangeBtn;
    public GameObject TruckControl;
    public GameObject TruckTemp;
    public GameObject ExacuvatorControl;
    public GameObject ExacuvatorTemp;
    public GameObject ExcuvatorDestinationCollider;
    public GameObject DisplayMsg;


	// Use this for initialization
	void Start () {
        ExcavatorChangeBtn.SetActive(false);
        CamTarget = false;
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            // Invoke finds the method by its name as a string, so renaming
            // SwitchtoExcavatorBtnClick would silently stop this call.
            Invoke("SwitchtoExcavatorBtnClick", 2f);
        }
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
            TruckTemp.SetActive(true);
            TruckTemp.transform.position = TruckControl.transform.position;
            TruckTemp.transform.rotation = TruckControl.transform.rotation;
            TruckControl.SetActive(false);
            RccCarMainCamera.transform.parent = null;
            cARcAMsCRIPT.enabled = true;
            FindObjectOfType<RCCCamManager>().cameraChangeCount = 0;
            CamTarget = true;
            ExacuvatorControl.SetActive(true);
            ExacuvatorControl.transform.position = ExacuvatorTemp.transform.position;
            ExacuvatorControl.transform.rotation = ExacuvatorTemp.transform.rotation;
            ExacuvatorTemp.SetActive(false);
            ExcuvatorDestinationCollider.SetActive(true);
        this.DisplayMsg.SetActive(true);
        ExcavatorChangeBtn.SetActive(false);
        // In scene 4 the zone is kept, so the trigger can still show the button later and the
        // switch can run again.
        if (SceneManager.GetActiveScene().buildIndex != 4)
        {
            Destroy(this.gameObject, 0.5f);
        }
    }

    void CamChange()
    {
        CamTarget = true;

    }

}
