// Stands in for the vehicle physics package (RCC: RCC, RCC_Settings, RCC_Camera,
// RCC_CarControllerV3). A plain stand-in: no vehicle physics, it only keeps what src hands it.
using UnityEngine;

public class RCC_Settings
{
    public enum MobileController { TouchScreen, SteeringWheel, Gyro, Joystick }
}

public static class RCC
{
    // The last controller passed to SetMobileController, for tests to read.
    public static RCC_Settings.MobileController MobileController;

    public static void SetMobileController(RCC_Settings.MobileController controller)
    {
        MobileController = controller;
    }
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
}
