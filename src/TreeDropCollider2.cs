/*
 * Final tree drop zone with the same enter/exit button handling. Its click releases the tree,
 * hides both arrows and sets GameManagerzz.LevelClear directly.
 */
using UnityEngine;

public class TreeDropCollider2 : MonoBehaviour
{
	public GameObject TreeDropBtn;

	public GameObject TreeChild;

	public GameObject TreeDrop;

	public GameObject LevelClearCollider;

	public GameObject ParkMsg;

	public GameObject ArrowPick;

	public GameObject ArrowDrop;

	private void Start()
	{
		TreeDropBtn.SetActive(false);
		TreeChild.SetActive(true);
		TreeDrop.SetActive(false);
		// LevelClearCollider and ParkMsg are hidden at start and never turned back on by this
		// script.
		LevelClearCollider.SetActive(false);
		ParkMsg.SetActive(false);
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "ExcuvatorTag")
		{
			TreeDropBtn.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "ExcuvatorTag")
		{
			TreeDropBtn.SetActive(false);
		}
	}

	public void TreeDropBtnClick()
	{
		TreeDrop.SetActive(true);
		// Clearing the parent keeps the dropped tree where it is in world space, so it stops
		// moving with its former parent.
		TreeDrop.transform.parent = null;
		TreeChild.SetActive(false);
		GameManagerzz.LevelClear = true;
		TreeDropBtn.SetActive(false);
		ArrowPick.SetActive(false);
		ArrowDrop.SetActive(false);
		gameObject.SetActive(false);
	}
}
