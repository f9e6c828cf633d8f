/*
 * Shoots the player's gun every frame while the button is held, using the press state from
 * OnPress.
 */
using UnityEngine;

public class onShoot : MonoBehaviour {

	private GunHanddle gunHanddle;
	private bool isOver;
	
	void Awake()
	{
		gunHanddle = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();
	}

	void OnPress (bool isOver) 
	{
		this.isOver = isOver;
	}
	
	void Update()
	{
		if(isOver)
		{
			gunHanddle.Shoot();
		}
	}
}
