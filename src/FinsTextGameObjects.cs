/*
 * A component whose only hook, the per-frame update, is empty, so it does nothing.
 */
using UnityEngine;

public class FinsTextGameObjects : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
    }
}
