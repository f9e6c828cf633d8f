/*
 * Loads the scene named "level" whenever this object is clicked.
 */
using UnityEngine;

public class onResult : MonoBehaviour {

	void Start () {
	
	}
	
	void OnClick()
	{
		Application.LoadLevel("level");
	}
}
