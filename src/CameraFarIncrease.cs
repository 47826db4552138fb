/*
 * Sets the assigned camera's far clip plane when a collider tagged PlayerTruckTrailer enters this
 * trigger, choosing 350, 250 or 150 from the device's system memory.
 */
using UnityEngine;

public class CameraFarIncrease : MonoBehaviour
{
public Camera MainCam;
    void Start()
    {
        
    }

   
    void Update()
    {
     
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "PlayerTruckTrailer")
        {
        // systemMemorySize is in megabytes, and both tests are strict, so exactly 3072 MB gets 250
        // and exactly 2048 MB gets 150.
        if (SystemInfo.systemMemorySize > 3072)
        {
            MainCam.farClipPlane = 350f;
        }
        else if(SystemInfo.systemMemorySize > 2048)
            {
            MainCam.farClipPlane = 250f;
            }
        else                  
        MainCam.farClipPlane = 150f;
          }
    }

}
