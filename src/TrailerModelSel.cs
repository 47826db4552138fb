/*
 * Shows only the truck model that matches the saved PlayerPrefs value TruckSelected, from 1 to 5,
 * and hides the other four. Any other value, including 0 when nothing was ever saved, leaves every
 * model as the scene set it.
 */
using UnityEngine;

public class TrailerModelSel : MonoBehaviour
{
	public GameObject TruckModel1;

	public GameObject TruckModel2;

	public GameObject TruckModel3;

	public GameObject TruckModel4;

	public GameObject TruckModel5;

	private void Start()
	{
		// The value is read once in Start, so a new choice shows only after the scene reloads.
		if (PlayerPrefs.GetInt("TruckSelected") == 1)
		{
			TruckModel1.SetActive(true);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("TruckSelected") == 2)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(true);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("TruckSelected") == 3)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(true);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("TruckSelected") == 4)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(true);
			TruckModel5.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("TruckSelected") == 5)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(true);
		}
	}

	private void Update()
	{
	}
}
