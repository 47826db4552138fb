/*
 * Runs a paint shop of thirty swatch indices, 0 to 29, and keeps purchases and cash in
 * PlayerPrefManager. At start, UnlockedColors hides the lock overlay of each swatch whose stored
 * purchase marker is present. BuyColor is driven by a button index: it takes a price off the cash,
 * saves the new cash and a marker, and hides the lock. PickColorOnClick paints an unlocked
 * swatch's colour onto the truck chosen by the static MyMenu.i, then moves that index's marker and
 * label beside the swatch. Update shows only the marker and label pair for MyMenu.i on each frame,
 * so all five pairs depend on that one index.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyColorPicker : MonoBehaviour
{
    //Referring to trucks
    public GameObject[] truck;
    
    //Refferring to Locks
    public GameObject[] locks;

    //First truck select
    public GameObject colorSel;
    /// <summary>
    /// Each colorSel and slecetedText pair belongs to one MyMenu.i value, 0 to 4 in declaration
    /// order. Update toggles the pair and PickColorOnClick moves it.
    /// </summary>
    public GameObject slecetedText;

    //Second truck select
    public GameObject colorSel2;
    public GameObject slecetedText2;

    //Third truck select
    public GameObject colorSel3;
    public GameObject slecetedText3;

    //Forth truck select
    public GameObject colorSel4;
    public GameObject slecetedText4;

    //Fifth truck select
    public GameObject colorSel5;
    public GameObject slecetedText5;

    //Not Enogh Money
    public GameObject notEnoughCashText;
    /// <summary>
    /// Rewritten with the remaining balance after each successful purchase in BuyColor.
    /// </summary>
    public Text cashText;
    private int textChecker;

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once, so purchases saved in earlier sessions hide their locks before the
        // first frame is drawn.
        UnlockedColors();
    }

    // Update is called once per frame
    void Update()
    {
       
        // Each of the five blocks shows its marker and label only when MyMenu.i equals its number,
        // 0 to 4, and hides them otherwise, so at most one pair is visible. A value outside 0 to 4
        // hides all five. This runs every frame, so a change to MyMenu.i elsewhere shows up on the
        // next frame without any call into this class.
        if (MyMenu.i == 0)
        {
            colorSel.SetActive(true);
            slecetedText.SetActive(true);
        }
        else
        {
            colorSel.SetActive(false);
            slecetedText.SetActive(false);
        }

        if (MyMenu.i == 1)
        {
            colorSel2.SetActive(true);
            slecetedText2.SetActive(true);
        }
        else
        {
            colorSel2.SetActive(false);
            slecetedText2.SetActive(false);
        }

        if (MyMenu.i == 2)
        {
            colorSel3.SetActive(true);
            slecetedText3.SetActive(true);
        }
        else
        {
            colorSel3.SetActive(false);
            slecetedText3.SetActive(false);
        }

        if (MyMenu.i == 3)
        {
            colorSel4.SetActive(true);
            slecetedText4.SetActive(true);
        }
        else
        {
            colorSel4.SetActive(false);
            slecetedText4.SetActive(false);
        }

        // Last pair, for MyMenu.i equal to 4.
        if (MyMenu.i == 4)
        {
            colorSel5.SetActive(true);
            slecetedText5.SetActive(true);
        }
        else
        {
            colorSel5.SetActive(false);
            slecetedText5.SetActive(false);
        }
       
    }
    /// <summary>
    /// Takes a swatch index from 0 to 29. The price depends only on the index's position within its
    /// group of six, (index mod 6 + 1) × 100: indices 0, 6, 12, 18 and 24 cost 100, and indices 5,
    /// 11, 17, 23 and 29 cost 600. A purchase goes through only when cash covers the price and the
    /// Lock child of the button B1 to B6 at that same position is still active. Otherwise no branch
    /// matches and nothing changes, and that includes any index outside 0 to 29.
    /// </summary>
    public void BuyColor(int index)
    {
        // Affordability is checked against the stored cash, not against the text cashText
        // currently shows.
        int currentCash = PlayerPrefManager.GetCash();
        // Logs the balance read before any deduction.
        Debug.Log("Cash : "+currentCash);

        /*1*/
        if (index == 0 && currentCash >= 100 && GameObject.Find("B1").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            // Because && short-circuits, GameObject.Find runs only when the index matches and the
            // cash suffices. Example: with 450 cash, index 3 costs 400 and leaves 50, while index
            // 5 costs 600, matches no branch and changes nothing. The >= test lets cash reach
            // exactly 0 but never go below it here.
            currentCash = currentCash - 100;
            // Concatenating with string.Empty turns the int into its decimal text for the label.
            cashText.text = string.Empty + currentCash;
            // The new balance is written back to storage, where it outlasts the scene and is what
            // the next BuyColor call reads.
            PlayerPrefManager.SetRemCash(currentCash);
            // Index 0 stores the marker -1 under key "-1", while the other indices store their own
            // number under their own key. UnlockedColors checks exactly this pair, so the two
            // sides must change together.
            PlayerPrefManager.SetColorBuy(-1, "-1");
            // This hides the overlay at the same array position as the purchased index.
            locks[0].SetActive(false);
            // GetComponentInChildren returns the first Text found on B1 or its descendants, and
            // that Text is the one relabelled.
            GameObject.Find("B1").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 1 && currentCash >= 200 && GameObject.Find("B2").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            // The same steps as index 0, at price 200. From here on, each index saves its own
            // number as both the value and the key.
            currentCash = currentCash - 200;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(1, "1");
            locks[1].SetActive(false);
            GameObject.Find("B2").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 2 && currentCash >= 300 && GameObject.Find("B3").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 300;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(2, "2");
            locks[2].SetActive(false);
            GameObject.Find("B3").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 3 && currentCash >= 400 && GameObject.Find("B4").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 400;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(3, "3");
            locks[3].SetActive(false);
            GameObject.Find("B4").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 4 && currentCash >= 500 && GameObject.Find("B5").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 500;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(4, "4");
            locks[4].SetActive(false);
            GameObject.Find("B5").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 5 && currentCash >= 600 && GameObject.Find("B6").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 600;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(5, "5");
            locks[5].SetActive(false);
            GameObject.Find("B6").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        /*2*/
        else if (index == 6 && currentCash >= 100 && GameObject.Find("B1").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            // Indices 6 to 11 repeat the 100 to 600 price ladder. They check and relabel the same
            // buttons B1 to B6 as indices 0 to 5, but hide their own lock entries, 6 to 11.
            currentCash = currentCash - 100;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(6, "6");
            locks[6].SetActive(false);
            GameObject.Find("B1").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 7 && currentCash >= 200 && GameObject.Find("B2").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 200;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(7, "7");
            locks[7].SetActive(false);
            GameObject.Find("B2").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 8 && currentCash >= 300 && GameObject.Find("B3").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 300;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(8, "8");
            locks[8].SetActive(false);
            GameObject.Find("B3").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 9 && currentCash >= 400 && GameObject.Find("B4").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 400;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(9, "9");
            locks[9].SetActive(false);
            GameObject.Find("B4").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 10 && currentCash >= 500 && GameObject.Find("B5").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 500;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(10, "10");
            locks[10].SetActive(false);
            GameObject.Find("B5").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 11 && currentCash >= 600 && GameObject.Find("B6").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 600;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(11, "11");
            locks[11].SetActive(false);
            GameObject.Find("B6").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        /*3*/
        else if (index == 12 && currentCash >= 100 && GameObject.Find("B1").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            // Indices 12 to 17 follow the same pattern, with lock entries 12 to 17 and keys "12"
            // to "17".
            currentCash = currentCash - 100;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(12, "12");
            locks[12].SetActive(false);
            GameObject.Find("B1").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 13 && currentCash >= 200 && GameObject.Find("B2").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 200;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(13, "13");
            locks[13].SetActive(false);
            GameObject.Find("B2").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 14 && currentCash >= 300 && GameObject.Find("B3").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 300;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(14, "14");
            locks[14].SetActive(false);
            GameObject.Find("B3").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 15 && currentCash >= 400 && GameObject.Find("B4").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 400;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(15, "15");
            locks[15].SetActive(false);
            GameObject.Find("B4").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 16 && currentCash >= 500 && GameObject.Find("B5").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 500;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(16, "16");
            locks[16].SetActive(false);
            GameObject.Find("B5").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 17 && currentCash >= 600 && GameObject.Find("B6").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 600;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(17, "17");
            locks[17].SetActive(false);
            GameObject.Find("B6").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        // 4
        else if (index == 18 && currentCash >= 100 && GameObject.Find("B1").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            // Indices 18 to 23 use the same ladder and the same buttons, with lock entries and
            // keys 18 to 23.
            currentCash = currentCash - 100;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(18, "18");
            locks[18].SetActive(false);
            GameObject.Find("B1").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 19 && currentCash >= 200 && GameObject.Find("B2").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 200;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(19, "19");
            locks[19].SetActive(false);
            GameObject.Find("B2").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 20 && currentCash >= 300 && GameObject.Find("B3").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 300;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(20, "20");
            locks[20].SetActive(false);
            GameObject.Find("B3").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 21 && currentCash >= 400 && GameObject.Find("B4").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 400;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(21, "21");
            locks[21].SetActive(false);
            GameObject.Find("B4").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 22 && currentCash >= 500 && GameObject.Find("B5").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 500;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(22, "22");
            locks[22].SetActive(false);
            GameObject.Find("B5").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 23 && currentCash >= 600 && GameObject.Find("B6").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 600;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(23, "23");
            locks[23].SetActive(false);
            GameObject.Find("B6").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        // 5
        else if (index == 24 && currentCash >= 100 && GameObject.Find("B1").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            // Indices 24 to 29 end the chain. Index 29 is the highest, which is why locks must
            // hold 30 entries.
            currentCash = currentCash - 100;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(24, "24");
            locks[24].SetActive(false);
            GameObject.Find("B1").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 25 && currentCash >= 200 && GameObject.Find("B2").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 200;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(25, "25");
            locks[25].SetActive(false);
            GameObject.Find("B2").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 26 && currentCash >= 300 && GameObject.Find("B3").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 300;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(26, "26");
            locks[26].SetActive(false);
            GameObject.Find("B3").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 27 && currentCash >= 400 && GameObject.Find("B4").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 400;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(27, "27");
            locks[27].SetActive(false);
            GameObject.Find("B4").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 28 && currentCash >= 500 && GameObject.Find("B5").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 500;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(28, "28");
            locks[28].SetActive(false);
            GameObject.Find("B5").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
        else if (index == 29 && currentCash >= 600 && GameObject.Find("B6").transform.Find("Lock").gameObject.activeInHierarchy)
        {
            currentCash = currentCash - 600;
            cashText.text = string.Empty + currentCash;
            PlayerPrefManager.SetRemCash(currentCash);
            PlayerPrefManager.SetColorBuy(29, "29");
            locks[29].SetActive(false);
            GameObject.Find("B6").GetComponentInChildren<Text>().text = "UNLOCKED";
        }
    }
    /// <summary>
    /// Restores lock state from storage. Each of the 30 checks hides locks[n] only when the value
    /// stored under n's key string equals n, which is what BuyColor saved. The checks are
    /// independent ifs, so any mix of purchases is restored. A lock is only ever hidden here, never
    /// shown again.
    /// </summary>
    void UnlockedColors()
    {
        /*1*/
        if (PlayerPrefManager.GetColorBuy("-1") == -1)
        {
            // Index 0 uses key "-1" and expects -1, matching BuyColor's SetColorBuy(-1, "-1").
            locks[0].SetActive(false);
        }
        // From index 1 on, the key is the index as text and the expected value is the index
        // itself.
        if (PlayerPrefManager.GetColorBuy("1") == 1)
        {
            locks[1].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("2") == 2)
        {
            locks[2].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("3") == 3)
        {
            locks[3].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("4") == 4)
        {
            locks[4].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("5") == 5)
        {
            locks[5].SetActive(false);
        }

        /*2*/
        if (PlayerPrefManager.GetColorBuy("6") == 6)
        {
            // The second group keeps the same rule: key "6" must hold 6 for locks[6] to open.
            locks[6].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("7") == 7)
        {
            locks[7].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("8") == 8)
        {
            locks[8].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("9") == 9)
        {
            locks[9].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("10") == 10)
        {
            locks[10].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("11") == 11)
        {
            locks[11].SetActive(false);
        }
        /*3*/
        if (PlayerPrefManager.GetColorBuy("12") == 12)
        {
            // The third group covers lock entries 12 to 17.
            locks[12].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("13") == 13)
        {
            locks[13].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("14") == 14)
        {
            locks[14].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("15") == 15)
        {
            locks[15].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("16") == 16)
        {
            locks[16].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("17") == 17)
        {
            locks[17].SetActive(false);
        }
        /*4*/
        if (PlayerPrefManager.GetColorBuy("18") == 18)
        {
            // The fourth group covers lock entries 18 to 23.
            locks[18].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("19") == 19)
        {
            locks[19].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("20") == 20)
        {
            locks[20].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("21") == 21)
        {
            locks[21].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("22") == 22)
        {
            locks[22].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("23") == 23)
        {
            locks[23].SetActive(false);
        }
        /*5*/
        if (PlayerPrefManager.GetColorBuy("24") == 24)
        {
            // The fifth group covers lock entries 24 to 29.
            locks[24].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("25") == 25)
        {
            locks[25].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("26") == 26)
        {
            locks[26].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("27") == 27)
        {
            locks[27].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("28") == 28)
        {
            locks[28].SetActive(false);
        }
        if (PlayerPrefManager.GetColorBuy("29") == 29)
        {
            locks[29].SetActive(false);
        }
    }
    /// <summary>
    /// Called from a swatch button, with the swatch passed in as obj. obj needs a child named Lock,
    /// an Image whose colour is the swatch colour, a child Text, and a parent with a RectTransform.
    /// If the swatch's Lock is still active, the truck stays unchanged and only notEnoughCashText
    /// is shown.
    /// </summary>
    public void PickColorOnClick(GameObject obj)
    {
        // activeInHierarchy is false when Lock or any of its parents is inactive, so a hidden Lock
        // counts as unlocked.
        if (obj.transform.Find("Lock").gameObject.activeInHierarchy == false)
        {
            // Writing sharedMaterial changes the material asset itself, so every renderer using
            // that material takes the colour, not just this truck. MyMenu.i selects which truck's
            // material is written.
            truck[MyMenu.i].GetComponent<Renderer>().sharedMaterial.color = obj.GetComponent<Image>().color;
            // The marker is placed relative to the swatch's parent, not the swatch, so the
            // parent's anchoredPosition is the reference point.
            RectTransform RT = obj.transform.parent.GetComponent<RectTransform>();
            // The swatch's own caption is hidden once it has been picked.
            obj.GetComponentInChildren<Text>().enabled = false;
            // Only the pair for the current MyMenu.i moves. The other pairs keep their last
            // positions, and Update shows them again when their index is selected.
            if (MyMenu.i == 0)
            {
                // Example: with the swatch parent at (120, 40), the marker goes to (120, -30), 70
                // below, and the label to (120, 328), 288 above. These line up with the swatch
                // only when the marker and the swatch parent share the same anchoring and parent
                // space.
                colorSel.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, -70);
                slecetedText.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, +288);


            }
            else if (MyMenu.i == 1)
            {
                colorSel2.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, -70);
                slecetedText2.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, 288);
            }
            else if (MyMenu.i == 2)
            {
                colorSel3.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, -70);
                slecetedText3.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, 288);

            }

            else if (MyMenu.i == 3)
            {
                colorSel4.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, -70);
                slecetedText4.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, 288);
            }
            else if (MyMenu.i == 4)
            {
                colorSel5.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, -70);
                slecetedText5.GetComponent<RectTransform>().anchoredPosition = RT.anchoredPosition + new Vector2(0, 288);
            }
        }
        else
        {
            // Reaching this line means the swatch is still locked. The object is only switched on
            // here, and nothing in this method switches it off again.
            notEnoughCashText.SetActive(true);
        }

    }
}
