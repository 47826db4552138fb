/*
 * Shows ExcuvatorParkBtn while an "ExcuvatorTag" object is inside this trigger and hides it on
 * exit; its click marks the level clear and removes the zone.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level19Clear : MonoBehaviour
{
    public static bool LevelClear;
	public GameObject ExcuvatorParkBtn;
    // Start is called before the first frame update
    void Start()
    {
        // LevelClear is static, so it keeps its value across scene loads until Start clears it.
        LevelClear = false;
		ExcuvatorParkBtn.SetActive(false);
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
	public void LevelClearBtnClick() {
		LevelClear = true;
		GameManagerzz.MobileControlCounter = 0;
		ExcuvatorParkBtn.SetActive(false);
		Destroy(gameObject);
	}
}
