/*
 * Moves a blade about its local x axis while one of two on-screen buttons is held, between fixed
 * limits on the rotation's quaternion x component. The button handlers only set flags. Update
 * rotates the blade in the held direction with a speed that ramps up each frame, picks the gear
 * picture, and publishes in static RotationBladeBool whether the blade is near the upper limit.
 * Each press also starts a short timer that hides a hint hand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CatterpillarBladeMove : MonoBehaviour {

    /// <summary>
    /// Degrees per second for down and up; each gains 2 per frame while its direction moves and
    /// drops to 0 when neither does.
    /// </summary>
    float speed;
    float speed2;
    /// <summary>
    /// Down is tested first, so while ActiobBool is set the up branch is skipped entirely.
    /// </summary>
    bool ActiobBool;
    bool ActiobBool2;
    bool isGearImage1;
    bool isGearImage2;
    public GameObject ForwardImage;
    public GameObject NeutralImage;
    public GameObject ReverseImage;
    public static bool RotationBladeBool;
    public GameObject Hand1;
    public GameObject Hand2;
    /// <summary>
    /// Hint timers started by the up and down presses; the counters rise at three times real time
    /// and fire at 2, about 0.67 s.
    /// </summary>
    bool starter;
    bool downstarter;
    float counter;
    float counterdown;
    // Use this for initialization
    void Start () {
        ActiobBool = false;
        ActiobBool2 = false;
        isGearImage1 = false;
        isGearImage2 = false;
        speed = 0f;
        speed2 = 0f;
        NeutralImage.SetActive(true);
        ForwardImage.SetActive(false);
        ReverseImage.SetActive(false);
        RotationBladeBool = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The upward stop at -0.004921379 lies above this threshold, so a fully raised blade reads
        // true. A blade at the lower stop, -0.005367468, reads false.
        if (transform.localRotation.x > -0.00494379f)
        {
            RotationBladeBool = true;
        }
        else
        {
            RotationBladeBool = false;
        }

        if (ActiobBool == true)
        {
            // Rotation uses the speed from the previous frame's ramp, so the first frame of a
            // press turns by zero. The limit test after rotating ends movement on the overshooting
            // frame.
            if (transform.localRotation.x > -0.005367468f)
            {
                ActiobBool2 = false;
                isGearImage1 = true;
                transform.Rotate(-Vector3.right * Time.deltaTime * speed);
                if (transform.localRotation.x <= -0.005367468f)
                {
                    ActiobBool = false;
                    isGearImage1 = false;
                }
            }

        }
        else if (ActiobBool2 == true)
        {
            if (transform.localRotation.x < -0.004921379f)
            {
                ActiobBool = false;
                isGearImage2 = true;
                transform.Rotate(Vector3.right * Time.deltaTime * speed2);
                if (transform.localRotation.x >= -0.004921379f)
                {
                    ActiobBool2 = false;
                    isGearImage2 = false;
                }
            }

        }






        // Ramp example: after 30 held frames at 60 fps, speed is 60, turning the blade 1 degree
        // that frame. Down shows the reverse picture and up shows the forward one.
        if (isGearImage1)
        {
            speed += 2f;
            NeutralImage.SetActive(false);
            ForwardImage.SetActive(false);
            ReverseImage.SetActive(true);
        }
        else if (isGearImage2)
        {
            speed2 += 2f;
            NeutralImage.SetActive(false);
            ForwardImage.SetActive(true);
            ReverseImage.SetActive(false);
        }
        else
        {
            speed = 0f;
            speed2 = 0f;
            NeutralImage.SetActive(true);
            ForwardImage.SetActive(false);
            ReverseImage.SetActive(false);
        }

        if(starter == true)
        {
            
                counter +=    Time.deltaTime *3;
                if (counter >= 2)
                 {                     
                    // In build index 15 the hand stays visible, but the timer still stops and
                    // writes its flag.
                    if (SceneManager.GetActiveScene().buildIndex != 15)
                     {
                  Hand1.SetActive(false);                 
                     }
                counter = 0;
                starter = false;
                PlayerPrefs.SetInt("bladfingeringup", 0);
              }
        }
        if (downstarter == true)
        {

            counterdown +=Time.deltaTime *3;
            if (counterdown >= 2)
            {
                if (SceneManager.GetActiveScene().buildIndex != 15)
                {
                    Hand2.SetActive(false);
                }
                counterdown = 0;
                downstarter = false;
                PlayerPrefs.SetInt("bladfingeringDown", 0);
            }
        }

    }

    /// <summary>
    /// Releasing clears both flags, so Update's last branch zeroes both speeds and shows the
    /// neutral picture.
    /// </summary>
    public void NewDownBtnClickUp()
    {
        ActiobBool = false;
        isGearImage1 = false;
    }
    public void NewDownBtnClickDown()
    {

        ActiobBool = true;
        downstarter = true;
        PlayerPrefs.SetInt("bladfingeringup", 1);

    }

    public void
        NewUpBtnClickUp()
    {
        ActiobBool2 = false;
        isGearImage2 = false;
    }
    public void NewUPBtnClickDown()
    {

        ActiobBool2 = true;
        starter = true;
        PlayerPrefs.SetInt("bladfingeringDown", 1);

    }

}
