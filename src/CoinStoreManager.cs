/*
 * Shows the store's purchased state by polling saved PlayerPrefs flags every frame in LateUpdate.
 * For each purchase whose flags all equal 1, it shows that purchase's "purchased" label and makes
 * its button non-interactable. Nothing here ever reverses this.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinStoreManager : MonoBehaviour
{
    public Button noAdsBtn, unlockAllTrucksBtn, unlockAllLevelsBtn, unlockAllLevelsAndTruckBtn;
    public GameObject noAdsPurchasedText, unlockAllTrucksPurchasedText, unlockAllLevelsPurchasedText, unlockAllLevelsAndTrucksPurchasedText;

    void Start()
    {
        
    }

    private void LateUpdate()
    {
        if (PlayerPrefs.GetInt("NoAdsPurchase") == 1)
        {
            noAdsPurchasedText.SetActive(true);
            noAdsBtn.interactable = false;
        }

        // "All trucks" counts as bought only when Car2 through Car5 are each flagged 1. A missing
        // key reads as 0, so a single unflagged car keeps the button active.
        if (PlayerPrefs.GetInt("Car2Unlocked") == 1 && PlayerPrefs.GetInt("Car3Unlocked") == 1 && PlayerPrefs.GetInt("Car4Unlocked") == 1 && PlayerPrefs.GetInt("Car5Unlocked") == 1)
        {
            unlockAllTrucksPurchasedText.SetActive(true);
            unlockAllTrucksBtn.interactable = false;
        }

        if (PlayerPrefs.GetInt("UnlockAllLevel") == 1)
        {
            unlockAllLevelsPurchasedText.SetActive(true);
            unlockAllLevelsBtn.interactable = false;
        }

        if (PlayerPrefs.GetInt("UnlockAllLevel") == 1 && PlayerPrefs.GetInt("Car2Unlocked") == 1 && PlayerPrefs.GetInt("Car3Unlocked") == 1 && PlayerPrefs.GetInt("Car4Unlocked") == 1 && PlayerPrefs.GetInt("Car5Unlocked") == 1)
        {
            unlockAllLevelsAndTrucksPurchasedText.SetActive(true);
            unlockAllLevelsAndTruckBtn.interactable = false;
        }
    }
}
