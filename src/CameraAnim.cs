/*
 * Turns this object about its vertical axis to face Target1 while counter is 1. Turning stops once
 * its position equals Target1's.
 */
using UnityEngine;

public class CameraAnim : MonoBehaviour {

	public Transform Target1;
	public float speed;
	int counter;
	
	Transform _me;
	// Use this for initialization
	void Start () 
	{
		counter = 1;
		if(!_me)
			_me=transform;
	}
	// Update is called once per frame
	void Update () 
	{
		if(counter==1 && Target1!=null)
		{
			// A factor of deltaTime * 9 eases the turn; the next line zeroes pitch and roll.
			_me.rotation=Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9);
			_me.eulerAngles=new Vector3(0,_me.eulerAngles.y,0);
		}
		if(Target1!=null && transform.position==Target1.position)
		{
			counter=2; 
		}
		
			
			
	}
}
