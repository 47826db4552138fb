/*
 * Sets the static LevelClear flag when the truck trailer enters the trigger; in the scene with
 * build index 3, the excavator container also counts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class RescueLevel1Clear : MonoBehaviour {
    
    public static bool LevelClear;
    

	void Start () {
        // Static fields outlive scene loads, so the flag is reset every time this scene starts.
        LevelClear = false;
	}

	void Update () {
		
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerTruckTrailer")
        {
            LevelClear = true;
        }

        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            if (other.tag == "ExcuvatorContainerTag")
            {
                LevelClear = true;
            }
        }
        
    }
    
}
