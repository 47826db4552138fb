/*
 * Hides its own object five seconds after each time it becomes active.
 */
using UnityEngine;

public class DisableVideoDialogue : MonoBehaviour {

    void OnEnable () {
        Invoke("DlayOff", 5);
	}

    void DlayOff()
    {
        gameObject.SetActive(false);
    }
}
