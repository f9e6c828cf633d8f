/*
 * Shows the stored grenade and health counts from PlayerPrefs in two labels at scene start.
 */
using UnityEngine;

public class ShowCaseScript : MonoBehaviour {

	public UILabel labelGrenade;
	public UILabel labelHealth;
	// Use this for initialization
	void Start () {
		labelGrenade.text = PlayerPrefs.GetInt(Const.grenadeKey)+ string.Empty;
		labelHealth.text = PlayerPrefs.GetInt(Const.healthKey)+ string.Empty;
	}
}
