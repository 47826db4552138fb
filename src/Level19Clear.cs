using UnityEngine;
using UnityEngine.UI;

public class Level19Clear : MonoBehaviour
{
    public static bool LevelClear;
	public GameObject ExcuvatorParkBtn;
    // Start is called before the first frame update
    void Start()
    {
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






public class Level5Clear : MonoBehaviour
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
		if(other.tag == "PlayerTruckTrailer"){
			SandDropBtn.SetActive(true);
			}
	}	
	void OnTriggerExit(Collider other)
    {
	if(other.tag == "PlayerTruckTrailer"){
	SandDropBtn.SetActive(false);
		}
	}
	public void LevelClearBtnClick() {
		LevelClear = true;
		SandDropBtn.SetActive(false);
		Destroy(gameObject);
	}
}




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

        LevelClear = true;
		GameManagerzz.MobileControlCounter = 0;
		ExcuvatorParkBtn.SetActive(false);

		Destroy(gameObject);
	}
}





public class Level7Clear : MonoBehaviour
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
		if(other.tag == "CatterpillarTag"){
			ParkBtn.SetActive(true);
		}
	}	
	void OnTriggerExit(Collider other)
    {
		if(other.tag == "CatterpillarTag"){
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
