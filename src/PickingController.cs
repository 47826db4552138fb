/*
 * Closes the rescue cutscene. Start shows the OK button and resets the family objects; the OK
 * handler unlocks the crawler's Rigidbody, returns to the RCC camera and enables the level-clear
 * trigger.
 */
using UnityEngine;

public class PickingController : MonoBehaviour {


    public GameObject okBtn;
    public GameObject CaterPillar;
    public GameObject AnimationCam;
    public Camera RccCamera;
    public GameObject BoyAnim, FemaleAnim;
    public GameObject BoyChildObj, FemaleChidlObj;
    public GameObject LevelClearCollider;

	
	void Start () {
        okBtn.SetActive(true);
        BoyAnim.SetActive(false);
        FemaleAnim.SetActive(false);
        BoyChildObj.SetActive(true);
        FemaleChidlObj.SetActive(true);
	}
	
	void Update () {
		
	}


    public void OkBtn_Click()
    {
        // Removes every position and rotation lock so the crawler can move again.
        CaterPillar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        AnimationCam.SetActive(false);
        RccCamera.enabled = true;
        okBtn.SetActive(false);
        LevelClearCollider.SetActive(true);
    }
    
    
}
