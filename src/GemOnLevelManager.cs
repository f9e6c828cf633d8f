/*
 * Handles a click on a level-screen button. Money or diamond buttons open the "shop2" scene, and
 * the gem button shows a rate dialog until a rating is recorded, then a plain message instead.
 */
using UnityEngine;

public class GemOnLevelManager : MonoBehaviour {
	public bool money;
	public bool diamond;
	public bool gem;
	private MobileNativeRateUs ratePopUp;
	
	void Start () {
	
	}
	void OnClick(){
		if (money || diamond) {
						Application.LoadLevel ("shop2");
				} 
		if (gem) {
			// A stored 0 means no rating has been recorded yet, so the dialog keeps appearing
			// until RATED sets the key to 1.
			if (PlayerPrefs.GetInt (Const.OnFirstClickRateMeKey) == 0) {
		        Debug.Log("OnCall");
				ratePopUp = new MobileNativeRateUs("Like this game?","Rate our game and receive 100 money");
				ratePopUp.SetAndroidAppUrl("market://details?id=com.telvodor.zombietarget");
				ratePopUp.OnComplete += OnRatePopUpClose;
				ratePopUp.Start();
				} else {
			     new MobileNativeMessage("Rate our game","No event to get more money,press Ok to continue ");
				}
		}
	}
	void OnRatePopUpClose(MNDialogResult result) {
		//parsing result
		switch (result) {
		case MNDialogResult.RATED:
			PlayerPrefs.SetInt(Const.OnFirstClickRateMeKey, 1);
			// Adds 100 to the stored money once, since setting the key to 1 stops the dialog from
			// showing again.
			int val = PlayerPrefs.GetInt (Const.moneyKey);
			val += 100;
			PlayerPrefs.SetInt (Const.moneyKey, val);
			break;
		// Remind and decline only log, so the dialog appears again on the next click.
		case MNDialogResult.REMIND:
			Debug.Log ("Remind Option pickied");
			break;

		case MNDialogResult.DECLINED:
			Debug.Log ("Declined Option pickied");
			break;
		}
	}
}
