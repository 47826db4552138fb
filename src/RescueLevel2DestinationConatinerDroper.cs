/*
 * Trigger zone that shows a button for switching to the drop rig while the excavator container is
 * inside. The click hides the driving UI, shows Hand1 and enables the final trigger. It then swaps
 * the driving excavator for the drop controls, turns off the main camera and destroys the zone
 * after half a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2DestinationConatinerDroper : MonoBehaviour {

    public GameObject ExcavatorChangeBtn;
    public GameObject controls;
    public GameObject ExacuvatorControl;
    public GameObject ExacuvatorDropControl;
    public Camera MainCam;
    public GameObject Hand1;
    public GameObject firstarrows, secondarrow;
    public GameObject FinalCollider;


	void Start () {
        ExcavatorChangeBtn.SetActive(false);
	}
	
	
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ExcuvatorContainerTag")
        {
            ExcavatorChangeBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "ExcuvatorContainerTag" )
        {
            ExcavatorChangeBtn.SetActive(false);
        }
    }

    public void SwitchtoExcavatorDropperBtnClick()
    {
        controls.SetActive(false);
        Hand1.SetActive(true);
        FinalCollider.SetActive(true);
        
        ExacuvatorDropControl.SetActive(true);
        ExacuvatorControl.SetActive(false);
        MainCam.enabled = false;
        ExcavatorChangeBtn.SetActive(false);
        Destroy(this.gameObject,0.5f);
    }
    
    
}
