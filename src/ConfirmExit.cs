/*
 * Handles one button on the exit-confirmation board: accepting restores normal time and loads
 * level, while cancelling returns to the pause board.
 */
using UnityEngine;

public class ConfirmExit : MonoBehaviour {
	public bool accept;
	public bool cancel;

	public GameObject pauseBoard;
	public GameObject confirmExitBoard;
	// Use this for initialization
	void Start () {
	}
	
	void OnClick () {
		if(accept){	
			Time.timeScale=1;
			Application.LoadLevel("level");	
		}	
		
		if(cancel){
			confirmExitBoard.SetActive(false);
			pauseBoard.SetActive(true);			
		}
	}
}
