/*
 * Shows a container-pick button once two arm parts have each been rotated into a target range,
 * then hands control to a repositioned excavator setup. Update polls Part1 and Part2 every frame
 * and latches two flags. The button handler sets PickBool, which stops the polling, switches which
 * objects are active and stores a PlayerPrefs value.
 */
using UnityEngine;

public class PickController : MonoBehaviour
{
    
     
    public GameObject SandBinTemp;
    public GameObject ContainerPickBtn;
    public GameObject controls;
    /// <summary>
    /// Once set, the two condition flags are never cleared, so each part only has to pass through
    /// its range once.
    /// </summary>
    bool Conditionbool1, Conditionbool2, Conditionbool3, PickBool;
    public GameObject Part1;
    public GameObject Part2;
    public GameObject ExacuvatorContainerPick;
    public GameObject ExacuvatorControls;
    public GameObject DumbinChild;
    public GameObject Gear1Button, Gear2Button, Gear3Button;
    public GameObject DestinationTrailer;
    public Camera MainCam;

    void Start()
    {
        ContainerPickBtn.SetActive(false);
        Gear1Button.SetActive(true);
        GameManagerzz.MobileControlCounter = 0;
    }

    void Update()
    {
        if (PickBool == false)
        {
            // This tests the quaternion x component, not an Euler angle. For example, -0.06 lies
            // inside [-0.09, -0.04] and sets the flag, while -0.02 does not.
            if (Part1.transform.rotation.x >= -0.09f)
            {
                if (Part1.transform.rotation.x <= -0.04f)
                {
                    Conditionbool1 = true;
                }
            }
            if (Part2.transform.rotation.x >= -0.3)
            {
                if (Part2.transform.rotation.x <= -0.05)
                {
                    Conditionbool2 = true;
                }
            }

            if (Conditionbool1 == true && Conditionbool2 == true)
            {
                ContainerPickBtn.SetActive(true);
                Gear1Button.SetActive(false);
            }
        }
    }
     
    public void ContainerPickBtnClick()
    {
        controls.SetActive(true);
        ExacuvatorControls.SetActive(true);
        // Snaps the excavator controls onto the pick object's pose before that object is
        // deactivated further down.
        ExacuvatorControls.transform.position = ExacuvatorContainerPick.transform.position;
        ExacuvatorControls.transform.rotation = ExacuvatorContainerPick.transform.rotation;
        MainCam.enabled = true;
        SandBinTemp.SetActive(false);
        ContainerPickBtn.SetActive(false);
        PickBool = true;
        Gear1Button.SetActive(false);
        Gear2Button.SetActive(false);
        Gear3Button.SetActive(false);
        GameManagerzz.MobileControlCounter = 1;
        DumbinChild.SetActive(true);
        DestinationTrailer.SetActive(true);
        ExacuvatorContainerPick.SetActive(false);
        PlayerPrefs.SetInt("oncetruehand", 1);
    }       
    
    
}
