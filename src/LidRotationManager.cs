/*
 * Swings this object toward -90 degrees about its local X axis once the truck is unloading, then
 * raises the static isLidOpened flag.
 */
using UnityEngine;

public class LidRotationManager : MonoBehaviour
{
    public static bool isLidOpened;

    int counter;
    // Start is called before the first frame update
    void Start()
    {
        isLidOpened = false;
        counter = 0;
    }

    void LateUpdate()
    {
        RotateDoor();
    }

    void RotateDoor()
    {
        if (TruckUnloader.isUnloadedPosition)
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(-90f, 0f, 0f), 1.1f * Time.deltaTime);
        }
        // This compares the quaternion's x component, not degrees; the target's x is about -0.707.
        if (transform.localRotation.x <= -0.7f)
        {
            isLidOpened = true;
        }
    }
}
