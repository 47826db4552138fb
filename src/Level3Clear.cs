using UnityEngine;

public class Level3Clear : MonoBehaviour
{
    public static bool LevelClear;
	public GameObject LevelCompleteBtn;
    // Start is called before the first frame update
    void Start()
    {
        LevelClear = false;
		LevelCompleteBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
	void OnTriggerEnter(Collider other)
    {
	if(other.tag == "PlayerTruckTrailer"){
	LevelCompleteBtn.SetActive(true);
		}
	}
	void OnTriggerExit(Collider other)
    {
	if(other.tag == "PlayerTruckTrailer"){
	LevelCompleteBtn.SetActive(false);
		}
	}
	public void LevelCompleteClick(){
		LevelClear = true;
		LevelCompleteBtn.SetActive(false);
		Destroy(gameObject);
	}
}
