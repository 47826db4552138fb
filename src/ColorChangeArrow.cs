/*
 * Cycles this object's material colour through white, red, blue, yellow and green, changing every
 * half second, in LateUpdate.
 */
using UnityEngine;

public class ColorChangeArrow : MonoBehaviour {

    int colourNum;
    int Speed = 2;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void LateUpdate()
    {
        // Time.time × 2, floored, counts half-seconds, and modulo 5 picks the colour. Example: at
        // 3.7 s, floor(7.4) = 7 and 7 % 5 = 2, giving blue.
        colourNum = Mathf.FloorToInt(Time.time* Speed) % 5;
        switch (colourNum)
        {
            case 0:
                // Renderer.material gives this renderer its own material instance, so other
                // objects sharing the material keep their colour.
                gameObject.GetComponent<Renderer>().material.color = Color.white;
                break;
            case 1:
                gameObject.GetComponent<Renderer>().material.color = Color.red;
                break;
            case 2:
                gameObject.GetComponent<Renderer>().material.color = Color.blue;
                break;
            case 3:
                gameObject.GetComponent<Renderer>().material.color = Color.yellow;
                break;
            case 4:
                gameObject.GetComponent<Renderer>().material.color = Color.green;
                break;
            default:
                gameObject.GetComponent<Renderer>().material.color = Color.white;
                break;

        }
    }
}
