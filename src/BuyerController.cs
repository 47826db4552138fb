/*
 * A component whose start and per-frame hooks are both empty, so it does nothing.
 */
using UnityEngine;

public class BuyerController : MonoBehaviour
{
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }
}
