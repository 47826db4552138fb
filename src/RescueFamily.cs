/*
 * Trigger zone that shows a rescue button while an object tagged CatterpillarTag is inside. The
 * click parks that vehicle at a fixed pose and freezes its Rigidbody. It also switches to the
 * animation camera, starts both FamilyAnim scripts by setting their counter to 1, and destroys the
 * zone at once so the button cannot come back.
 */
using UnityEngine;

public class RescueFamily : MonoBehaviour {


    public GameObject RescueBtn;
    public GameObject CaterPillarPos, CaterPillarTempPos;
    public GameObject AnimationCam;
    public Camera RccCamera;
    public FamilyAnim BoyScript;
    public FamilyAnim FemaleScript;

	void Start () {
        RescueBtn.SetActive(false);
	}
	
	
	void Update () {
		
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "CatterpillarTag")
        {
            RescueBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "CatterpillarTag")
        {
            RescueBtn.SetActive(false);
        }
    }


    public void RescueBtn_Click()
    {
        CaterPillarPos.transform.position = CaterPillarTempPos.transform.position;
        CaterPillarPos.transform.rotation = CaterPillarTempPos.transform.rotation;
        CaterPillarPos.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        AnimationCam.SetActive(true);
        RccCamera.enabled = false;
        BoyScript.counter = 1;
        FemaleScript.counter = 1;
        RescueBtn.SetActive(false);
        Destroy(this.gameObject);
    }
    
}
