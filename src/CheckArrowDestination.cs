/*
 * Each frame, shows each destination arrow only while its destination exists and is active in the
 * hierarchy; a missing destination hides its arrow.
 */
using UnityEngine;

public class CheckArrowDestination : MonoBehaviour {

    public GameObject Destination1;
    public GameObject Destination2;
    public GameObject DestinationArrow1;
    public GameObject DestinationArrow2;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // A destroyed Unity object compares equal to null, and activeInHierarchy is false when any
        // parent is inactive, so either case hides the arrow.
        if (Destination1 != null)
        {
            if (Destination1.activeInHierarchy == true)
            {
                DestinationArrow1.SetActive(true);
            }
            else
            {
                DestinationArrow1.SetActive(false);
            }
        }
        else
        {
            DestinationArrow1.SetActive(false);
        }


        if (Destination2 != null)
        {
            if (Destination2.activeInHierarchy == true)
            {
                DestinationArrow2.SetActive(true);
            }
            else
            {
                DestinationArrow2.SetActive(false);
            }
        }
        else
        {
            DestinationArrow2.SetActive(false);
        }
    }
    
}
