/*
 * Shows ExcuvatorParkBtn while an "ExcuvatorTag" object is inside this trigger and hides it on
 * exit; clicking it marks the level clear, zeroes GameManagerzz.MobileControlCounter and destroys
 * the zone, with the three gear buttons hidden at start and hidden again on the click.
 */
using UnityEngine;

public class Level6Clear : MonoBehaviour
{
    public static bool LevelClear;
	public GameObject ExcuvatorParkBtn;
	public GameObject GearButton1;
	public GameObject GearButton2;
	public GameObject GearButton3;
    // Start is called before the first frame update
    void Start()
    {
        LevelClear = false;
		ExcuvatorParkBtn.SetActive(false);

        GearButton1.SetActive(false);
        GearButton2.SetActive(false);
        GearButton3.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
	void OnTriggerEnter(Collider other)
    {
		if(other.tag == "ExcuvatorTag"){
			ExcuvatorParkBtn.SetActive(true);
		}
	}	
	void OnTriggerExit(Collider other)
    {
		if(other.tag == "ExcuvatorTag"){
			ExcuvatorParkBtn.SetActive(false);	
		}
	}
	public void LevelClearBtnClick()
    {
        GearButton1.SetActive(false);
        GearButton2.SetActive(false);
        GearButton3.SetActive(false);

        // Static, so other scripts can still read it after Destroy removes this object.
        LevelClear = true;
		GameManagerzz.MobileControlCounter = 0;
		ExcuvatorParkBtn.SetActive(false);

		Destroy(gameObject);
	}
}
