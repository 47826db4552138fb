/*
 * A component with empty start and per-frame hooks, so it has no effect.
 */
using UnityEngine;

public class LanguageTester : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
