/*
 * When called, logs the current UIToggle value, activates the bank tab and confirm objects, and
 * enables every collider in colliderDetect. Nothing in this class ever disables them.
 */
using UnityEngine;

public class onToggleEvent : MonoBehaviour {

	private UIPanel panel;
	public GameObject confirm;
	public GameObject bankTab; // Bank tab
	public BoxCollider[] colliderDetect;

	public bool accept = false;
	public bool cancel = false;

	void Start () {
	
	}

	void Update()
	{

	}

	public void AcceptEventBuyCoin()
	{
		Debug.Log("Value of UIToggle " + UIToggle.current.value);
			NGUITools.SetActive(bankTab, true);        
			NGUITools.SetActive(confirm, true);
		
			for(int i = 0; i < colliderDetect.Length; i++)
			{
				colliderDetect[i].enabled = true;
			}
	}
}
