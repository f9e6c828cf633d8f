/*
 * Resolves the save-me prompt: accepting restores the GameManager's health to 100, charges its
 * save-me price in diamonds and grants one grenade and one health pack, while cancelling lets the
 * death proceed through OnDead. Both paths reset checkOnceTime and close the prompt animation.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ConfirmSaveMe : MonoBehaviour {
	public bool accept;
	public bool cancel;

	public UIScaleAnimation anim;
	public onGrenade grenade;
	public onHealth health;
	public UILabel labelGrenade;
	public UILabel labelHealth;

	void OnDisable(){
	}
	
	void OnClick () {
		if(accept){
			Time.timeScale=1;
			GameObject manager = GameObject.Find("GameManager");
			GameManager gm = manager.gameObject.GetComponent<GameManager>();		
			gm.checkOnceTime = 0;	
			gm._hp = 100;
			gm.OnEnableUI();
			int coin = PlayerPrefs.GetInt(Const.diamondKey);
			coin-=gm.currentPriceSaveMe;
			PlayerPrefs.SetInt(Const.diamondKey,coin);
			anim.close();
			// The in-scene count stops at 9, but the saved count rises by one either way, so the
			// stored total can exceed the number shown on the label.
			if(grenade.grenadeNum<9){
				grenade.grenadeNum++;
				int grenadeSave = PlayerPrefs.GetInt(Const.grenadeKey);
				PlayerPrefs.SetInt(Const.grenadeKey,grenadeSave+1);
			}else{
				int grenadeSave = PlayerPrefs.GetInt(Const.grenadeKey);
				PlayerPrefs.SetInt(Const.grenadeKey,grenadeSave+1);
			}				
		
			if(health.healthNum<9){
				health.healthNum++;
				int healthSave = PlayerPrefs.GetInt(Const.healthKey);
				PlayerPrefs.SetInt(Const.healthKey,healthSave+1);
			}else{
				int healthSave = PlayerPrefs.GetInt(Const.healthKey);
				PlayerPrefs.SetInt(Const.healthKey,healthSave+1);
			}
			labelGrenade.text = grenade.grenadeNum+string.Empty;
			labelHealth.text = health.healthNum+string.Empty;	
		}
		
		if(cancel){
			GameObject manager = GameObject.Find("GameManager");
			GameManager gm = manager.gameObject.GetComponent<GameManager>();
			gm.checkOnceTime = 0;
			anim.close();		
			gm.OnDead();			
		}	
	}
}
