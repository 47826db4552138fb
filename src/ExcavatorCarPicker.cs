/*
 * Shows okBtn while a collider tagged ExcuvatorTag is inside this trigger. Clicking it hands
 * control from the drivable excavator to the car picker: it activates ExcavatorCarPickerObj,
 * disables the driving camera and vehicle, sets control mode 0, shows all three gear buttons and
 * enables the car pick collider. It then destroys this trigger.
 */
using UnityEngine;

public class ExcavatorCarPicker : MonoBehaviour {
    public GameObject okBtn, ExcavatorCarPickerObj, RccExcavatorObj;
    public Camera RccCamera;
    public GameObject ExcavatorGearBtn1, ExcavatorGearBtn2, ExcavatorGearBtn3, CarPickAreaCollider;
    // Use this for initialization
    void Start () {
        okBtn.SetActive(false);
	}
	

	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "ExcuvatorTag")
        {
            okBtn.SetActive(true);
        }

    }

    private void OnTriggerExit(Collider other)
    {

        if (other.tag == "ExcuvatorTag")
        {
            okBtn.SetActive(false);
        }

    }

    public void okBtn_Click()
    {
        ExcavatorCarPickerObj.SetActive (true);
        RccCamera.enabled = false;
        RccExcavatorObj.SetActive(false);
        GameManagerzz.MobileControlCounter = 0;
        ExcavatorGearBtn1.SetActive(true);
        ExcavatorGearBtn2.SetActive(true);
        ExcavatorGearBtn3.SetActive(true);
        CarPickAreaCollider.SetActive(true);
        // okBtn is hidden before this object is destroyed; the destroyed trigger can no longer
        // reshow it.
        okBtn.SetActive(false);
    Destroy(this.gameObject);
    }

}
