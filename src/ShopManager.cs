/*
 * Drives a shop entry for each weapon whose bool flag is set in the Inspector, keeping all state
 * in PlayerPrefs. Start shows a weapon as owned, with equiped on and buy off, when its ownership
 * key is 1, and fills labelAmmo from the stored ammo count. OnClick acts by the GameObject's name.
 * On "Buy" it pays the weapon's Const cost, stores ownership and swaps buy for equiped. On "Ammo"
 * it pays a fixed price and adds a Const amount to the stored ammo. m9 has no ownership key, so
 * only its ammo can be bought.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour 
{
	public bool m9 = false;
	public bool mp5 = false;
	public bool ak47 = false;
	public bool m16 = false;
	public bool m11 = false;
	public GameObject equiped;
	public GameObject buy;
	public UILabel labelAmmo;

	void Start ()
	{
		// PlayerPrefs.GetInt returns 0 for a key never set, so a weapon shows as owned only after
		// OnClick has stored 1 for it.
		if (mp5 && PlayerPrefs.GetInt (Const.weaponMp5Key) == 1) 
		{
			// Start tests equiped and buy for null, so an entry may leave either object
			// unassigned.
			if (equiped)
				equiped.SetActive (true);
			if (buy)
				buy.SetActive (false);
		}

		if (ak47 && PlayerPrefs.GetInt (Const.weaponAK47Key) == 1) 
		{
			if (equiped)
				equiped.SetActive (true);
			if (buy)
				buy.SetActive (false);
		}

		if (m16 && PlayerPrefs.GetInt (Const.weaponM16Key) == 1) 
		{
			if (equiped)
				equiped.SetActive (true);
			if (buy)
				buy.SetActive (false);
		}

		if (m11 && PlayerPrefs.GetInt (Const.weaponMK11Key) == 1) 
		{
			if (equiped)
				equiped.SetActive (true);
			if (buy)
				buy.SetActive (false);
		}

		// The label reads Const.m9Num/stored when at least Const.m9Num rounds are stored, and
		// stored/0 otherwise; e.g. if Const.m9Num were 12, 30 stored shows 12/30 and 7 stored
		// shows 7/0. The blocks below repeat this per weapon, and if several flags are set, the
		// last block's text is the one that stays.
		if (m9 && labelAmmo) 
		{
			int n_m9 = PlayerPrefs.GetInt (Const.m9NumKey);
			if(n_m9 >= Const.m9Num)
			{
				labelAmmo.text = Const.m9Num + "/" + n_m9;
			}
			else
			{
				labelAmmo.text = n_m9 + "/" + 0;
			}
		}

		if (mp5 && labelAmmo) 
		{
			int n_mp5 = PlayerPrefs.GetInt (Const.mp5NumKey);
			if(n_mp5 >= Const.mp5Num)
			{
				labelAmmo.text = Const.mp5Num + "/" + n_mp5;
			}
			else
			{
				labelAmmo.text = n_mp5 + "/" + 0;
			}
		}

		if (ak47 && labelAmmo) 
		{
			int n_ak47 = PlayerPrefs.GetInt (Const.ak47NumKey);
			if(n_ak47 >= Const.ak47Num)
			{
				labelAmmo.text = Const.ak47Num + "/" + n_ak47;
			}
			else
			{
				labelAmmo.text = n_ak47 + "/" + 0;
			}
		}

		if (m16 && labelAmmo) 
		{
			int n_m16 = PlayerPrefs.GetInt (Const.m16NumKey);
			if(n_m16 >= Const.m16Num)
			{
				labelAmmo.text = Const.m16Num + "/" + n_m16;
			}
			else
			{
				labelAmmo.text = n_m16 + "/" + 0;
			}
		}

		if (m11 && labelAmmo) 
		{
			int n_mk11 = PlayerPrefs.GetInt (Const.mk11NumKey);
			if(n_mk11 >= Const.mk11Num)
			{
				labelAmmo.text = Const.mk11Num + "/" + n_mk11;
			}
			else
			{
				labelAmmo.text = n_mk11 + "/" + 0;
			}
		}
	}

	void OnClick()
	{
		// The name check lets one script serve both the Buy and Ammo buttons. The branch runs only
		// when stored money covers the cost; e.g. with 100 stored and a cost of 60, 40 is written
		// back.
		if (mp5 && this.gameObject.name == "Buy" && PlayerPrefs.GetInt (Const.moneyKey) >= Const.mp5Cost) 
		{
			equiped.SetActive (true);
			buy.SetActive (false);
			PlayerPrefs.SetInt (Const.weaponMp5Key, 1);

			// Money is read again here, and every later branch rereads it too, so if several flags
			// are set each purchase sees the balance left by the earlier ones.
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - Const.mp5Cost;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (ak47 && this.gameObject.name == "Buy" && PlayerPrefs.GetInt (Const.moneyKey) >= Const.ak47Cost) 
		{
			equiped.SetActive (true);
			buy.SetActive (false);
			PlayerPrefs.SetInt (Const.weaponAK47Key, 1);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - Const.ak47Cost;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (m16 && this.gameObject.name == "Buy" && PlayerPrefs.GetInt (Const.moneyKey) >= Const.m16Cost) 
		{
			equiped.SetActive (true);
			buy.SetActive (false);
			PlayerPrefs.SetInt (Const.weaponM16Key, 1);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - Const.m16Cost;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (m11 && this.gameObject.name == "Buy" && PlayerPrefs.GetInt (Const.moneyKey) >= Const.mk11Cost) 
		{
			equiped.SetActive (true);
			buy.SetActive (false);
			PlayerPrefs.SetInt (Const.weaponMK11Key, 1);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - Const.mk11Cost;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		// Ammo prices are fixed in code: 5 for m9, then 10, 15, 20 and 25 for mp5, ak47, m16 and
		// m11. E.g. with 12 money, an mp5 ammo click adds Const.mp5Num rounds and leaves 2.
		if (m9 && this.gameObject.name == "Ammo" && PlayerPrefs.GetInt (Const.moneyKey) >= 5 && labelAmmo) 
		{
			int ammo = PlayerPrefs.GetInt (Const.m9NumKey);
			ammo = ammo + Const.m9Num;
			// After a purchase the label shows the full Const amount over the new total, even
			// where Start would have used the stored/0 form.
			labelAmmo.text = Const.m9Num + "/" + ammo;
			PlayerPrefs.SetInt (Const.m9NumKey, ammo);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - 5;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (mp5 && this.gameObject.name == "Ammo" && PlayerPrefs.GetInt (Const.moneyKey) >= 10 && labelAmmo) 
		{
			int ammo = PlayerPrefs.GetInt (Const.mp5NumKey);
			ammo = ammo + Const.mp5Num;
			labelAmmo.text = Const.mp5Num + "/" + ammo;
			PlayerPrefs.SetInt (Const.mp5NumKey, ammo);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - 10;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (ak47 && this.gameObject.name == "Ammo" && PlayerPrefs.GetInt (Const.moneyKey) >= 15 && labelAmmo) 
		{
			int ammo = PlayerPrefs.GetInt (Const.ak47NumKey);
			ammo = ammo + Const.ak47Num;
			labelAmmo.text = Const.ak47Num + "/" + ammo;
			PlayerPrefs.SetInt (Const.ak47NumKey, ammo);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - 15;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (m16 && this.gameObject.name == "Ammo" && PlayerPrefs.GetInt (Const.moneyKey) >= 20 && labelAmmo) 
		{
			int ammo = PlayerPrefs.GetInt (Const.m16NumKey);
			ammo = ammo + Const.m16Num;
			labelAmmo.text = Const.m16Num + "/" + ammo;
			PlayerPrefs.SetInt (Const.m16NumKey, ammo);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - 20;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}

		if (m11 && this.gameObject.name == "Ammo" && PlayerPrefs.GetInt (Const.moneyKey) >= 25 && labelAmmo) 
		{
			int ammo = PlayerPrefs.GetInt (Const.mk11NumKey);
			ammo = ammo + Const.mk11Num;
			labelAmmo.text = Const.mk11Num + "/" + ammo;
			PlayerPrefs.SetInt (Const.mk11NumKey, ammo);
			
			int money = PlayerPrefs.GetInt (Const.moneyKey);
			money = money - 25;
			PlayerPrefs.SetInt (Const.moneyKey, money);
		}
	}
}
