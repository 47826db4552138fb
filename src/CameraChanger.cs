/*
 * Every frame, once the first rescue level reports cleared, replaces the playerCar reference with
 * the assigned target vehicle.
 */
using UnityEngine;

public class CameraChanger : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
    public RCC_CarControllerV3 target;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (RescueLevel1Clear.LevelClear == true)
        {
            playerCar = target;
        }
    }
}
