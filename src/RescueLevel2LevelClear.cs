/*
 * Trigger zone that shows a level-clear button while the crawler is inside. The click swaps the
 * drivable crawler for its temp copy at the same pose and sets the static LevelClear flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RescueLevel2LevelClear : MonoBehaviour {
    
    public GameObject LevelClearBtn;
    public GameObject CatterpillarControl;
    public GameObject CatterpillarTemp;

    public static bool LevelClear;

	void Start () {
        LevelClearBtn.SetActive(false); 
        // The flag is static and survives scene loads, so each scene start clears it.
        LevelClear = false;
	}
	
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "CatterpillarTag")
        {
            LevelClearBtn.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "CatterpillarTag")
        {
            LevelClearBtn.SetActive(false);
        }
    }

    public void LevelClearBtnClick()
    {
        CatterpillarTemp.SetActive(true);
        CatterpillarTemp.transform.position = CatterpillarControl.transform.position;
        CatterpillarTemp.transform.rotation = CatterpillarControl.transform.rotation;
        CatterpillarControl.SetActive(false);
        LevelClear = true;
        LevelClearBtn.SetActive(false);
        Destroy(this.gameObject,0.5f);
    }

}
