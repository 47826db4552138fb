/*
 * Tracks how many times the blade trigger has touched each of three tagged holes, and swaps each
 * hole's Static, Press and Crater objects to show how far it is filled. OnTriggerEnter only raises
 * the counters, capped at three. Update reads the counters every frame to set the visuals, and
 * once all three reach three it sets the shared GameManagerzz.LevelClear flag and hides the drop
 * arrows. ParkMsg and LevelClearCollider are only hidden at Start.
 */
using UnityEngine;

public class BladeSurfaceStaright : MonoBehaviour
{
    /// <summary>
    /// Fill stage of hole 1, from 0 (untouched) to 3 (filled); the hole 2 and hole 3 counters work
    /// the same way.
    /// </summary>
    private int Hole1counter;
    private int Hole2counter;
    private int Hole3counter;
    public GameObject Hole1Static;
    public GameObject Hole1Press;
    public GameObject Hole1Crater;
    public GameObject Hole2Static;
    public GameObject Hole2Press;
    public GameObject Hole2Crater;
    public GameObject Hole3Static;
    public GameObject Hole3Press;
    public GameObject Hole3Crater;
    public GameObject ParkMsg;
    public GameObject LevelClearCollider;
    /// <summary>
    /// Guards the level-clear block so it runs once instead of on every frame after all holes are
    /// full.
    /// </summary>
    private bool ParkMsgBool = true;
    public GameObject ParkingArrows;
    public GameObject DropArrows;
    // Start is called before the first frame update
    void Start()
    {
        Hole1Static.SetActive(true);
        Hole1Press.SetActive(false);
        Hole1Crater.SetActive(true);
        Hole2Static.SetActive(true);
        Hole2Press.SetActive(false);
        Hole2Crater.SetActive(true);
        Hole3Static.SetActive(true);
        Hole3Press.SetActive(false);
        Hole3Crater.SetActive(true);
        ParkMsg.SetActive(false);
        LevelClearCollider.SetActive(false);
        ParkMsgBool = true;
    }

    // Update is called once per frame
    void Update()
    {
        // All three counters must equal exactly 3; because OnTriggerEnter caps them at 3, this
        // stays true from the last fill onward.
        if(Hole1counter == 3 && Hole2counter == 3 && Hole3counter == 3 && ParkMsgBool == true)
        {
            GameManagerzz.LevelClear = true;
            DropArrows.SetActive(false);
            ParkMsgBool = false;
        }
        // Maps a stage to visuals; for example, counter 2 hides Static and Crater and shows Press,
        // and counter 3 hides all three objects.
        if (Hole1counter == 0)
        {
            Hole1Static.SetActive(true);
            Hole1Press.SetActive(false);
            Hole1Crater.SetActive(true);
        }
        else if (Hole1counter == 1)
        {
            Hole1Static.SetActive(false);
            Hole1Press.SetActive(true);
        }
        else if (Hole1counter == 2)
        {
            Hole1Static.SetActive(false);
            Hole1Press.SetActive(true);
            Hole1Crater.SetActive(false);
        }
        else if (Hole1counter == 3)
        {
            Hole1Static.SetActive(false);
            Hole1Press.SetActive(false);
            Hole1Crater.SetActive(false);
        }
        if (Hole2counter == 0)
        {
            Hole2Static.SetActive(true);
            Hole2Press.SetActive(false);
            Hole2Crater.SetActive(true);
        }
        else if (Hole2counter == 1)
        {
            Hole2Static.SetActive(false);
            Hole2Press.SetActive(true);
            Hole2Crater.SetActive(true);
        }
        else if (Hole2counter == 2)
        {
            Hole2Static.SetActive(false);
            Hole2Press.SetActive(true);
            Hole2Crater.SetActive(false);
        }
        else if (Hole2counter == 3)
        {
            Hole2Static.SetActive(false);
            Hole2Press.SetActive(false);
            Hole2Crater.SetActive(false);
        }
        if (Hole3counter == 0)
        {
            Hole3Static.SetActive(true);
            Hole3Press.SetActive(false);
            Hole3Crater.SetActive(true);
        }
        else if (Hole3counter == 1)
        {
            Hole3Static.SetActive(false);
            Hole3Press.SetActive(true);
            Hole3Crater.SetActive(true);
        }
        else if (Hole3counter == 2)
        {
            Hole3Static.SetActive(false);
            Hole3Press.SetActive(true);
            Hole3Crater.SetActive(false);
        }
        else if (Hole3counter == 3)
        {
            Hole3Static.SetActive(false);
            Hole3Press.SetActive(false);
            Hole3Crater.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // The < 3 check caps each counter, so further passes over a filled hole change nothing; a
        // collider has one tag, so one entry advances at most one hole.
        if (Hole1counter < 3 && other.gameObject.tag == "Hole1")
        {
            Hole1counter = Hole1counter + 1;
        }
        if (Hole2counter < 3 && other.gameObject.tag == "Hole2")
        {
            Hole2counter = Hole2counter + 1;
        }
        if (Hole3counter < 3 && other.gameObject.tag == "Hole3")
        {
            Hole3counter = Hole3counter + 1;
        }
    }
}
