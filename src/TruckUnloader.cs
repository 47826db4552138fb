/*
 * Reports through a static flag whether a "PlayerTruckTrailer" object is inside this trigger.
 * LidRotationManager opens the lid while it is set; Start resets it.
 */
using UnityEngine;

public class TruckUnloader : MonoBehaviour
{
    public static bool isUnloadedPosition;
    void Start()
    {
        isUnloadedPosition = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerTruckTrailer")
        {
            isUnloadedPosition = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "PlayerTruckTrailer")
        {
            isUnloadedPosition = false;
        }
    }
}
