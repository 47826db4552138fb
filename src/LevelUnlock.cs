/*
 * Shows or hides padlock objects on a level-select screen according to per-level unlock flags kept
 * in PlayerPrefs. Start writes every level flag to 1 when a global unlock flag is set, and
 * separately hides the city rescue lock. Update then reads the flags for levels 2 through 31 every
 * frame and sets each lock object's active state from them. A flag written by any other code
 * therefore shows up on the next frame, without a scene reload. PlayerPrefs is the only state
 * shared with the rest of the game, and the lock fields only mirror it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level 1 has no lock field and no key here, so this component never locks it. Every field below
/// must be assigned in the Inspector, because Update calls SetActive on all of them each frame and
/// an unassigned one throws there.
/// </summary>
public class LevelUnlock : MonoBehaviour
{
    public GameObject LockLevel2;
    public GameObject LockLevel3;
    public GameObject LockLevel4;
    public GameObject LockLevel5;
    public GameObject LockLevel6;
    public GameObject LockLevel7;
    public GameObject LockLevel8;
    public GameObject LockLevel9;
    public GameObject LockLevel10;
    public GameObject LockLevel11;
    public GameObject LockLevel12;
    public GameObject LockLevel13;
    public GameObject LockLevel14;
    public GameObject LockLevel15;
    public GameObject LockLevel16;
    public GameObject LockLevel17;
    /// <summary>
    /// Occupies the level 18 slot: Update drives it from the UnlockedLevel18 key, and Start also
    /// hides it from the citymodeunlock key.
    /// </summary>
    public GameObject LockCityRescueMode;
    public GameObject LockLevel19;
    public GameObject LockLevel20;
    public GameObject LockLevel21;
    public GameObject LockLevel22;
    public GameObject LockLevel23;
    public GameObject LockLevel24;
    public GameObject LockLevel25;
    public GameObject LockLevel26;
    public GameObject LockLevel27;
    public GameObject LockLevel28;
    public GameObject LockLevel29;
    public GameObject LockLevel30;
    public GameObject LockLevel31;


    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh install skips this branch. Only the exact
        // value 1 triggers the bulk unlock, which stores the 30 per-level keys before Update reads
        // them on the first frame.
        if(PlayerPrefs.GetInt("UnlockAllLevel") == 1){
            unlockAllLevels();
        }

        // Update sets this same object from UnlockedLevel18 every frame, starting with the first
        // one. After Start, the lock's visible state therefore follows that key rather than
        // citymodeunlock.
        if(PlayerPrefs.GetInt("citymodeunlock") == 1){
            LockCityRescueMode.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Each block maps one key to one lock: the value 1 hides the lock, and anything else shows
        // it. For example, a missing key reads as 0 and a stored 2 fails the equality test, so
        // both leave the lock active. Both branches are written every frame, so setting a key back
        // to 0 relocks the level on screen as well.
        if (PlayerPrefs.GetInt("UnlockedLevel2") == 1)
        {
            LockLevel2.SetActive(false);
        }
        else
        {
            LockLevel2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel3") == 1)
        {
            LockLevel3.SetActive(false);
        }
        else
        {
            LockLevel3.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel4") == 1)
        {
            LockLevel4.SetActive(false);
        }
        else
        {
            LockLevel4.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel5") == 1)
        {
            LockLevel5.SetActive(false);
        }
        else
        {
            LockLevel5.SetActive(true);
        }


        if (PlayerPrefs.GetInt("UnlockedLevel6") == 1)
        {
            LockLevel6.SetActive(false);
        }
        else
        {
            LockLevel6.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel7") == 1)
        {
            LockLevel7.SetActive(false);
        }
        else
        {
            LockLevel7.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel8") == 1)
        {
            LockLevel8.SetActive(false);
        }
        else
        {
            LockLevel8.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel9") == 1)
        {
            LockLevel9.SetActive(false);
        }
        else
        {
            LockLevel9.SetActive(true);
        }


        if (PlayerPrefs.GetInt("UnlockedLevel10") == 1)
        {
            LockLevel10.SetActive(false);
        }
        else
        {
            LockLevel10.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel11") == 1)
        {
            LockLevel11.SetActive(false);
        }
        else
        {
            LockLevel11.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel12") == 1)
        {
            LockLevel12.SetActive(false);
        }
        else
        {
            LockLevel12.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel13") == 1)
        {
            LockLevel13.SetActive(false);
        }
        else
        {
            LockLevel13.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel14") == 1)
        {
            LockLevel14.SetActive(false);
        }
        else
        {
            LockLevel14.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel15") == 1)
        {
            LockLevel15.SetActive(false);
        }
        else
        {
            LockLevel15.SetActive(true);
        }


        if (PlayerPrefs.GetInt("UnlockedLevel16") == 1)
        {
            LockLevel16.SetActive(false);
        }
        else
        {
            LockLevel16.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel17") == 1)
        {
            LockLevel17.SetActive(false);
        }
        else
        {
            LockLevel17.SetActive(true);
        }

        // The key number and the field name differ here: level 18's flag drives
        // LockCityRescueMode, and there is no LockLevel18 field.
        if (PlayerPrefs.GetInt("UnlockedLevel18") == 1)
        {
            LockCityRescueMode.SetActive(false);
        }
        else
        {
            LockCityRescueMode.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel19") == 1)
        {
            LockLevel19.SetActive(false);
        }
        else
        {
            LockLevel19.SetActive(true);
        }
        if (PlayerPrefs.GetInt("UnlockedLevel20") == 1)
        {
            LockLevel20.SetActive(false);
        }
        else
        {
            LockLevel20.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel21") == 1)
        {
            LockLevel21.SetActive(false);
        }
        else
        {
            LockLevel21.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel22") == 1)
        {
            LockLevel22.SetActive(false);
        }
        else
        {
            LockLevel22.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel23") == 1)
        {
            LockLevel23.SetActive(false);
        }
        else
        {
            LockLevel23.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel24") == 1)
        {
            LockLevel24.SetActive(false);
        }
        else
        {
            LockLevel24.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel25") == 1)
        {
            LockLevel25.SetActive(false);
        }
        else
        {
            LockLevel25.SetActive(true);
        }


        if (PlayerPrefs.GetInt("UnlockedLevel26") == 1)
        {
            LockLevel26.SetActive(false);
        }
        else
        {
            LockLevel26.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel27") == 1)
        {
            LockLevel27.SetActive(false);
        }
        else
        {
            LockLevel27.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel28") == 1)
        {
            LockLevel28.SetActive(false);
        }
        else
        {
            LockLevel28.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel29") == 1)
        {
            LockLevel29.SetActive(false);
        }
        else
        {
            LockLevel29.SetActive(true);
        }

        if (PlayerPrefs.GetInt("UnlockedLevel30") == 1)
        {
            LockLevel30.SetActive(false);
        }
        else
        {
            LockLevel30.SetActive(true);
        }

        // Level 31 is the last key checked. Adding a level means a new field, a block here and a
        // line in unlockAllLevels, all using the same key string.
        if (PlayerPrefs.GetInt("UnlockedLevel31") == 1)
        {
            LockLevel31.SetActive(false);
        }
        else
        {
            LockLevel31.SetActive(true);
        }
    }


    /// <summary>
    /// Public, so other components can call it as well as Start. It writes 1 to UnlockedLevel2
    /// through UnlockedLevel31, 30 keys in all, and changes no lock object directly; the next
    /// Update hides them. It touches neither citymodeunlock nor UnlockAllLevel.
    /// </summary>
    public void unlockAllLevels(){
        PlayerPrefs.SetInt("UnlockedLevel2", 1);
        PlayerPrefs.SetInt("UnlockedLevel3", 1);
        PlayerPrefs.SetInt("UnlockedLevel4", 1);
        PlayerPrefs.SetInt("UnlockedLevel5", 1);
        PlayerPrefs.SetInt("UnlockedLevel6", 1);
        PlayerPrefs.SetInt("UnlockedLevel7", 1);
        PlayerPrefs.SetInt("UnlockedLevel8", 1);
        PlayerPrefs.SetInt("UnlockedLevel9", 1);
        PlayerPrefs.SetInt("UnlockedLevel10", 1);
        PlayerPrefs.SetInt("UnlockedLevel11", 1);
        PlayerPrefs.SetInt("UnlockedLevel12", 1);
        PlayerPrefs.SetInt("UnlockedLevel13", 1);
        PlayerPrefs.SetInt("UnlockedLevel14", 1);
        PlayerPrefs.SetInt("UnlockedLevel15", 1);
        PlayerPrefs.SetInt("UnlockedLevel16", 1);
        PlayerPrefs.SetInt("UnlockedLevel17", 1);
        // UnlockedLevel18 is written like the others, and through Update it hides
        // LockCityRescueMode.
        PlayerPrefs.SetInt("UnlockedLevel18", 1);
        PlayerPrefs.SetInt("UnlockedLevel19", 1);
        PlayerPrefs.SetInt("UnlockedLevel20", 1);
        PlayerPrefs.SetInt("UnlockedLevel21", 1);
        PlayerPrefs.SetInt("UnlockedLevel22", 1);
        PlayerPrefs.SetInt("UnlockedLevel23", 1);
        PlayerPrefs.SetInt("UnlockedLevel24", 1);
        PlayerPrefs.SetInt("UnlockedLevel25", 1);
        PlayerPrefs.SetInt("UnlockedLevel26", 1);
        PlayerPrefs.SetInt("UnlockedLevel27", 1);
        PlayerPrefs.SetInt("UnlockedLevel28", 1);
        PlayerPrefs.SetInt("UnlockedLevel29", 1);
        PlayerPrefs.SetInt("UnlockedLevel30", 1);
        PlayerPrefs.SetInt("UnlockedLevel31", 1);
    }
}
