/*
 * Lets the player step through seven language panels with next and previous buttons, and saves
 * each choice. Start loads the saved index into i, shows that panel and enables the buttons by
 * position. Each step hides the current panel, shows its neighbour, saves the new index and raises
 * isCheck.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageChanger : MonoBehaviour
{
    public Button nextBtn;
    public Button prevBtn;
    public GameObject[] langs;

    /// <summary>
    /// Static, so one language index from 0 to 6 is shared by every instance and can be read by
    /// other scripts.
    /// </summary>
    public static int i;
    private int j;

    public static bool isCheck;

    // Start is called before the first frame update
    void Start()
    {
        j = 0;
        InitialControls();
    }

    private void InitialControls()
    {
        // Cleared on load, so isCheck only becomes true after the player changes language.
        isCheck = false;

        i = PlayerPrefManager.GetLangauge();

        langs[i].SetActive(true);
        if (i == 0)
        {
            prevBtn.interactable = false;
            nextBtn.interactable = true;
        }
        else if (i == 6)
        {
            prevBtn.interactable = true;
            nextBtn.interactable = false;
        }
        else
        {
            prevBtn.interactable = true;
            nextBtn.interactable = true;
        }
    }

    public void NextLang()
    {
        if (i <= 6)
        {
            langs[i].SetActive(false);
            i++;
            langs[i].SetActive(true);
            prevBtn.interactable = true;
        }
        if (i == 6)
        {
            nextBtn.interactable = false;
        }
        else
        {
            nextBtn.interactable = true;
        }

        PlayerPrefManager.SetLanguage(i);

        isCheck = true;

    }

    public void PeviousLang()
    {
        if (i >= 0)
        {
            langs[i].SetActive(false);
            i--;
            langs[i].SetActive(true);
            nextBtn.interactable = true;
        }
        if (i == 0)
        {
            prevBtn.interactable = false;
        }
        else
        {
            prevBtn.interactable = true;
        }

        PlayerPrefManager.SetLanguage(i);

        isCheck = true;
    }
}
