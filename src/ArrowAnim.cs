/*
 * Moves this object back and forth between Target1 and Target2 at speed units per second. counter
 * selects the current leg.
 */
using UnityEngine;

public class ArrowAnim : MonoBehaviour {

	public Transform Target1;
	public Transform Target2;
	public float speed;
	int counter;
	// Use this for initialization
	void Start () {
		counter = 1;
	}
	// Update is called once per frame
	void Update () 
	{
		if(counter==1)
		{
			float step =  speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Target1.position, step);   
			
		}
		// MoveTowards never overshoots, so the position lands on the target. The leg flips and the
		// next leg starts moving in the same frame.
		if(transform.position==Target1.position)
		{
			counter=2; 
		}
		if(counter==2)
		{
			float step =  speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Target2.position, step);   
			
		}
		if(transform.position==Target2.position)
		{
			counter=1; 
		}
		
			
			
	}
}
