/*
 * Drives main-menu buttons: bool flags on each component choose what a click does, such as loading
 * the loading or shop scene, quitting, showing the settings board or opening a store page. Escape
 * opens a native yes/no dialog that quits on YES. The flags are checked independently, so a button
 * with several flags set performs each action in turn.
 */
using UnityEngine;

public class ControllLevelManager : MonoBehaviour {
	public bool mission;
	public bool shop;
    public bool exit;
	public bool setting;
    public bool more;

    public GameObject settingBoard;   
   
    public UILabel missionLabel;

    private string currentMap;
    private int currentMission;
   
	// Use this for initialization
	void Start () {
	}
	void Awake () {
       if(mission){
	    // A stored 0, which is also what an absent key returns, is raised to 1, so missions count
	    // from 1.
	    if (PlayerPrefs.GetInt(Const.keyMission) == 0)
        {
            PlayerPrefs.SetInt(Const.keyMission, 1);
        }
        currentMission = PlayerPrefs.GetInt(Const.keyMission, 1);
       }
       if (missionLabel)
        {
            missionLabel.text = "MISSION " + currentMission;
        }       
    }
   
	// Update is called once per frame
	void Update () {
         if (Input.GetKeyDown(KeyCode.Escape))
        {
			MobileNativeDialog dialog = new MobileNativeDialog("CONFIRM", "EXIT GAME?");				
			dialog.OnComplete += OnDialogClose;
		}	
	}

			void OnDialogClose(MNDialogResult result) {
				switch(result) {
				case MNDialogResult.YES:
				  Application.Quit();
				break;
				case MNDialogResult.NO:
				//nothing to do.. 
				break;
			}
		}		
	void OnClick () {
		if(mission){
			Application.LoadLevel("loading");
		}
		if(shop){
			Application.LoadLevel("shop");
		}
		if(exit){
			Application.Quit();
		}
		if(setting){
			if(settingBoard){
				settingBoard.SetActive(true);
			}	
		}
        if (more) {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
			
        }
	}
}
