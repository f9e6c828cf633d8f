/*
 * Throws grenades from a UI button. Start shows the stored count capped at 9. Each click with
 * grenadeNum above 0 spawns the prefab at GrenadePos, sets Const.isGrenade and lowers both counts.
 */
using UnityEngine;

public class onGrenade : MonoBehaviour {

	GameObject grenadePos;
	public GameObject grenade;
	public UILabel labelGrenade;
	[HideInInspector] public int grenadeNum = 0;

	// Use this for initialization
	void Start () {
		grenadeNum = PlayerPrefs.GetInt(Const.grenadeKey);
		if (grenadeNum >= 9) {
			grenadeNum = 9;
		} else {
			grenadeNum = PlayerPrefs.GetInt(Const.grenadeKey);
		}

		grenadePos = GameObject.Find("GrenadePos");
		labelGrenade.text = grenadeNum + string.Empty;
	}

	void OnClick()
	{
		if (grenadeNum > 0) {
			Instantiate (grenade, grenadePos.transform.position, grenadePos.transform.rotation);
			Const.isGrenade = true;
			grenadeNum = grenadeNum - 1;
			int loadGrenade = PlayerPrefs.GetInt(Const.grenadeKey);
			// The stored count drops from its own value, so with 12 stored the label shows 9, and
			// one throw leaves 8 shown and 11 stored.
			PlayerPrefs.SetInt(Const.grenadeKey, loadGrenade - 1);
			labelGrenade.text = grenadeNum + string.Empty;
		}
	}

}
