using UnityEngine;

public class Level8Clear : MonoBehaviour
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
		if(other.tag == "PlayerTruckTrailer"){
			ParkBtn.SetActive(true);
		}
	}	
	void OnTriggerExit(Collider other)
    {
		if(other.tag == "PlayerTruckTrailer"){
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
