/*
 * Shows or hides the three gear buttons every frame from the shared
 * GameManagerzz.MobileControlCounter: they are visible when it is zero and hidden otherwise. Start
 * hides all three so none shows before the first Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EcuvatorButtonsCheck : MonoBehaviour
{
    public GameObject GearButton1;
    public GameObject GearButton2;
    public GameObject GearButton3;
    // Start is called before the first frame update
    void Start()
    {
        GearButton1.SetActive(false);
        GearButton2.SetActive(false);
        GearButton3.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // In the scene with build index 8, GearButton1 is never touched after Start, so it stays
        // hidden while buttons 2 and 3 follow the counter.
        if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            if (GameManagerzz.MobileControlCounter == 0)
            {
                GearButton2.SetActive(true);
                GearButton3.SetActive(true);
            }
            else
            {
                GearButton2.SetActive(false);
                GearButton3.SetActive(false);
            }
        }
        else
        {
            if (GameManagerzz.MobileControlCounter == 0)
            {
                GearButton1.SetActive(true);
                GearButton2.SetActive(true);
                GearButton3.SetActive(true);
            }
            else
            {
                GearButton1.SetActive(false);
                GearButton2.SetActive(false);
                GearButton3.SetActive(false);
            }
        }
    }
}
