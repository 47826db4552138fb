/*
 * Destroys every colliding object tagged Stone. Sets GameManagerzz.LevelClear once RockSet has no
 * MeshCollider left among its children.
 */
using UnityEngine;

public class StoneDropping : MonoBehaviour
{
	public GameObject RockSet;

	public GameObject ParkMsg;

	public GameObject MoreRocksMsg;

	public GameObject LevelClearCollider;

	public GameObject ArrowDestination;

	public GameObject ArrowsBack;

	private int counter;

	private void Start()
	{
		counter = 0;
	}

	private void Update()
	{
		// By default GetComponentsInChildren skips inactive children, so disabled rocks count as
		// gone. The check runs every frame.
		if (RockSet.GetComponentsInChildren<MeshCollider>().Length == 0)
		{
			GameManagerzz.LevelClear = true;
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Stone")
		{
			if (counter <= 3)
			{
				counter++;
			}
			Destroy(other.gameObject);
		}
	}
}
