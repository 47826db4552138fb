using UnityEngine;

public class Level9Clear : MonoBehaviour
{
    public static bool LevelClear;
	public GameObject ParkBtn;
    // Start is called before the first frame update
    void Start()
    {
        LevelClear = false;
		ParkBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
	void OnTriggerEnter(Collider other)
    {
		if(other.tag == "ExcuvatorTag"){
			ParkBtn.SetActive(true);
		}
	}	
	void OnTriggerExit(Collider other)
    {
		if(other.tag == "ExcuvatorTag"){
			ParkBtn.SetActive(false);	
		}
	}
	public void LevelClearBtnClick()
    {
		LevelClear = true;
		ParkBtn.SetActive(false);
		Destroy(gameObject);
	}
}
