/*
 * Shows okBtn while a collider tagged ExcuvatorTag is inside this trigger. Clicking it switches
 * from the drivable excavator to the carrier setup: it activates ExcavatorCarPickerObj, disables
 * the driving camera and vehicle, sets control mode 0 and enables the car pick collider. It then
 * destroys this trigger so it fires once.
 */
using UnityEngine;

public class ExcavatorCarDroper : MonoBehaviour
{
    public GameObject okBtn, ExcavatorCarPickerObj, RccExcavatorObj;
    public Camera RccCamera;
    public GameObject ExcavatorGearBtn1, ExcavatorGearBtn2, ExcavatorGearBtn3, CarPickAreaCollider;

    void Start()
    {
        okBtn.SetActive(false);
    }

    void Update()
    {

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
        ExcavatorCarPickerObj.SetActive(true);
        RccCamera.enabled = false;
        RccExcavatorObj.SetActive(false);
        GameManagerzz.MobileControlCounter = 0;
        ExcavatorGearBtn1.SetActive(true);
        ExcavatorGearBtn2.SetActive(true);
        // Unlike ExcavatorCarPicker, this handler shows only gear buttons 1 and 2 and keeps the
        // third hidden.
        ExcavatorGearBtn3.SetActive(false);
        CarPickAreaCollider.SetActive(true);
        okBtn.SetActive(false);
        Destroy(this.gameObject);
    }
}
