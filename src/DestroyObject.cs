/*
 * Removes its own GameObject 6.5 seconds after Start by scheduling DestroyMsg with Invoke.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("DestroyMsg",6.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void DestroyMsg()
    {
        Destroy(gameObject);
    }
}
