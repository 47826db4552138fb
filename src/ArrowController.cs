/*
 * Each frame turns this object's forward toward the object tagged "ArrowTarget" by at most speed
 * radians per second. It does nothing while no such object exists.
 */
using UnityEngine;

public class ArrowController : MonoBehaviour {
	public Transform target;
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.FindGameObjectWithTag("ArrowTarget")!=null)
		{
			target=GameObject.FindGameObjectWithTag("ArrowTarget").transform;
			
			Vector3 targetDir = target.position - transform.position;
			float step = speed * Time.deltaTime; 
			// A magnitude delta of 0 keeps the unit length of forward, so the result can feed
			// LookRotation directly.
			Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
			Debug.DrawRay(transform.position, newDir, Color.red);
			transform.rotation = Quaternion.LookRotation(newDir);
		}
	}
}
