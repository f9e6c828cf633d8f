using UnityEngine;
using HutongGames.PlayMaker;

public class CoinManager : MonoBehaviour {
	//Coin
	public UILabel diamond;
	public UILabel money;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Reads the saved totals every frame, so the labels follow any PlayerPrefs change.
		diamond.text = PlayerPrefs.GetInt(Const.diamondKey)+string.Empty;
		money.text = PlayerPrefs.GetInt(Const.moneyKey)+string.Empty;
	}
}
