/*
 * Passes each click to Reload on the GunHanddle of the Player-tagged object.
 */
using UnityEngine;

public class onReload : MonoBehaviour {

	private GunHanddle gunHanddle;
	
	void Awake () 
	{
		gunHanddle = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();
	}
	
	void OnClick () 
	{
		gunHanddle.Reload();
	}
}
