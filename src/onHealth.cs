/*
 * Shows a stored count of health items, and each click spends one to raise the GameManager's hit
 * points by 50, capped at 100.
 */
using UnityEngine;

public class onHealth : MonoBehaviour {

	private GameObject player;
	public UILabel labelHealth;
	[HideInInspector]
	public int healthNum;

	void Start () 
	{
		healthNum = PlayerPrefs.GetInt(Const.healthKey);

		// Only the displayed count is clamped to 9; the stored value is left as it is.
		if(healthNum >= 9)
		{
			healthNum = 9;
		}
		else
		{
			healthNum = PlayerPrefs.GetInt(Const.healthKey);
		}

		player = GameObject.FindGameObjectWithTag("Player");
		labelHealth.text = healthNum + "";
	}

	void OnClick () 
	{
		if(healthNum > 0)
		{
			GameObject gmanager = GameObject.Find("GameManager");
			
			// Any hp of at least 50 would reach 100 or more after adding 50, so it is set straight
			// to 100: hp 70 becomes 100, while hp 30 becomes 80.
			if(gmanager.GetComponent<GameManager>()._hp - 50 >= 0)
			{
				gmanager.GetComponent<GameManager>()._hp = 100;
			}
			else
			{
				gmanager.GetComponent<GameManager>()._hp += 50;
			}
			
			int oldValue = PlayerPrefs.GetInt(Const.healthKey);
			PlayerPrefs.SetInt(Const.healthKey,oldValue-1);
			healthNum --;
			labelHealth.text = healthNum + "";
		}
	}
}
