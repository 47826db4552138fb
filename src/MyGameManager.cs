/*
 * Sets graphics quality from device memory, turns on the saved truck in certain scenes, and
 * manages the choice among four mobile driving controls. Awake applies the quality level before
 * Start runs. Start reads the saved control index from the PlayerPrefs key ControlSelect and
 * highlights its button. SetControls, called from the UI, saves a new choice, swaps all four
 * button sprites and switches the RCC mobile controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MyGameManager : MonoBehaviour
{

    public GameObject[] truck;

    public Sprite selectorImage;
    public Sprite normalImage;
    //1
    public GameObject tilt;
    //2
    public GameObject steering;
    //3
    public GameObject arrow;
    //4
    public GameObject joyStick;
    private int control;
    private int getQuality;

    private void Awake()
    {
        FinalQualitySettings();
    }

    // Start is called before the first frame update
    void Start()
    {
        int getSceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Only these build indices turn on a truck; in any other scene none is enabled here. The
        // saved selection indexes truck directly, so it must fall within the array.
        if ((getSceneIndex == 2) || (getSceneIndex == 3) || (getSceneIndex == 5) || (getSceneIndex == 7) || (getSceneIndex == 10) || (getSceneIndex == 13) || (getSceneIndex == 16) || (getSceneIndex == 19) || (getSceneIndex == 23) || (getSceneIndex == 25) || (getSceneIndex == 28) || (getSceneIndex == 32))
        {
            truck[PlayerPrefManager.GetTruckSelection()].SetActive(true);
        }

        // PlayerPrefs.GetInt returns 0 when the key is missing, so on a first run the steering
        // button is highlighted.
        control = PlayerPrefs.GetInt("ControlSelect");
        SettingsControlSelectorInStart(control);
    }

 

    private void FinalQualitySettings()
    {

        // systemMemorySize is in megabytes. Below 2200 gives level 0, 2200 to 3299 gives level 1,
        // and 3300 or more gives level 2; for example, 3000 MB selects level 1.
        if (SystemInfo.systemMemorySize < 1100)
        {
            QualitySettings.SetQualityLevel(0);
        }
        else if (SystemInfo.systemMemorySize >= 1100 && SystemInfo.systemMemorySize < 2200)
        {
            QualitySettings.SetQualityLevel(0);
        }
        else if (SystemInfo.systemMemorySize >= 2200 && SystemInfo.systemMemorySize < 3300)
        {
            QualitySettings.SetQualityLevel(1);
        }
        else
        {
            QualitySettings.SetQualityLevel(2);
        }

    }

    /// <summary>
    /// Only sets the selected sprite on the chosen button. It leaves the other sprites and the RCC
    /// controller as they are, and values outside 0 to 3 change nothing.
    /// </summary>
    void SettingsControlSelectorInStart(int controlsSelection)
    {
        if (controlsSelection == 1)
        {

            arrow.GetComponent<Image>().sprite = selectorImage;
        
        }
        else if (controlsSelection == 0)
        {

            steering.GetComponent<Image>().sprite = selectorImage;
  
        }
        else if (controlsSelection == 2)
        {

            tilt.GetComponent<Image>().sprite = selectorImage;
   
        }
        else if (controlsSelection == 3)
        {

            joyStick.GetComponent<Image>().sprite = selectorImage;
        
        }
    }

    /// <summary>
    /// The mapping is 0 for the steering wheel, 1 for arrow buttons with TouchScreen, 2 for tilt
    /// with Gyro, and 3 for the joystick. Each branch saves the index, highlights one button,
    /// resets the other three to normalImage and tells RCC which controller to use. Other values do
    /// nothing.
    /// </summary>
    public void SetControls(int controlsSelection)
    {

        if (controlsSelection == 1)
        {
            PlayerPrefs.SetInt("ControlSelect", 1);
            arrow.GetComponent<Image>().sprite = selectorImage;
            steering.GetComponent<Image>().sprite = normalImage;
            tilt.GetComponent<Image>().sprite = normalImage;
            joyStick.GetComponent<Image>().sprite = normalImage;

            RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);

        }
        else if (controlsSelection == 0)
        {
            PlayerPrefs.SetInt("ControlSelect", 0);
            arrow.GetComponent<Image>().sprite = normalImage;
            steering.GetComponent<Image>().sprite = selectorImage;
            tilt.GetComponent<Image>().sprite = normalImage;
            joyStick.GetComponent<Image>().sprite = normalImage;

            RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);


        }
        else if (controlsSelection == 2)
        {
            PlayerPrefs.SetInt("ControlSelect", 2);
            arrow.GetComponent<Image>().sprite = normalImage;
            steering.GetComponent<Image>().sprite = normalImage;
            tilt.GetComponent<Image>().sprite = selectorImage;
            joyStick.GetComponent<Image>().sprite = normalImage;

            RCC.SetMobileController(RCC_Settings.MobileController.Gyro);

        }
        else if (controlsSelection == 3)
        {
            PlayerPrefs.SetInt("ControlSelect", 3);
            arrow.GetComponent<Image>().sprite = normalImage;
            steering.GetComponent<Image>().sprite = normalImage;
            tilt.GetComponent<Image>().sprite = normalImage;
            joyStick.GetComponent<Image>().sprite = selectorImage;

            RCC.SetMobileController(RCC_Settings.MobileController.Joystick);
        }
    }
}
