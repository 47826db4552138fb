using UnityEngine;

public class DisplayMsg : MonoBehaviour {
    public GameObject MsgShow;

    // Use this for initialization
    void Start() {
        MsgShow.SetActive(false);
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "PlayerTruck")
        {
            MsgShow.SetActive(true);
            Destroy(this.gameObject);
        }

    }
}
