/*
 * Works like the first tree-pick trigger. A collider tagged ExcuvatorTag shows the button, and
 * pressing it sets control mode 0, shows the gear buttons, places the pick controls at a stored
 * pose and swaps the pick arrow for the drop arrow. It also hides TreeChildDropStatic, and it ends
 * by deactivating this object instead of destroying it.
 */
using UnityEngine;

public class ControlChnageExcuvatorCarToTreePick2 : MonoBehaviour {
    public GameObject TreePickBtn;
    public GameObject ExcuvatorCarControls, ExcuvatorPickControls;
    public GameObject ExcuvatorPickControlsTempPosition;
    public GameObject TreeDropStatic;
    public GameObject TreeChildDropStatic;
    public GameObject MainCarCamera;
    public GameObject GearButton1, GearButton2, GearButton3;
    public GameObject ArrowPick, ArrowDrop;
    // Use this for initialization
    void Start () {
        TreePickBtn.SetActive(false);
        ExcuvatorPickControls.SetActive(false);
        ExcuvatorCarControls.SetActive(true);
    }
	

	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "ExcuvatorTag")
        {
            TreePickBtn.SetActive(true);
        }

    }

    private void OnTriggerExit(Collider other)
    {

        if (other.tag == "ExcuvatorTag")
        {
            TreePickBtn.SetActive(false);
        }

    }

    public void TreePickBtnClick()
    {
        GameManagerzz.MobileControlCounter = 0;
        GearButton1.SetActive(true);
        GearButton2.SetActive(true);
        GearButton3.SetActive(true);
        ExcuvatorPickControls.SetActive(true);

        ExcuvatorPickControls.transform.position = ExcuvatorPickControlsTempPosition.transform.position;
        ExcuvatorPickControls.transform.rotation = ExcuvatorPickControlsTempPosition.transform.rotation;

        ExcuvatorCarControls.SetActive(false);
        TreeChildDropStatic.SetActive(false);
        TreePickBtn.SetActive(false);
        ArrowPick.SetActive(false);
        ArrowDrop.SetActive(true);
        // While inactive this object gets no trigger events, but it and its references remain and
        // it can be set active again, which would re-enable the button logic.
        this.gameObject.SetActive(false);
    }
}
