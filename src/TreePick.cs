/*
 * Shows a pick button while this trigger overlaps a "SandDropObj" collider. Pressing it moves a
 * tree from the ground onto the excavator. The click swaps the control panels and hides the gear
 * buttons and the ground tree. DropColiderScript.Tree2PickBool then decides whether the first or
 * the second tree's drop area is armed.
 */
using UnityEngine;

public class TreePick : MonoBehaviour
{
    public GameObject TreePickBtn;
    bool TreepickBool;

    //ControlButtons
    public GameObject ExcuvatorCarControls;
    public GameObject ExcuvatorPickControls;
    public GameObject MainCarCamera;
    public GameObject TreePick1AreaCollider;

    public GameObject TreeDropModel;
    public GameObject TreeDropModel2;
    public GameObject TreePick2AreaCollider;
    public GameObject TreeDrop2Collider;

    public GameObject TreeChildModel;

    public GameObject TreeDropColloder;
    public TreeDropCollider DropColiderScript;

    public GameObject GearButton1;
    public GameObject GearButton2;
    public GameObject GearButton3;
    void Start()
    {
        GameManagerzz.MobileControlCounter = 0;
        TreepickBool = false;
        TreePickBtn.SetActive(false);
        TreePick1AreaCollider.SetActive(true);

        TreeDropModel.SetActive(true);
        TreeDropModel2.SetActive(true);

        TreeChildModel.SetActive(false);

        TreeDropColloder.SetActive(false);
    }
   
    void Update()
    {
        // Visibility is recomputed every frame from TreepickBool, so anything else that shows or
        // hides this button is overridden on the next frame.
        if(TreepickBool)
        {
            TreePickBtn.SetActive(true);
            
        }else{
            TreePickBtn.SetActive(false);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "SandDropObj")
        {
            TreepickBool = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "SandDropObj")
        {
            TreepickBool = false;
        }
    }

    public void TreePickBtnClick()
    {
        GameManagerzz.MobileControlCounter = 1;
        GearButton1.SetActive(false);
        GearButton2.SetActive(false);
        GearButton3.SetActive(false);
        ExcuvatorCarControls.SetActive(true);
        ExcuvatorCarControls.transform.position = ExcuvatorPickControls.transform.position;
        ExcuvatorCarControls.transform.rotation = ExcuvatorPickControls.transform.rotation;
        ExcuvatorPickControls.SetActive(false);

        TreePick1AreaCollider.SetActive(false);
        TreeDropModel.SetActive(false);

        // If Tree2PickBool is set, the second tree is taken: its ground model and pick area are
        // hidden and its own drop collider is enabled. Otherwise the first drop collider is
        // enabled.
        if (DropColiderScript.Tree2PickBool)
        {
            TreeDropModel2.SetActive(false);
            TreePick2AreaCollider.SetActive(false);
            TreeDrop2Collider.SetActive(true);
        }
        else
        {
            TreeDropColloder.SetActive(true);
        }
        TreeChildModel.SetActive(true);
        // Clearing the flag stops Update from showing the button again until the trigger is
        // entered anew.
        TreepickBool = false;
        TreePickBtn.SetActive(false);

    }




}
