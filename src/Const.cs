/*
 * Holds static state that all scenes share: key strings for saved values, weapon ammo and prices,
 * per-run mission and zombie counters, and backups of settings. Because every member is static,
 * the values outlive scene loads but not an app restart. Anything that must survive a restart is
 * stored in PlayerPrefs under one of these key strings, as the diamond, money, grenade and health
 * keys are elsewhere in the program.
 */
using UnityEngine;

public class Const : MonoBehaviour {
	/// <summary>
	/// Each array holds fifteen flags, so any index outside 0 to 14 throws.
	/// </summary>
	public static bool[] gunStage = new bool[15];
	public static bool[] uiStage  = new bool[15];
	public static bool isBoom = false;
	public static bool isGrenade = false;
	public static int timerAttack = 0;
	public static string _wave;
	public static string _maps;
	
	public static int ZombieRunNum;
	public static int ZombieWalkNum;
	/// <summary>
	/// Key strings for the first-start and first rate-me flags.
	/// </summary>
	public static string OnFirstStartKey = "OnFirstStart";
	public static string OnFirstClickRateMeKey = "OnFirstClickRateMe";
	
	public static int zombieGroundNum=0;
	public static bool isZombieGround=false;
	
	//mission score
	public static string missionLabel = "MISSION FAILED";
	public static int mission = 0;
	
	public static int zombieKill=0;
	public static int zombieHeadshots=0;
	public static int moneyEarn=0;
	
	public static int _zombieDamage=0;
	public static int _zombieHealth=0;
	public static int _zombieNumber=0;
	public static int _zombieTurnBase=0;
	public static float timerZombieIns=0;	
	public static int indexZombie=0;
	
	public static string keyShopBuyItemNameConfirm = string.Empty;
	
	//mission
	public static string keyMission = "currentMission";
	public static int numMission = 1;

	
	//save key
	public static string grenadeKey = "grenade";
	public static string healthKey = "health";	
	public static string soundKey = "sound";
	public static string musicKey = "music";	
	public static string vibrateKey = "vibrate";
	public static string sensitivityKey = "sensitivity";
	public static string moneyKey = "money";
	public static string diamondKey = "diamond";
	
	//shop
	public static string nameOfItemShop = string.Empty;
	
	//setting setting
	public static int soundBackup = 0;
	public static int musicBackup = 0;
	public static int vibrateBackup = 0;
	public static float sensitivityBackup = 0;	
	
	//ammo gun
	public static int m9Num = 9;
	public static int mp5Num = 30;
	public static int ak47Num = 30;
	public static int m16Num = 30;
	public static int mk11Num = 10;
	
	public static string m9NumKey = "m9Num";
	public static string mp5NumKey = "mp5Num";
	public static string ak47NumKey = "ak47Num";
	public static string m16NumKey = "m16Num";
	public static string mk11NumKey = "mk11Num";
	
	
	//money cost
	public static int mp5Cost = 1000;
	public static int ak47Cost = 3000;
	public static int m16Cost = 4000;
	public static int mk11Cost = 5000;
	
	
	//key weapon
	public static string weaponIndexKey = "weaponIndex";
	public static string weaponMp5Key = "weaponMp5";
	public static string weaponAK47Key = "weaponAK47";
	public static string weaponM16Key = "weaponM16";
	public static string weaponMK11Key = "weaponMK11";	
}
