/*
 * Once counter is 1, plays animation state 1 and walks the model to Target1, then on arrival
 * enables PickingControllerObj and sets counter to 2.
 */
using UnityEngine;
public class FamilyAnim : MonoBehaviour
{
    public Transform Target1;
    public float speed;
   
    public int counter;
    public Animator ModelAnim;
    private Transform _me;
    public GameObject PickingControllerObj;

    // Start is called before the first frame update
    void Start()
    {
        if (!_me)
        {
            _me = transform;
        }

        ModelAnim.SetInteger("Anim",0);
        
    }

    // Update is called once per frame
    void Update()
    {
        if (counter==1)
        {
            ModelAnim.SetInteger("Anim", 1);
            // While counter stays 1, each frame queues another Move 1.65 s later, so walking
            // begins after that delay and advances one step per queued call.
            Invoke("Move", 1.65f);
        }

        if (transform.transform.position==Target1.position)
        {
            PickingControllerObj.SetActive(true);
            // Leaving 1 stops new Move calls being queued.
            counter = 2;
            
        }
        
    }

   
     
     
    void Move()
    {
       
        float step = speed * Time.deltaTime; // calculate distance to move
        transform.position = Vector3.MoveTowards(transform.position, Target1.position, step);
        
        _me.rotation = Quaternion.Slerp(_me.rotation,Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9f);
		// Keeps only yaw so the model never tilts toward a higher or lower target.
		_me.eulerAngles = new Vector3(0f, _me.eulerAngles.y, 0f);
    }
}
