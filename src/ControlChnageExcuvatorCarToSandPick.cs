/*
 * Shows a sand-pick button while a collider tagged ExcuvatorTag is inside this trigger. Pressing
 * it switches from driving controls to pick controls. The pick controls are placed at a position
 * chosen by the loaded level and by how many presses this instance has handled. The button, the
 * driving controls and pickPoint are then hidden, and the shared control mode is set to 0.
 */
using UnityEngine;

public class ControlChnageExcuvatorCarToSandPick : MonoBehaviour {
    public GameObject controls;
    public GameObject SandPickBtn;


    public GameObject MudHighLighter1;
    public GameObject MudHighLighter2;
    public GameObject MudHighLighter3;
    public GameObject MudHighLighter4;
    public GameObject ExcuvatorCarControls, ExcuvatorPickControls, ExcuvatorPickPos1, ExcuvatorPickPos2, ExcuvatorPickPos3, ExcuvatorPickPos4, pickPoint;
    /// <summary>
    /// Starts at 0 in Start and is incremented before use, so the first press counts as 1.
    /// </summary>
    int pickPointCounter;
    public GameObject Hand1;
    public GameObject MainCarCamera;
    // Use this for initialization
    void Start () {
        pickPointCounter = 0;
        SandPickBtn.SetActive(false);
        ExcuvatorPickControls.SetActive(false);
        ExcuvatorCarControls.SetActive(true);
    }
	

    void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "ExcuvatorTag")
        {
            SandPickBtn.SetActive(true);
        }

    }

    private void OnTriggerExit(Collider other)
    {

        if (other.tag == "ExcuvatorTag")
        {
            SandPickBtn.SetActive(false);
        }

    }


    public void SandPickBtnClick()
    {
        GameManagerzz.MobileControlCounter = 0;
        // The pick controls are activated before being moved to the chosen position.
        ExcuvatorPickControls.SetActive(true);
        pickPointCounter += 1;
        // Build indices 8, 17 and 22 use three positions; the third press and any later one reuse
        // position 3.
        if ((Application.loadedLevel == 8) || (Application.loadedLevel == 17) || (Application.loadedLevel == 22))
        {
            if(pickPointCounter == 1)
            {
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos1.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos1.transform.rotation;
            }
            else if (pickPointCounter == 2)
            {
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos2.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos2.transform.rotation;
            }
            else
            {
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos3.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos3.transform.rotation;
            }
        }
        else if ((Application.loadedLevel == 27))
        {
            if (pickPointCounter == 1)
            {
                MudHighLighter1.SetActive(true);
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos1.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos1.transform.rotation;
            }
            else if(pickPointCounter == 2)
            {
                MudHighLighter2.SetActive(true);
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos2.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos2.transform.rotation;
            }
            else if(pickPointCounter == 3)
            {
                MudHighLighter3.SetActive(true);
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos3.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos3.transform.rotation;
            }
            else
            {
                MudHighLighter4.SetActive(true);
                ExcuvatorPickControls.transform.position = ExcuvatorPickPos4.transform.position;
                ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos4.transform.rotation;
            }
        }
        else
        {
            ExcuvatorPickControls.transform.position = ExcuvatorPickPos1.transform.position;
            ExcuvatorPickControls.transform.rotation = ExcuvatorPickPos1.transform.rotation;
        }
        ExcuvatorCarControls.SetActive(false);
        // The button appears again only on a later trigger entry.
        SandPickBtn.SetActive(false);

        pickPoint.SetActive(false);

    }
}
