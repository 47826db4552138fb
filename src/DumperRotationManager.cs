/*
 * While LidRotationManager.isLidOpened is true, eases this object's local rotation toward -75
 * degrees about x. It sets GameManagerzz.LevelClear once quaternion x reaches -0.54.
 */
using UnityEngine;

public class DumperRotationManager : MonoBehaviour {
    int counter;

    // Use this for initialization
    void Start () {
        counter = 0;
    }

    // Update is called once per frame
    void Update() {
        if (LidRotationManager.isLidOpened)
        {
            RotateDoor();
        }
    }

    void RotateDoor()
    {
        // The blend factor 0.1 × deltaTime is about 0.0017 per frame at 60 fps, so the approach is
        // slow and gets slower as it closes in.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(-75, 0, 0), 0.1f * Time.deltaTime);

        if (transform.localRotation.x <= -0.54f)
        {
            GameManagerzz.LevelClear = true;
        }
    }
}
