/*
 * A coroutine refreshes a frame-rate label, and OnGUI draws it in a fixed rectangle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FpsCounter : MonoBehaviour {

    float count;
    private string label = string.Empty;
    // Use this for initialization
    IEnumerator Start()
    {
        GUI.depth = 2;
        while (true)
        {
            if (Time.timeScale == 1)
            {
                yield return new WaitForSeconds(0.1f);
                // This uses only the last frame's delta. For example, 0.02 s gives 50. Each loop
                // waits 0.1 s and then 0.5 s.
                count = (1 / Time.deltaTime);
                label = "FPS :" + (Mathf.Round(count));
            }
            else
            {
                // Any time scale other than exactly 1 shows "Pause".
                label = "Pause";
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
   
	void OnGUI()
    {
        GUI.Label(new Rect(50, 300, 100, 25), label);
    }
}
