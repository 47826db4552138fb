using UnityEngine;

public class Level4Clear : MonoBehaviour
{
    public static bool LevelClear;
	public GameObject SandDropBtn;
    // Start is called before the first frame update
    void Start()
    {
        LevelClear = false;
		SandDropBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
	void OnTriggerEnter(Collider other)
    {
		if(other.tag == "CatterpillarTag"){
			SandDropBtn.SetActive(true);
			}
	}	
	void OnTriggerExit(Collider other)
    {
	if(other.tag == "CatterpillarTag"){
	SandDropBtn.SetActive(false);
		}
	}
	public void LevelClearBtnClick() {
		LevelClear = true;
		SandDropBtn.SetActive(false);
		gameObject.SetActive(false);               }
}
