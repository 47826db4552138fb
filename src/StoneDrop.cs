/*
 * Runs a three-round scoop, carry and dump cycle for the excavator. Triggers tagged "SandObj" or
 * "SandDropObj" arm a pick check or a drop check, and Update then reads the arm's rotation to fill
 * or empty the bucket. CarControlsBtnClick moves a shared counter one step per press. An even
 * value means the excavator is at the pick spot, and an odd value means it is carrying a load. At
 * 6 the level is marked clear. The steps must go pick, button, drop, button, because each press
 * advances the counter by exactly one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoneDrop : MonoBehaviour {

    /// <summary>
    /// True only while this trigger overlaps a "SandObj" collider. The button click also clears it,
    /// so a new pick needs a fresh enter.
    /// </summary>
    bool SandPick_Bool;
    bool SandDrop_Bool;
    public GameObject EcuvatorHandObj;
    public GameObject EcuvatorSandPickFillHandSand;
    public GameObject EcuvatorCarFillHandSand;
    /// <summary>
    /// Step counter from 0 to 6. Only CarControlsBtnClick changes it. Trace: 0 pick, 1 drop, 2
    /// pick, 3 drop, 4 pick, 5 drop, 6 clear.
    /// </summary>
    int EcuvatorCarFillHandSandCounter = 0;

    /// <summary>
    /// Three heap models, with at most one shown at a time. Each pick at counter 0, 2 or 4 swaps to
    /// a smaller heap, and the last pick hides them all.
    /// </summary>
    public GameObject StaticSandDumb1;
    public GameObject StaticSandDumb2;
    public GameObject StaticSandDumb3;
    public GameObject SwitchToBtn;

    //ControlButtons
    public GameObject ExcuvatorCarControls;
    public GameObject ExcuvatorPickControls;
    public GameObject MainCarCamera;

    //Area
    public GameObject SandDropCollider;
    public GameObject SandDropCollider2;
    public GameObject SandDropCollider3;

    //Sand Pick 1
    public GameObject StaticRockSet1;
    public Transform SandUpTarget1;
    public GameObject SandPrefab;
    public GameObject SandDropPosition;
    public GameObject SandDropPoint1AreaCollider;
    float SandUpspeed = 0.5f;
    /// <summary>
    /// One-shot guards. Update keeps running while the arm stays in range, and these flags make
    /// each drop spawn sand and reveal its rock set only once.
    /// </summary>
    bool Stone1DropBool = true;

    //Sand Pick 2
    public GameObject StaticRockSet2;
    public Transform SandUpTarget2;
    public GameObject SandDropPoint2AreaCollider2;
    float SandUpspeed2 = 0.5f;
    bool Stone2DropBool = true;

    //Sand Pick 3
    public GameObject StaticRockSet3;
    public Transform SandUpTarget3;
    public GameObject SandDropPoint3AreaCollider3;
    bool Stone3DropBool = true;



    public GameObject SandPickCollider;

    //Final Label
    public GameObject FinalParkCollider;
    public GameObject ButtonCheckObject;
    public GameObject DisplayMsg;

    /// <summary>
    /// Starts at counter 0 with pick controls shown and every drop and pick collider hidden, so the
    /// first action must be a pick.
    /// </summary>
    void Start()
    {
        // Set to 0 here and to 1 when the button is pressed.
        GameManagerzz.MobileControlCounter = 0;
        SandPick_Bool = false;
        SandDrop_Bool = false;
        EcuvatorSandPickFillHandSand.SetActive(false);
        StaticSandDumb1.SetActive(true);
        StaticSandDumb2.SetActive(false);
        StaticSandDumb3.SetActive(false);

        ExcuvatorPickControls.SetActive(true);
        ExcuvatorCarControls.SetActive(false);
        SwitchToBtn.SetActive(false);

        SandDropCollider.SetActive(false);
        SandDropCollider2.SetActive(false);
        SandDropCollider3.SetActive(false);
        SandDropPoint1AreaCollider.SetActive(false);
        SandPickCollider.SetActive(false);
    }
   
    void Update()
    {
        if(SandPick_Bool){
            // These are quaternion x components, not Euler degrees. The window from -0.00737 to
            // 0.00414 is a narrow band around zero rotation about the x axis.
            if(EcuvatorHandObj.transform.rotation.x >= -0.007375402f){
                if(EcuvatorHandObj.transform.rotation.x <= 0.004137508f){
                    // Runs every frame while in range. The SetActive calls repeat but give the
                    // same result. For example, at counter 0, heap 1 is replaced by heap 2.
                    if(EcuvatorCarFillHandSandCounter == 0){
                        StaticSandDumb1.SetActive(false);
                        StaticSandDumb2.SetActive(true);
                        StaticSandDumb3.SetActive(false);
                    }else if(EcuvatorCarFillHandSandCounter == 2){
                        StaticSandDumb1.SetActive(false);
                        StaticSandDumb2.SetActive(false);
                        StaticSandDumb3.SetActive(true);
                    }else if(EcuvatorCarFillHandSandCounter == 4){
                        StaticSandDumb1.SetActive(false);
                        StaticSandDumb2.SetActive(false);
                        StaticSandDumb3.SetActive(false);
                    }
                    // The bucket fill and switch button are shown for any counter value, including
                    // odd ones where no heap changes.
                    EcuvatorSandPickFillHandSand.SetActive(true);
                    SwitchToBtn.SetActive(true);
                }
            }
            
        }
        if(SandDrop_Bool){
            // This check uses local rotation, unlike the pick check. The arm must be tipped with x
            // between -0.3648 and -0.0287 to count as dumping.
            if(EcuvatorHandObj.transform.localRotation.x >= -0.3647904f){
                if(EcuvatorHandObj.transform.localRotation.x <= -0.02868863f){
                    // Odd values 1, 3 and 5 pick rock sets 1, 2 and 3 in turn.
                    if(EcuvatorCarFillHandSandCounter == 1){
                        if(Stone1DropBool){
                            // Build indices 22 and 31 skip only the falling sand prefab. The
                            // bucket still empties and the rock set still appears.
                            if (SceneManager.GetActiveScene().buildIndex != 22 && SceneManager.GetActiveScene().buildIndex != 31)
                            {
                                GameObject obj = Instantiate(SandPrefab, SandDropPosition.transform.position, SandDropPosition.transform.rotation);
                                // Each spawned sand clump is removed 4.5 seconds after it appears.
                                Destroy(obj.gameObject, 4.5f);
                            }
                            
                            EcuvatorSandPickFillHandSand.SetActive(false);
                            StaticRockSet1.SetActive(true);
                            SwitchToBtn.SetActive(true);
                            Stone1DropBool = false;
                        }
                    }else if(EcuvatorCarFillHandSandCounter == 3){
                        if(Stone2DropBool){
                            if (SceneManager.GetActiveScene().buildIndex != 22 && SceneManager.GetActiveScene().buildIndex != 31)
                            {
                                GameObject obj = Instantiate(SandPrefab, SandDropPosition.transform.position, SandDropPosition.transform.rotation);
                                Destroy(obj.gameObject, 4.5f);
                            }
                            
                            EcuvatorSandPickFillHandSand.SetActive(false);
                            StaticRockSet2.SetActive(true);
                            SwitchToBtn.SetActive(true);
                            Stone2DropBool = false;

                        }
                        
                    }else if(EcuvatorCarFillHandSandCounter == 5){
                         if(Stone3DropBool){
                            if (SceneManager.GetActiveScene().buildIndex != 22 && SceneManager.GetActiveScene().buildIndex != 31)
                            {
                                GameObject obj = Instantiate(SandPrefab, SandDropPosition.transform.position, SandDropPosition.transform.rotation);
                                Destroy(obj.gameObject, 4.5f);
                            }
                            
                            EcuvatorSandPickFillHandSand.SetActive(false);
                            StaticRockSet3.SetActive(true);
                            SwitchToBtn.SetActive(true);
                            Stone3DropBool = false;

                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Tag comparisons are exact strings. A collider with another tag changes neither flag.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if(other.tag == "SandObj"){
            SandPick_Bool = true;
        }
        if(other.tag == "SandDropObj"){
            SandDrop_Bool = true;
        }
    }
    private void OnTriggerExit(Collider other) {
         if(other.tag == "SandObj"){
            SandPick_Bool = false;
        }
         if(other.tag == "SandDropObj"){
            SandDrop_Bool = false;
        }
    }
    /// <summary>
    /// Each press advances one step. Odd results show the loaded model in the car hand and hide the
    /// pick collider. Even results 2 and 4 do the reverse. Result 6 sets LevelClear and hides the
    /// button holder.
    /// </summary>
    public void CarControlsBtnClick(){
        GameManagerzz.MobileControlCounter = 1;
        SandDropPoint1AreaCollider.SetActive(false);
        ExcuvatorCarControls.SetActive(true);
        SandPick_Bool = false;
        SandDrop_Bool = false;
        // The increment happens before the branches, so the first press gives 1, the carry state.
        EcuvatorCarFillHandSandCounter ++;
        if(EcuvatorCarFillHandSandCounter == 0){
            EcuvatorCarFillHandSand.SetActive(false);
            SandPickCollider.SetActive(true);
        }else if(EcuvatorCarFillHandSandCounter == 1){
            EcuvatorCarFillHandSand.SetActive(true);
            SandPickCollider.SetActive(false);

        }else if(EcuvatorCarFillHandSandCounter == 2){
            EcuvatorCarFillHandSand.SetActive(false);
            SandPickCollider.SetActive(true);
        }else if(EcuvatorCarFillHandSandCounter == 3){
            EcuvatorCarFillHandSand.SetActive(true);
            SandPickCollider.SetActive(false);
        }else if(EcuvatorCarFillHandSandCounter == 4){
            EcuvatorCarFillHandSand.SetActive(false);
            SandPickCollider.SetActive(true);
            // At 4 the second drop area is hidden, because its drop is done.
            SandDropPoint2AreaCollider2.SetActive(false);
        }else if(EcuvatorCarFillHandSandCounter == 5){
            EcuvatorCarFillHandSand.SetActive(true);
            SandPickCollider.SetActive(false);
        }else if(EcuvatorCarFillHandSandCounter == 6){
            GameManagerzz.LevelClear = true; 
            EcuvatorCarFillHandSand.SetActive(false);
            SandPickCollider.SetActive(false);
            SandDropPoint3AreaCollider3.SetActive(false);
            ButtonCheckObject.SetActive(false);
        }
        // The car panel takes the pick panel's pose before the pick panel is hidden, so the
        // buttons appear in the same screen spot.
        ExcuvatorCarControls.transform.position = ExcuvatorPickControls.transform.position;
        ExcuvatorCarControls.transform.rotation = ExcuvatorPickControls.transform.rotation;
        ExcuvatorPickControls.SetActive(false);
        // The first drop collider is enabled on every press. The second is enabled only at 3 and
        // the third only at 5. The null checks skip any that are unassigned.
        if(SandDropCollider != null){
            SandDropCollider.SetActive(true);
        }
        if(EcuvatorCarFillHandSandCounter == 3){
            if(SandDropCollider2 != null){
                SandDropCollider2.SetActive(true);
            }
        }
         if(EcuvatorCarFillHandSandCounter == 5){
            if(SandDropCollider3 != null){
                SandDropCollider3.SetActive(true);
            }
        }
        // Hidden until the next successful pick or drop shows it again.
        SwitchToBtn.SetActive(false);
    }
}
