/*
 * Runs one level's win, loss and revive flow and the player's health display. Update polls the
 * "Enemy" and "spawner" tags each frame: when both are empty and the player is alive, OnCompleted
 * advances the saved mission. When _hp drops to zero, it either offers a paid revive pop-up or
 * calls OnDead. The checkOnceTime counter is shared by these paths, so once one has run, the later
 * checks do nothing. OnDisableUI saves which gun and UI objects were active into Const arrays, and
 * OnEnableUI restores them, so the two must be called in that order.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	GameObject[] zombie;
	GameObject[] spawner;
	public GameObject[] ui;
	public GameObject[] gun;
	public GameObject fadingCompleted;
	public GameObject fadingMissionFailed;
	public UIProgressBar _heathBar;
	public GameObject Guncamera;
	public Animator cameraRagdoll;
	public Texture2D deadTexure;
	int checkSaveMe = 0;
	[HideInInspector]
	public int currentPriceSaveMe;
	public GameObject popUpSaveMe;
	public UILabel priceSaveMe;

	[HideInInspector]
	public int _hp = 100;
	public AudioClip onDead;
	public AudioClip doubleKill;
	public AudioClip tripleKill;
	public AudioClip quadraKill;
	public AudioClip superKill;
	public AudioClip ultraKill;
	public AudioClip monsterKill;
	[HideInInspector]
	public int checkOnceTime = 0;

	[HideInInspector]
	public bool isDead = false;
	[HideInInspector]
	public int combatSystem;
	void Start(){
		// Looks up the UIProgressBar on the object of the assigned bar, which OnGUI then fills
		// each frame.
		_heathBar = _heathBar.GetComponent<UIProgressBar>(); 
		Const._zombieDamage = 5;
		cameraRagdoll = GameObject.Find ("FPSCamera").GetComponent<Animator> ();
		// The first check runs after 1 second, then every 0.5 seconds, so kills counted in
		// combatSystem within one window form a streak. For example, 3 kills give the triple-kill
		// sound and a reset to 0.
		InvokeRepeating ("CombatSystem", 1, 0.5f);
	}
	void CombatSystem(){
		// A single kill plays nothing, nor do five or more.
		if (combatSystem == 1 || combatSystem > 4) {
			combatSystem = 0;	
		}
		if (combatSystem == 2) {
			// The streak sound plays only when the stored sound setting is nonzero, but the
			// counter resets either way.
			if(doubleKill && PlayerPrefs.GetInt(Const.soundKey) != 0)
				audio.PlayOneShot(doubleKill);
			combatSystem = 0;
		}
		if (combatSystem == 3) {
			if(tripleKill && PlayerPrefs.GetInt(Const.soundKey) != 0)
				audio.PlayOneShot(tripleKill);
			combatSystem = 0;
		}
		if (combatSystem == 4) {
			if(quadraKill && PlayerPrefs.GetInt(Const.soundKey) != 0)
				audio.PlayOneShot(quadraKill);
			combatSystem = 0;
		}
	}
	void Awake(){
		Application.targetFrameRate = 60;
	}
	void Update(){
		zombie = GameObject.FindGameObjectsWithTag ("Enemy");
		spawner = GameObject.FindGameObjectsWithTag ("spawner");
		// This queues a new Invoke on every frame the condition holds, so the checkOnceTime guard
		// in OnCompleted is what lets only the first call act.
		if (spawner.Length == 0 && zombie.Length == 0 && !isDead) {
			Invoke("OnCompleted",1.5f);
		}
	    if (_hp <= 0) {
		   // The revive needs at least the current price plus 2 diamonds. For example, at price 0
		   // with 2 diamonds, the price becomes 2 and the label shows "2".
		   if (PlayerPrefs.GetInt (Const.diamondKey) >= currentPriceSaveMe + 2 && checkOnceTime < 1) {
				if (checkSaveMe == 0) {
					currentPriceSaveMe = currentPriceSaveMe + 2;
					priceSaveMe.text = currentPriceSaveMe + "";
					checkSaveMe++;
					checkOnceTime++;
					OnDisableUI ();
					// Freezes time-scaled gameplay while the pop-up is open; OnDead sets the scale
					// back to 1.
					Time.timeScale = 0;
					NGUITools.SetActive (popUpSaveMe, true);
				} else if (checkSaveMe > 0) {
					currentPriceSaveMe = currentPriceSaveMe + 2;
					priceSaveMe.text = currentPriceSaveMe + "";
					checkSaveMe++;
					checkOnceTime++;
					OnDisableUI ();
					Time.timeScale = 0;
					NGUITools.SetActive (popUpSaveMe, true);
				}
		   } else if (PlayerPrefs.GetInt (Const.diamondKey) < currentPriceSaveMe + 2 && checkOnceTime < 1) {
				OnDisableUI ();
				OnDead ();
		   } 
		}
	}
	void OnCompleted(){
		if (checkOnceTime < 1) {
			Const.missionLabel = "MISSION COMPLETED";
				// Const.mission keeps the value from before the increment. For example, a stored
				// value of 3 gives Const.mission 3 and a saved value of 4.
				int val = PlayerPrefs.GetInt (Const.keyMission);
				Const.mission = val;
			   val += 1;
				PlayerPrefs.SetInt (Const.keyMission, val);
				fadingCompleted.SetActive (true);
				OnDisableUI ();
				Invoke ("OnStartLevel", 1.5f);
				checkOnceTime++;
				// The cap is applied after the write, so the saved mission never stays above 10.
				if(PlayerPrefs.GetInt (Const.keyMission) > 10){
					PlayerPrefs.SetInt (Const.keyMission, 10);
				}
		}
	}
	void OnStartLevel(){
		Application.LoadLevel ("result");

	}

	public void OnDead(){
		if (onDead && PlayerPrefs.GetInt (Const.soundKey) != 0 && checkOnceTime < 1) {
			audio.PlayOneShot(onDead);
			Debug.Log("audio");
		}
		// This increments even when no sound plays, which blocks OnCompleted and any further
		// revive offer.
		checkOnceTime++;
			Const.mission = PlayerPrefs.GetInt (Const.keyMission);
			GameObject[] spawners =  GameObject.FindGameObjectsWithTag("spawner");
			Const.missionLabel = "MISSION FAILED";
			for (int i=0; i < spawners.Length; i++) {
				Destroy(spawners[i]);
			}
		   GameObject[] go = GameObject.FindGameObjectsWithTag("Enemy");
			for (int i=0; i < go.Length; i++) {
				Destroy(go[i]);
			}
			// Invoke runs on scaled time, so without this the 4-second delay would never finish
			// after a paused revive pop-up.
			Time.timeScale = 1;
			isDead = true;
			NGUITools.SetActive(fadingMissionFailed,true);
			Invoke("OnStartLevel",4f);
	}
	public void OnDisableUI(){
		// The indexes of gun and ui map onto Const.gunStage and Const.uiStage, which must be at
		// least as long as these arrays.
		for (int i=0; i < gun.Length; i++) {
			if(gun[i].activeSelf == true)
			{
				Const.gunStage[i] = true;
				gun[i].SetActive(false);
			}
			else{
				Const.gunStage[i] = false;
			}
		}
		for (int i=0; i < ui.Length; i++) {
			if(ui[i].activeSelf == true)
			{
				Const.uiStage[i] = true;
				ui[i].SetActive(false);
			}
			else{
				Const.uiStage[i] = false;
			}
		}
	}
	public void OnEnableUI(){
		for (int i=0; i < gun.Length; i++) {
			gun[i].SetActive(Const.gunStage[i]);
		}
		for (int i=0; i < ui.Length; i++) {
			ui[i].SetActive(Const.uiStage[i]);
		}
	}
	void OnGUI(){
		// Maps health onto the bar's 0–1 range; for example, _hp 40 gives 0.4.
		_heathBar.value = _hp / 100f;
		if (isDead) {
		// After death, this enables the camera animator and draws the dead texture over the whole
		// screen at half alpha.
		cameraRagdoll.enabled = true;
		if(deadTexure)
		{
		GUI.color = new Color(1,1,1,0.5f);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), deadTexure);
		}
	   }
	}
}
