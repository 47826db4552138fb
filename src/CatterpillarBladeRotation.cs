/*
 * Tilts a blade about its local x axis between fixed quaternion-x limits while a down or up button
 * is held. The speed ramps and the gear pictures switch in the same way as the blade mover. Each
 * frame it publishes whether the blade is tipped far enough to drop its load, in static
 * StoneDropBool and, inverted, in StoneDropPoint.isDropped. In build index 6 only, the presses
 * also drive a two-step hint: the down press swaps the first hand for the second, and the up press
 * hides the second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CatterpillarBladeRotation : MonoBehaviour {

    float speed;
    float speed2;
    bool ActiobBool;
    bool ActiobBool2;
    bool isGearImage1;
    bool isGearImage2;
    public GameObject ForwardImage;
    public GameObject NeutralImage;
    public GameObject ReverseImage;
    public static bool StoneDropBool;
    public GameObject hand1;
    public GameObject hand2;
    /// <summary>
    /// Hint timers rise at three times real time and fire at 3, so each takes about one second.
    /// </summary>
    bool starter;
    bool Starterdown;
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
        StoneDropBool = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Started by the down press: after one second hand1 hides and hand2 appears to prompt the
        // up press.
        if (starter == true)
        {

            counter += Time.deltaTime * 3;
            if (counter >= 3)
            {
                hand1.SetActive(false);
                hand2.SetActive(true);
                counter = 0;
                starter = false;
                PlayerPrefs.SetInt("bladfingeringup", 1);
            }
        }
        if (Starterdown == true)
        {

            counterdown += Time.deltaTime * 3;
            if (counterdown >= 3)
            {
                hand2.SetActive(false);
                counterdown = 0;
                Starterdown = false;
                PlayerPrefs.SetInt("bladfingeringup", 1);
            }
        }

            // Movement stops once x reaches -0.26, so this reads true only if the final frame's
            // step carries x to -0.2602105 or lower. Example: stopping at -0.2601 leaves it false.
            // The log line runs every frame while tipped.
            if (transform.localRotation.x <= -0.2602105f)
        {
            StoneDropPoint.isDropped = false;
            Debug.Log("Dropped");
            StoneDropBool = true;

        }
        else
        {
            StoneDropPoint.isDropped = true;
            StoneDropBool = false;
        }
        // Down is tested first; while its flag is set the up branch never runs. The first frame of
        // a press rotates by zero because speed is still 0 from the reset branch.
        if (ActiobBool == true)
        {
            if (transform.localRotation.x > -0.26f)
            {
                ActiobBool2 = false;
                isGearImage1 = true;
                transform.Rotate(-Vector3.right * Time.deltaTime * speed);
                if (transform.localRotation.x <= -0.26f)
                {
                    ActiobBool = false;
                    isGearImage1 = false;
                }
            }

        }
        else if (ActiobBool2 == true)
        {
            // The upper stop is a tiny positive x, so raising ends just past level, on the frame
            // that crosses it.
            if (transform.localRotation.x < 0.00000001112419f)
            {
                ActiobBool = false;
                isGearImage2 = true;
                transform.Rotate(Vector3.right * Time.deltaTime * speed2);
                if (transform.localRotation.x >= 0.00000001112419f)
                {
                    ActiobBool2 = false;
                    isGearImage2 = false;
                }
            }

        }






        // Ramp example: after 30 held frames at 60 fps, speed is 60, turning the blade 1 degree
        // that frame.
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

    }

    public void NewDownBtnClickUp()
    {
        ActiobBool = false;
        isGearImage1 = false;
    }
    /// <summary>
    /// Both press handlers write the same PlayerPrefs value; only the hint timers differ between
    /// them.
    /// </summary>
    public void NewDownBtnClickDown()
    {
        ActiobBool = true;
        if (Application.loadedLevel == 6)
        {
            starter = true;
        }
        PlayerPrefs.SetInt("bladfingeringup", 1);
    }

    public void NewUPBtnClickUp()
    {
        ActiobBool2 = false;
        isGearImage2 = false;
    }
    public void NewUPBtnClickDown()
    {
        ActiobBool2 = true;
        if (Application.loadedLevel == 6)
        {
            Starterdown = true;
        }
        PlayerPrefs.SetInt("bladfingeringup", 1);
    }
}
