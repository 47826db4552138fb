/*
 * Reads the saved cash once at start and shows it as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{
    public Text cashTxt;
    private int cash;
    void Start()
    {
        cash = PlayerPrefManager.GetCash();
        cashTxt.text = string.Empty + cash;
    }

}
