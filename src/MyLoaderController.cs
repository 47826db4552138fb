/*
 * Hides arrows1 and shows arrows2 when a collider tagged StonePick enters this trigger.
 */
using UnityEngine;

public class MyLoaderController : MonoBehaviour
{

    public GameObject arrows1;
    public GameObject arrows2;

    private void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "StonePick")
        {
            arrows1.SetActive(false);
            arrows2.SetActive(true);
        }
    }

}
