/*
 * Second sand-drop zone, following the same flow as the first but without picking arrows. Start
 * enables the driving excavator and hides the pick rig and area trigger. While the excavator is
 * inside, the button shows. The click sets MobileControlCounter to 0, places the pick rig at
 * ExcuvatorPickControlsTempPosition's pose, disables the driving controls, enables the area
 * trigger and destroys the zone immediately, so the switch happens only once.
 */
using UnityEngine;

public class SandDropsOnHolePoint2 : MonoBehaviour {

    public GameObject SandDropBtn;
    public GameObject ExcuvatorCarControls;
    public GameObject ExcuvatorPickControls;
    public GameObject ExcuvatorPickControlsTempPosition;
    public GameObject MainCarCamera;
    public GameObject SandDropPoint1AreaCollider;
    // Use this for initialization
    void Start()
    {
        SandDropBtn.SetActive(false);
        ExcuvatorPickControls.SetActive(false);
        ExcuvatorCarControls.SetActive(true);
        SandDropPoint1AreaCollider.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ExcuvatorTag")
        {
            SandDropBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "ExcuvatorTag")
        {
            SandDropBtn.SetActive(false);
        }
    }

    public void SandDropBtnClick()
    {
        GameManagerzz.MobileControlCounter = 0;
        ExcuvatorPickControls.SetActive(true);
        ExcuvatorPickControls.transform.position = ExcuvatorPickControlsTempPosition.transform.position;
        ExcuvatorPickControls.transform.rotation = ExcuvatorPickControlsTempPosition.transform.rotation;
        ExcuvatorCarControls.SetActive(false);
        SandDropPoint1AreaCollider.SetActive(true);
        SandDropBtn.SetActive(false);
        Destroy(this.gameObject);
    }
}
