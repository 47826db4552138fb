/*
 * Trigger zone that offers a button, while the excavator is inside, to switch from driving to the
 * pick rig at the sand-drop point. Start shows the driving controls and hides the pick rig and the
 * area trigger. The click places the pick rig at a preset pose, shows the picking arrows only in
 * scenes with build index 17, 18, 22, 24 or 31, enables the area trigger and destroys this zone at
 * once.
 */
using UnityEngine;

public class SandDropsOnHolePoint1 : MonoBehaviour {

    public GameObject SandDropBtn;
    public GameObject ExcuvatorCarControls;
    public GameObject ExcuvatorPickControls;
    public GameObject ExcuvatorPickControlsTempPosition;
    public GameObject pickingArrows;
    public GameObject MainCarCamera;
    public GameObject SandDropPoint1AreaCollider;

	// Use this for initialization
	void Start () {
        SandDropBtn.SetActive(false);
        ExcuvatorPickControls.SetActive(false);
        ExcuvatorCarControls.SetActive(true);
        SandDropPoint1AreaCollider.SetActive(false);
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
        
        // Application.loadedLevel gives the build index of the loaded scene.
        if (Application.loadedLevel == 17 || Application.loadedLevel == 18 || Application.loadedLevel == 22 || Application.loadedLevel == 24 || Application.loadedLevel == 31)
        {
            pickingArrows.SetActive(true);
        }
        ExcuvatorPickControls.transform.position = ExcuvatorPickControlsTempPosition.transform.position;
        ExcuvatorPickControls.transform.rotation = ExcuvatorPickControlsTempPosition.transform.rotation;
        ExcuvatorCarControls.SetActive(false);
        SandDropPoint1AreaCollider.SetActive(true);
        SandDropBtn.SetActive(false);
        Destroy(this.gameObject);
    }
}
