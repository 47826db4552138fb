/*
 * Spins the object about its Y axis at 5 degrees per second.
 */
using UnityEngine;

public class rotateCube : MonoBehaviour {


    void Start()
    {

    }


    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 5f);
    }
}
