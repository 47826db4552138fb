using UnityEngine;

public class LanguageObjects : MonoBehaviour {

	public GameObject English_Object;
	public GameObject Chinese_Object;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(PlayerPrefs.GetInt ("LanguageSet")==0) {
			
			English_Object.SetActive(true);
			Chinese_Object.SetActive(false);
			
		}else{
			
			English_Object.SetActive(false);
			Chinese_Object.SetActive(true);
			
		}
		
		
		
	}
}
