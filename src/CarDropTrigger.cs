/*
 * Shows a drop button while an object tagged SandDropObj is inside this trigger. Pressing it
 * switches from the carrying excavator setup back to the drivable one. It hides the carrier object
 * and enables the driving camera and vehicle at a stored pose. It hides the three gear buttons and
 * the area colliders, and swaps the attached child car for the one on the ground. It then sets the
 * shared GameManagerzz flags and destroys this trigger, so the drop can happen only once.
 */
using UnityEngine;

public class CarDropTrigger : MonoBehaviour
{
    public GameObject DropBtn, ExcavatorCarDroperObj, RccExcavatorObj, RccExcavatorObjTempPos;
    public Camera RccCamera;
    public GameObject ExcavatorGearBtn1, ExcavatorGearBtn2, ExcavatorGearBtn3, AreaCollider, CarOnGround, CarinChild, CarDropAreaCollider, LevelClearCollider, ParkMsg;

    void Start()
    {
        DropBtn.SetActive(false);
    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "SandDropObj")
        {
            DropBtn.SetActive(true);
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "SandDropObj")
        {
            DropBtn.SetActive(false);
        }
    }

    public void CarDropBtn_Click()
    {
        ExcavatorCarDroperObj.SetActive(false);
        RccCamera.enabled = true;
        RccExcavatorObj.SetActive(true);
        RccExcavatorObj.transform.position = RccExcavatorObjTempPos.transform.position;
        RccExcavatorObj.transform.rotation = RccExcavatorObjTempPos.transform.rotation;
        // Control mode 1 goes with driving; the excavator pick handlers in this document set it
        // back to 0.
        GameManagerzz.MobileControlCounter = 1;
        ExcavatorGearBtn1.SetActive(false);
        ExcavatorGearBtn2.SetActive(false);
        ExcavatorGearBtn3.SetActive(false);
        AreaCollider.SetActive(false);
        CarOnGround.SetActive(true);
        CarinChild.SetActive(false);
        CarDropAreaCollider.SetActive(false);
        GameManagerzz.LevelClear = true;
        DropBtn.SetActive(false);
        Destroy(this.gameObject);
    }
}
