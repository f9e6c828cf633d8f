/*
 * Forwards a UI click to the player's GunHanddle.SwitchGun, found by the Player tag in Awake.
 */
using UnityEngine;

public class onChangeWeapons : MonoBehaviour {

	private GunHanddle gunHanddle;
	// Use this for initialization
	void Awake () {
		gunHanddle = GameObject.FindGameObjectWithTag ("Player").GetComponent<GunHanddle>();
	}

	void OnClick()
	{
		gunHanddle.SwitchGun ();
    }
}
