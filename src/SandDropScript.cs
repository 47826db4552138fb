/*
 * Runs the sand-dump sequence when the truck trailer is in the trigger. The click switches to the
 * animation camera and freezes the trailer. Update then tilts the drop object, and after 7.5 s
 * moves the sand model toward Target1 while spawning sand prefabs and shrinking two sand meshes.
 * Once the model arrives the object tilts back, and ControlsTrue later swaps in a static sand copy
 * and restores the car camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SandDropScript : MonoBehaviour
{
    public GameObject truckTempPosition;
    public GameObject TruckTrailer;
    public GameObject SandDropBtn;
    bool SandDropBtnBool;
    bool fillsand;
    public GameObject SandDropObject;
    public GameObject Sand3dModel;
    bool fillsandonGround;
    public Transform Target1;
    public GameObject SandDropParticles;
    public GameObject SandDropReduce;
    public Transform SandDropReduceTarget;
    public GameObject SandConeReduce;
    public GameObject SandPrefab;
    public GameObject SandDropPosition;
    /// <summary>
    /// Tilt speed in degrees per second. At 15, the drop object turns about 112 degrees in the 7.5
    /// s before DelayBool fires, and about the same back afterwards.
    /// </summary>
    private float speed = 15.0f;
    private float SandMovespeed = 0.5f;
    private float SandParticleMovespeed = 0.2f;
    /// <summary>
    /// Starting x scales of the two shrinking sand meshes. They are lowered while the sand model
    /// moves and applied at the end of every Update.
    /// </summary>
    float ReduceValue = 3.877229f;
    float ConeReduceValue = 1.369405f;
    public Camera CarCamera;
    public Camera AnimationCamera;
    public GameObject SandStatic;
    bool SandStaticBool = true;
    public GameObject SandDropCollider;
    public GameObject LevelClearCollider;
    public GameObject ParkMsg;
    public GameObject Hand1;
    // Use this for initialization
    void Start()
    {
        SandDropBtn.SetActive(false);
        SandDropBtnBool = false;
        SandDropParticles.SetActive(false);
        CarCamera.enabled = true;
        AnimationCamera.enabled = false;
        SandStatic.SetActive(false);
        SandStaticBool = true;
        ParkMsg.SetActive(false);
        Sand3dModel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (fillsand)
        {
            SandDropObject.transform.Rotate(-Vector3.right * Time.deltaTime * speed);
            // Invoke is called on every frame while fillsand is true. The first call fires about
            // 7.5 s after the click, and each later call repeats the same assignments.
            Invoke("DelayBool", 7.5f);

        }
        if (fillsandonGround)
        {
            float step = SandMovespeed * Time.deltaTime;
            float step1 = SandParticleMovespeed * Time.deltaTime;

            // MoveTowards never overshoots, so the model lands on Target1 and the equality check
            // below becomes true. At 0.5 units per second, a 3-unit gap takes 6 s.
            Sand3dModel.transform.position = Vector3.MoveTowards(Sand3dModel.transform.position, Target1.position, step);
            SandDropReduce.transform.position = Vector3.MoveTowards(SandDropReduce.transform.position, SandDropReduceTarget.position, step1);

            if (Sand3dModel.transform.position != Target1.transform.position)
            {
                // Example: over 2 s of travel, ReduceValue falls from about 3.877 to 2.977 and
                // ConeReduceValue from about 1.369 to 1.169.
                ReduceValue -= 0.45f * Time.deltaTime;
                ConeReduceValue -= 0.1f * Time.deltaTime;
                // One prefab is spawned per frame during travel and each is destroyed 4.5 s later,
                // so the number alive grows with frame rate.
                GameObject instance = Instantiate(SandPrefab, SandDropPosition.transform.position, SandDropPosition.transform.rotation);
                Destroy(instance.gameObject, 4.5f);
            }

            if (Sand3dModel.transform.position == Target1.transform.position)
            {
                SandDropReduce.SetActive(false);
                SandConeReduce.SetActive(false);
                if (SandStaticBool)
                {
                    SandDropObject.transform.Rotate(Vector3.right * Time.deltaTime * speed);
                }
                // This is scheduled again on every frame at the target until ControlsTrue clears
                // fillsandonGround. SandStaticBool makes its swap, camera and control lines run once.
                Invoke("ControlsTrue", 7.5f);

            }
        }


        SandDropReduce.transform.localScale = new Vector3(ReduceValue, 1, 7.164972f);
        SandConeReduce.transform.localScale = new Vector3(ConeReduceValue, 2.083765f, 1.738412f);

        if (SandDropBtnBool)
        {
            SandDropBtn.SetActive(false);
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // SandDropBtnBool is set by the click and never cleared, so the trigger stops toggling the
        // button for the rest of the scene.
        if (SandDropBtnBool == false)
        {
            if (other.tag == "PlayerTruckTrailer")
            {
                SandDropBtn.SetActive(true);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (SandDropBtnBool == false)
        {
            if (other.tag == "PlayerTruckTrailer")
            {
                SandDropBtn.SetActive(false);
            }
        }
    }

    public void SandDropBtnClick()
    {
        if (SceneManager.GetActiveScene().buildIndex == 28)
        {
            GameObject.FindGameObjectWithTag("PlayerTruckTrailer").transform.position = truckTempPosition.transform.position;
            GameObject.FindGameObjectWithTag("PlayerTruckTrailer").transform.rotation = truckTempPosition.transform.rotation;
        }
        GameManagerzz.MobileControlCounter = 0;
        CarCamera.enabled = false;
        AnimationCamera.enabled = true;
        fillsand = true;
        Sand3dModel.SetActive(true);
        SandDropBtn.SetActive(false);
        SandDropBtnBool = true;
        // A kinematic trailer is not moved by physics during the animation; only the non-28 branch
        // of ControlsTrue turns this off again.
        TruckTrailer.GetComponent<Rigidbody>().isKinematic = true;
    }

    void DelayBool()
    {
        SandDropParticles.SetActive(true);
        fillsand = false;
        fillsandonGround = true;
    }

    void ControlsTrue()
    {
        if (SandStaticBool)
        {
            if (SceneManager.GetActiveScene().buildIndex == 28)
            {
                SandStatic.SetActive(true);
                SandStatic.transform.position = Sand3dModel.transform.position;
                SandStatic.transform.rotation = Sand3dModel.transform.rotation;
                Sand3dModel.SetActive(false);
                SandStaticBool = false;
                GameManagerzz.LevelClear = true;

            }
            else
            {
                SandStatic.SetActive(true);
                SandStatic.transform.position = Sand3dModel.transform.position;
                SandStatic.transform.rotation = Sand3dModel.transform.rotation;
                Sand3dModel.SetActive(false);
                SandStaticBool = false;
                TruckTrailer.GetComponent<Rigidbody>().isKinematic = false;
                LevelClearCollider.SetActive(true);
                ParkMsg.SetActive(true);

            }

            GameManagerzz.MobileControlCounter = 1;
            CarCamera.enabled = true;
            AnimationCamera.enabled = false;
            SandDropCollider.SetActive(false);
            fillsandonGround = false;
        }

    }

}
