/*
 * Passes each click to Zoom on the Player-tagged object's GunHanddle, which is found once in
 * Awake.
 */
using UnityEngine;

public class onZoom : MonoBehaviour {

	private GunHanddle gunHanddle;
	void Awake () 
	{
		gunHanddle = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();	
	}
	
	void OnClick () 
	{
		gunHanddle.Zoom();		
	}
}
