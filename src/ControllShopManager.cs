using UnityEngine;

public class ControllShopManager : MonoBehaviour {
	public bool back;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Escape leads to mainplay, while the back button loads level.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        	Application.LoadLevel("mainplay");
        }
	}
	void OnClick () {
		if(back){
			Application.LoadLevel("level");
		}
	}
}
