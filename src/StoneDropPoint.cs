/*
 * Reports through static flags whether a "CatterpillarTag" object is inside this trigger. The
 * flags are shared by every instance, and each Start resets both.
 */
using UnityEngine;

public class StoneDropPoint : MonoBehaviour
{
    public static bool DropPointBool;
    public static bool isDropped;
    void Start()
    {
        isDropped = false;
        DropPointBool = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "CatterpillarTag")
        {
            DropPointBool = true;
        }
        
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "CatterpillarTag")
        {
            DropPointBool = false;
        }
    }

}
