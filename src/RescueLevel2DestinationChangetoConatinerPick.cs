/*
 * Trigger zone that, while the excavator container is inside, offers a button to switch from
 * driving to the excavator pick rig. The click activates the pick controls and disables the
 * driving excavator, the main camera and the control UI. It shows Hand2 only in the scene with
 * build index 3, and destroys the zone after 0.5 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2DestinationChangetoConatinerPick : MonoBehaviour 
{

    public GameObject ExcavatorChangeBtn;
    public GameObject controls;
    public GameObject ExacuvatorControl;
    public GameObject ExacuvatorPickControl;
    public Camera MainCam;
    public GameObject Hand1;
    public GameObject Hand2;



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
        if (other.tag == "ExcuvatorContainerTag")
        {
            ExcavatorChangeBtn.SetActive(false);
        }
    }

    public void SwitchtoExcavatorBtnClick()
    {
        ExacuvatorPickControl.SetActive(true);
        ExacuvatorControl.SetActive(false);
        MainCam.enabled = false;
        ExcavatorChangeBtn.SetActive(false);
        controls.SetActive(false);

        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            Hand2.SetActive(true);
        }
        Destroy(this.gameObject,0.5f);

    }
    
    
}
