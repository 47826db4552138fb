/*
 * While frontCamera is active, eases this object's local rotation toward 160 degrees about Y.
 * Otherwise it snaps both this object and the camera back to zero.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

    public GameObject frontCamera;
    public float speed;

    // Update is called once per frame
    void Update () {
        if (frontCamera.activeInHierarchy)
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0f, 160f, 0f), speed * Time.deltaTime);

        }
        else
        {
            transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
            frontCamera.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }
}
