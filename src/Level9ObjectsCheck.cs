/*
 * Counts button presses and reveals the level-clear collider when the second press arrives.
 */
using UnityEngine;

public class Level9ObjectsCheck : MonoBehaviour
{
    public int counter;
    public GameObject LevelClearCollider;
    // Start is called before the first frame update
    void Start()
    {
        LevelClearCollider.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Counter Value:" + counter);
    }
    public void TreeDropBtnClick()
    {
        counter = counter + 1;
        // Exact equality means only the second press activates it, and later presses leave it
        // active without change.
        if (counter == 2)
        {
            LevelClearCollider.SetActive(true);
        }
    }
}
