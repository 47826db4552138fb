/*
 * Runs the blade's load, carry and unload cycle. Stones hitting the blade raise a counter up to
 * 20, which drives the load meter and the pile visuals. A full blade tipped at the drop point
 * spawns a stone set and counts one delivery. Every frame, Update reads static flags from
 * StoneDropPoint, CatterpillarBladeRotation and CatterpillarBladeMove to switch cameras, freeze
 * the vehicle, move the gear buttons and show hints, with first-time hand pointers tracked in
 * PlayerPrefs. Three deliveries set GameManagerzz.LevelClear.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class BladeStonePick : MonoBehaviour
{
    /// <summary>
    /// Stones on the current load; clamped to 20, which marks the blade as full.
    /// </summary>
    private int counter;
    public GameObject StoneFull;
    public GameObject HalfFull;
    public GameObject VeryHalf;
    /// <summary>
    /// True from a full load until DelayFullBoolFalse runs 2.5 seconds after unloading; while it is
    /// true, OnCollisionEnter ignores stones.
    /// </summary>
    private bool FullBool;
    public GameObject StoneDropCollider;
    public GameObject RotationBladeButtons;
    public GameObject MoveBladeButtons;
    public Scrollbar FillFuel;
    public GameObject StoneSetPrefab;
    public GameObject StoneSetPosition;
    public GameObject ParkMsg;
    public GameObject LevelClearCollider;
    private int MissionCompletecounter;
    public GameObject DropText;
    public GameObject NotDropText;
    public Rigidbody caterPillar;
    public GameObject controls;
    public RectTransform gear1;
    public RectTransform gear2;
    public GameObject fronCam;
    public GameObject mainCam;
    public Camera MainCam;
    public Camera FrontCam;
    public GameObject BladeFullMsg;
    public GameObject BladeGroundMsg;
    public GameObject hand1;
    public GameObject hand2;
    public GameObject hand3;
    public GameObject ParkingArrow;
    public GameObject Rocks;
    public GameObject PosCubeStone;
    /// <summary>
    /// Counts loads that reached full; Rocks_bool makes each load count once, and after three loads
    /// the Rocks object is hidden.
    /// </summary>
    private int Int_Rocks;
    private bool Rocks_bool;
    public GameObject loadImage;
    public GameObject unloadImage;
    private bool LastTimelaoderImage;
    public GameObject loadFirstTimeArrows;

    private bool MissionClearBool = true;
    /// <summary>
    /// Set when the first full-blade hint fires, so later empty-blade frames show loadImage instead
    /// of the first-time arrows.
    /// </summary>
    private bool isFirstTimePick;

    // Start is called before the first frame update
    void Start()
    {
        MissionClearBool = true;
        FullBool = false;
        isFirstTimePick = false;
        RotationBladeButtons.SetActive(false);
        MoveBladeButtons.SetActive(true);
        StoneFull.SetActive(false);
        HalfFull.SetActive(false);
        VeryHalf.SetActive(false);
        DropText.SetActive(false);
        NotDropText.SetActive(false);
        ParkMsg.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Copies PosCubeStone's local position and rotation every frame, so this collider follows
        // it.
        transform.localPosition = PosCubeStone.transform.localPosition;
        transform.localRotation = PosCubeStone.transform.localRotation;

        if (Int_Rocks >= 3){
            Rocks.SetActive(false);
        }

        if (MissionClearBool && MissionCompletecounter >= 3)
        {
            GameManagerzz.LevelClear = true;
            LastTimelaoderImage = true;
            loadImage.SetActive(false);
            MissionClearBool = false;
        }
        if(FullBool)
        {
           FillFuel.size = 1;
            StoneDropCollider.SetActive(true);
        }
        // At the drop point the front camera takes over, the rigidbody turns kinematic so the
        // vehicle halts, the gear buttons move down to y -170 and the controls hide; leaving
        // reverses all of this. The bladfingeringup key is never reset here, so hand3 shows only
        // once across sessions.
        if (StoneDropPoint.DropPointBool)
        {
            Debug.Log("bladfingering_OUT" + PlayerPrefs.GetInt("bladfingeringup"));
            DropText.SetActive(true);
            mainCam.GetComponent<Camera>().enabled = false;
            fronCam.GetComponent<Camera>().enabled = true;
            caterPillar.isKinematic = true;
            gear1.anchoredPosition = new Vector2(126, -170);
            gear2.anchoredPosition = new Vector2(125, -170);
            controls.SetActive(false);
            if (PlayerPrefs.GetInt("bladfingeringup") == 0)
            {
                hand3.SetActive(true);
                PlayerPrefs.SetInt("bladfingeringup", 1);
                Debug.Log("bladfinger_IN" + PlayerPrefs.GetInt("bladfingeringup"));
            }
        }
        else
        {
            DropText.SetActive(false);
            hand3.SetActive(false);
            mainCam.GetComponent<Camera>().enabled = true;
            fronCam.GetComponent<Camera>().enabled = false;
            caterPillar.isKinematic = false;
            gear1.anchoredPosition = new Vector2(126, 158);
            gear2.anchoredPosition = new Vector2(125, 158);
            controls.SetActive(true);
        }
        // The not-here text needs a tipped, full blade away from the drop point.
        if(StoneDropPoint.DropPointBool == false  && CatterpillarBladeRotation.StoneDropBool == true && FullBool == true && counter == 20)
        {
            NotDropText.SetActive(true);
        }
        else
        {
            NotDropText.SetActive(false);
        }
        if (CatterpillarBladeMove.RotationBladeBool == true)
        {
            RotationBladeButtons.SetActive(true);
        }
        else
        {
            RotationBladeButtons.SetActive(false);
        }

        // LeftFinger goes back to 0 whenever the blade is not full away from the drop point, so
        // the unload pointer and image return on every new full load; RightFinger works the same
        // way for the blade-ground hint.
        if(FullBool == true &&  StoneDropPoint.DropPointBool == false)
        {
            BladeFullMsg.SetActive(true);
            if (PlayerPrefs.GetInt("LeftFinger") == 0)
            {
                hand1.SetActive(true);
                unloadImage.SetActive(true); 
                loadImage.SetActive(false); 
                loadFirstTimeArrows.SetActive(false);
                PlayerPrefs.SetInt("LeftFinger", 1);
                isFirstTimePick = true;
            }
        }
        else
        {
            BladeFullMsg.SetActive(false);
            unloadImage.SetActive(false);
            if (!LastTimelaoderImage) {
                if (isFirstTimePick) {
                    loadImage.SetActive(true);
                } else {
                    loadFirstTimeArrows.SetActive(true);
                }
            }
            PlayerPrefs.SetInt("LeftFinger", 0);
        }
        if(CatterpillarBladeMove.RotationBladeBool== true && FullBool == false)
        {
            BladeGroundMsg.SetActive(true);
            if (PlayerPrefs.GetInt("RightFinger") == 0)
            {
                // In the scene with build index 15, hand2 never shows, and the else branch does
                // not hide the blade-ground message.
                if (SceneManager.GetActiveScene().buildIndex != 15)
                {
                    hand2.SetActive(true);
                }
                PlayerPrefs.SetInt("RightFinger", 1);
            }
        }
        else
        {
            if (SceneManager.GetActiveScene().buildIndex != 15)
            {
                BladeGroundMsg.SetActive(false);
                hand2.SetActive(false);
            }
            PlayerPrefs.SetInt("RightFinger", 0);
        }
        if (CatterpillarBladeRotation.StoneDropBool == false)
        {
            MoveBladeButtons.SetActive(true);
        }
        else
        {
            MoveBladeButtons.SetActive(false);
        }
        // Meter bands; for example, counter 7 falls in the <= 8 band, giving size 0.6 and the half
        // pile. Bands without SetActive calls keep whichever pile an earlier band chose.
        if (counter <= 1)
        {
            FillFuel.size = 0f;
        }
        else if(counter <=2)
        {
            FillFuel.size = 0.2f;
            VeryHalf.SetActive(true);
            StoneFull.SetActive(false);
            HalfFull.SetActive(false);
        }
        else if (counter <= 3)
        {
            FillFuel.size = 0.4f;
        }
        else if (counter <= 5)
        {
            FillFuel.size = 0.5f;
        }
        else if (counter <= 8)
        {
            FillFuel.size = 0.6f;
            VeryHalf.SetActive(false);
            StoneFull.SetActive(false);
            HalfFull.SetActive(true);
        }
        else if (counter <= 12)
        {
            FillFuel.size = 0.7f;
        }
        else if (counter <= 16)
        {
            FillFuel.size = 0.8f;
        }
        else if (counter < 20)
        {
            FillFuel.size = 0.9f;
        }
        // Reaching 20 pins the counter, marks the blade full and counts this load once toward
        // Int_Rocks; from then on FullBool also enables the drop collider.
        if(counter >= 20)
        {
            FullBool = true;
            StoneFull.SetActive(true);
            VeryHalf.SetActive(false);
            HalfFull.SetActive(false);
            counter = 20;
            if (Rocks_bool == false){
                Rocks_bool = true;
                Int_Rocks++;
            }
        }


        // Unloading needs the blade tipped, full and at the drop point, and it spawns the stone
        // set, empties the blade and counts a delivery. The flags stay true for 2.5 s, but counter
        // is now 0, so this branch does not repeat.
        if(CatterpillarBladeRotation.StoneDropBool == true )
        {
            if (FullBool == true && counter == 20)
            {
                if (StoneDropPoint.DropPointBool == false)
                {

                }
            
                else
                {
                    Instantiate(StoneSetPrefab, StoneSetPosition.transform.position, StoneSetPosition.transform.rotation);
                    StoneFull.SetActive(false);
                     VeryHalf.SetActive(false);
            HalfFull.SetActive(false);
                    counter = 0;
                    MissionCompletecounter = MissionCompletecounter + 1;
                    Invoke("DelayFullBoolFalse",2.5f);
                    Rocks_bool = false;
                }
            }
        }
       
    }
    private void OnCollisionEnter(Collision other)
    {
        // Each stone touching a blade that is not full adds one and is destroyed; while FullBool
        // is true, stones are left in place.
        if(other.gameObject.tag == "stone" && FullBool == false)
        {
            counter = counter + 1;
            Debug.Log("Counter : " + counter);
            Destroy(other.gameObject);
        }

    }
    /// <summary>
    /// Clears the full flag and the shared drop-point flag together, so the next Update returns the
    /// cameras and controls to driving.
    /// </summary>
    void DelayFullBoolFalse()
    {
        FullBool = false;
        StoneDropPoint.DropPointBool = false;
    }
}
