using UnityEngine;
using UnityEngine.UI;

public class ChnageButtonSprite : MonoBehaviour {
    public Sprite English_Image;
    public Sprite Chinese_Image;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("LanguageSet")==0)
        {
            gameObject.GetComponent<Image>().sprite = English_Image;
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = Chinese_Image;
        }
	}
}
