/*
 * Waits for three arm parts to be posed into set rotation ranges, then shows a button that ends
 * the posing phase. Update latches one flag per part. When all three are latched it sets static
 * isRotated and shows the button. Either drop handler restores the driving controls at the pick
 * object's pose, hides the posing objects and gear buttons, shows the bin child, sets control mode
 * 1 and marks the level clear.
 */
using UnityEngine;

public class DropController : MonoBehaviour
{
    public GameObject SandBinTemp;
    public GameObject ContainerPickBtn;
    public GameObject controls;
    /// <summary>
    /// Latched: each flag is set when its part enters its range and is never cleared, so the parts
    /// need only have reached their ranges at some point, not at the same time.
    /// </summary>
    bool Conditionbool1;
    bool Conditionbool2;
    bool Conditionbool3;
    /// <summary>
    /// Set by either drop handler; once true, Update stops checking rotations and no longer shows
    /// the button.
    /// </summary>
    bool PickBool;
    public GameObject Part1;
    public GameObject Part2;
    public GameObject Part3;
    public GameObject ExacuvatorContainerPick;
    public GameObject ExacuvatorControls;
    public GameObject DumbinChild;
    public GameObject Gear1DropButton;
    public GameObject Gear2DropButton;
    public GameObject Gear3DropButton;
    public GameObject ExcuvatorFinalDestination;
    public GameObject DropCollider;
    public GameObject DisplayMsg;
    public Camera MainCam;
    /// <summary>
    /// Public static, so one value is shared by every instance; Start clears it on each load, and
    /// it is set true only in Update.
    /// </summary>
    public static bool isRotated;
    public GameObject excavatorFinalDestination;

    void Start()
    {
        isRotated = false;
        ContainerPickBtn.SetActive(false);
        Gear1DropButton.SetActive(true);
        Gear2DropButton.SetActive(true);
        Gear3DropButton.SetActive(true);

        // Control mode 0 while the arm is posed; the drop handlers switch it to 1.
        GameManagerzz.MobileControlCounter = 0;

    }

    // Update is called once per frame
    void Update()
    {

        if (!PickBool)
        {
            // Ranges apply to quaternion x and include both ends: Part1 -0.46 to -0.16, Part2
            // -0.18 to -0.08, Part3 0.4 to 0.5. Example: Part1 at -0.3 sets its flag, while at
            // -0.1 it does not.
            if (Part1.transform.localRotation.x >= -0.46f)
            {
                if (Part1.transform.localRotation.x <= -0.16f)
                {
                    Conditionbool1 = true;
                }
            }

            if (Part2.transform.localRotation.x >= -0.18f)
            {
                if (Part2.transform.localRotation.x <= -0.08f)
                {
                    Conditionbool2 = true;
                }
            }
            if (Part3.transform.localRotation.x >= 0.4f)
            {
                if (Part3.transform.localRotation.x <= 0.5f)
                {
                    Conditionbool3 = true;
                }
            }

            // Runs every frame until PickBool is set, so the button is re-activated each frame
            // after all three flags latch.
            if (Conditionbool1 && Conditionbool2 && Conditionbool3)
            {
                isRotated = true;
                ContainerPickBtn.SetActive(true);
            }
        }
    }

    public void ContainerDropBtnClick()
    {
        Debug.Log("ContainerDropBtnClicked");
        controls.SetActive(true);
            ExacuvatorControls.SetActive(true);
            // The controls take the pick object's pose before that object is hidden at the end of
            // this handler.
            ExacuvatorControls.transform.position = ExacuvatorContainerPick.transform.position;
            ExacuvatorControls.transform.rotation = ExacuvatorContainerPick.transform.rotation;
        MainCam.enabled = true;
        SandBinTemp.SetActive(false);
        ContainerPickBtn.SetActive(false);
        PickBool = true;
        Gear1DropButton.SetActive(false);
        Gear2DropButton.SetActive(false);
        Gear3DropButton.SetActive(false);
        GameManagerzz.MobileControlCounter = 1;
        GameManagerzz.LevelClear = true;


        DropCollider.SetActive(false);
        DumbinChild.SetActive(true);
        ExacuvatorContainerPick.SetActive(false);
    }
    /// <summary>
    /// Performs the same steps as ContainerDropBtnClick, without the log line.
    /// </summary>
    public void ContainerDropBtnClickLevel20()
    {
        controls.SetActive(true);
        ExacuvatorControls.SetActive(true);
            ExacuvatorControls.transform.position = ExacuvatorContainerPick.transform.position;
        ExacuvatorControls.transform.rotation = ExacuvatorContainerPick.transform.rotation; 
        MainCam.enabled = true;
        SandBinTemp.SetActive(false);
        ContainerPickBtn.SetActive(false);
        PickBool = true;
        Gear1DropButton.SetActive(false);
        Gear2DropButton.SetActive(false);
        Gear3DropButton.SetActive(false);
        GameManagerzz.MobileControlCounter = 1;
        GameManagerzz.LevelClear = true;


        DropCollider.SetActive(false);
        DumbinChild.SetActive(true);
        ExacuvatorContainerPick.SetActive(false);
    }
    }
