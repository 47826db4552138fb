/*
 * Drop zone for the first tree. When an object tagged ExcuvatorTag enters, it shows the drop
 * button. The click swaps the carried tree for a free-standing one detached from its parent,
 * enables the second tree's pick colliders, switches the arrows back to picking and disables this
 * zone.
 */
using UnityEngine;

public class TreeDropCollider : MonoBehaviour
{
	public GameObject TreeDropBtn;

	public GameObject TreeChild;

	public GameObject TreeDrop;

	public GameObject TreePickCollider2;

	public GameObject TreePick2AreaCollider2;

	public bool Tree2PickBool;

	public GameObject ArrowPick;

	public GameObject ArrowDrop;

	private void Start()
	{
		TreeDropBtn.SetActive(false);
		TreeChild.SetActive(true);
		TreeDrop.SetActive(false);
		TreePick2AreaCollider2.SetActive(false);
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
		TreeDrop.transform.parent = null;
		TreeChild.SetActive(false);
		TreePickCollider2.SetActive(true);
		TreePick2AreaCollider2.SetActive(true);
		ArrowPick.SetActive(true);
		ArrowDrop.SetActive(false);
		// Set true here and never cleared by this script.
		Tree2PickBool = true;
		TreeDropBtn.SetActive(false);
		gameObject.SetActive(false);
	}
}
