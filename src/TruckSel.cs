/*
 * Menu preview that shows only the truck model matching MenuZZ.TruckSelectionCounter, from 1 to 5.
 * It runs every frame, so the preview follows the counter as soon as the menu changes it. Any
 * other value leaves the models as they are.
 */
using UnityEngine;

public class TruckSel : MonoBehaviour
{
	public MenuZZ MainMenuScript;

	public GameObject TruckModel1;

	public GameObject TruckModel2;

	public GameObject TruckModel3;

	public GameObject TruckModel4;

	public GameObject TruckModel5;

	private void Start()
	{
	}

	private void Update()
	{
		// Each branch sets all five models, so only one stays visible even if several were active
		// before.
		if (MainMenuScript.TruckSelectionCounter == 1)
		{
			TruckModel1.SetActive(true);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(false);
		}
		else if (MainMenuScript.TruckSelectionCounter == 2)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(true);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(false);
		}
		else if (MainMenuScript.TruckSelectionCounter == 3)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(true);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(false);
		}
		else if (MainMenuScript.TruckSelectionCounter == 4)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(true);
			TruckModel5.SetActive(false);
		}
		else if (MainMenuScript.TruckSelectionCounter == 5)
		{
			TruckModel1.SetActive(false);
			TruckModel2.SetActive(false);
			TruckModel3.SetActive(false);
			TruckModel4.SetActive(false);
			TruckModel5.SetActive(true);
		}
	}
}
