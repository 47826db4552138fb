/*
 * Flies the object freely. Movement axes translate it, mouse movement turns it, and the scroll
 * wheel rolls it, all scaled by frame time. Holding Left Shift multiplies every rate by 10.
 */
using UnityEngine;

public class MouseFreeFly : MonoBehaviour {
    float moveFactor;
    float rotFactor;
    Vector3 lookAngle;

    public MouseFreeFly() {
        moveFactor = 5.0f;
        rotFactor = 20.0f;
        lookAngle = Vector3.zero;
    }

	void Start () {}
	
	void Update () {
        float focus = 1;
	        // shift für high speed
        if (Input.GetKey(KeyCode.LeftShift))
        {
            focus = 10;
        }

        // Movement uses the local frame. For example, Horizontal 1 × 0.02 s × 5 × 10 (with Shift)
        // moves 1 unit that frame.
        float left_r = Input.GetAxis("Horizontal") * Time.deltaTime * moveFactor * focus;
        float forw_b = Input.GetAxis("Vertical") * Time.deltaTime * moveFactor * focus;

        // Mouse Y is negated before becoming the pitch about local x.
        float up_down = -Input.GetAxis("Mouse Y") * Time.deltaTime * rotFactor * focus;
        float left_right = Input.GetAxis("Mouse X") * Time.deltaTime * rotFactor * focus;

        // The extra ×100 makes the wheel's small axis values produce a useful roll about local z.
        float wheelDelta = Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime * rotFactor * 100 * focus;

        lookAngle.y = left_right;
        lookAngle.x = up_down;
        lookAngle.z = wheelDelta;

        transform.Rotate(lookAngle, Space.Self);
        transform.Translate(left_r, 0, forw_b);

	}
}
