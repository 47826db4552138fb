/*
 * Collects every Text in this object's children into txts at start and logs the array.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialTestt : MonoBehaviour
{
	public GameObject Socialbtn;

	public Text SocialStatus;

	public Text[] txts;

	private void Start()
	{
		txts = gameObject.GetComponentsInChildren<Text>();
		Debug.Log(txts);
	}

	private void LateUpdate()
	{
	}
}
