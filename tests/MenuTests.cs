/*
 * Tests that drive the menu, settings, shop and result scenes through SceneTest's helpers: Load
 * starts a scene, Play runs an action string, Text reads a label, and the assertions check saved
 * PlayerPrefs and the Engine's scene, urls and quit state. SceneTest's constructor resets to a
 * fresh launch, so nothing is saved unless a test sets a key before Load. Native popups take their
 * answers from the lines queued by Answer, one line per popup, so each answer must be queued
 * before the action that raises its popup.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void FirstLaunchShowsMissionOneAndShopLoadsTheShop()
	{
		Load("level");
		Assert.Equal("MISSION 1", Text("MissionLabel"));
		// The menu saves mission 1 itself on a first launch, not only shows it.
		Assert.Equal(1, PlayerPrefs.GetInt(Const.keyMission));
		Play("click Shop");
		Assert.Equal("shop", Engine.scene);
	}

	[Fact]
	public void SavedMissionShows()
	{
		// Set before Load so the menu reads it when the scene starts.
		PlayerPrefs.SetInt(Const.keyMission, 4);
		Load("level");
		Assert.Equal("MISSION 4", Text("MissionLabel"));
	}

	[Fact]
	public void MenuButtonsStartTheMatchShowSettingsOpenTheStoreAndQuit()
	{
		Load("level");
		Play("click Setting");
		Assert.NotNull(GameObject.Find("SettingBoard"));
		Play("click More");
		Assert.Single(Engine.urls);
		Play("click Exit");
		Assert.True(Engine.quit);
		// After one frame the scene is "loading", and only after 0.1 seconds of waiting does it
		// move on to "mainplay".
		GameObject.Find("Mission").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("loading", Engine.scene);
		Engine.Wait(0.1f);
		Assert.Equal("mainplay", Engine.scene);
	}

	[Fact]
	public void EscapeAsksToLeaveAndOnlyYesQuits()
	{
		Load("level");
		// The NO must be queued before Escape raises the popup, and Shown captures the console
		// where the popup's question is printed.
		Answer("NO\n");
		Assert.Contains("[CONFIRM] EXIT GAME?", Shown("key Escape"));
		Assert.False(Engine.quit);
		Assert.Equal("MISSION 1", Text("MissionLabel"));
		Answer("YES\n");
		Play("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CoinLabelsFollowTheSavedTotals()
	{
		PlayerPrefs.SetInt(Const.moneyKey, 250);
		PlayerPrefs.SetInt(Const.diamondKey, 7);
		Load("level");
		Assert.Equal("250", Text("MoneyLabel"));
		Assert.Equal("7", Text("DiamondLabel"));
		// Changing the saved total after loading shows up in the label after one frame, so the
		// label follows the saved value and is not only set when the scene loads.
		PlayerPrefs.SetInt(Const.moneyKey, 300);
		Engine.Frame();
		Assert.Equal("300", Text("MoneyLabel"));
	}

	[Fact]
	public void MoneyAndDiamondButtonsOpenTheBankShop()
	{
		// Each pass reloads the menu, so the second button is clicked from the menu and not from
		// the bank shop.
		foreach (string button in new[] { "Money", "Diamond" })
		{
			Load("level");
			Play("click " + button);
			Assert.Equal("shop2", Engine.scene);
			Assert.NotNull(GameObject.Find("BankTab"));
		}
	}

	[Fact]
	public void RatingPaysOnceThenTheGemButtonOnlyShowsAMessage()
	{
		Load("level");
		// Two answers for the two clicks below: neither REMIND nor DECLINED pays anything, and
		// only RATED pays 100.
		Answer("REMIND\nDECLINED\n");
		Play("click Gem");
		Play("click Gem");
		Assert.Equal(0, PlayerPrefs.GetInt(Const.moneyKey));
		Answer("RATED\n");
		Play("click Gem");
		Assert.Equal(100, PlayerPrefs.GetInt(Const.moneyKey));
		Answer("OK\n");
		Assert.Contains("[Rate our game]", Shown("click Gem"));
		Assert.Equal(100, PlayerPrefs.GetInt(Const.moneyKey));
	}

	[Fact]
	public void SettingsSaveAtOnceCancelRestoresAndAcceptKeeps()
	{
		Load("level");
		Play("click Setting");
		Play("click Sound");
		Play("click Music");
		Play("click Vibrate");
		Assert.Equal("ON", Text("SoundLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.soundKey));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.musicKey));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.vibrateKey));
		// Setting the slider to 0.5 saves 0.6 straight away, before Accept or Cancel is clicked.
		Find<UISlider>("Sensitivity").value = 0.5f;
		Assert.Equal(0.6f, PlayerPrefs.GetFloat(Const.sensitivityKey), 4);
		// Cancel puts back the values the board opened with, which are all 0 on a fresh launch.
		Play("click Cancel");
		Assert.Null(GameObject.Find("SettingBoard"));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.soundKey));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.musicKey));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.vibrateKey));
		Assert.Equal(0, PlayerPrefs.GetFloat(Const.sensitivityKey));
		Play("click Setting");
		Assert.Equal("OFF", Text("SoundLabel"));
		// Two toggles bring sound back to OFF, so only Music differs when Accept is clicked.
		Play("click Sound");
		Play("click Sound");
		Assert.Equal("OFF", Text("SoundLabel"));
		Play("click Music");
		Find<UISlider>("Sensitivity").value = 0.5f;
		Play("click Accept");
		Assert.Null(GameObject.Find("SettingBoard"));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.soundKey));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.musicKey));
		Play("click Setting");
		Assert.Equal(0.5f, Find<UISlider>("Sensitivity").value, 4);
		Assert.Equal(0.6f, PlayerPrefs.GetFloat(Const.sensitivityKey), 4);
	}

	[Fact]
	public void BuyingAGunTakesItsPriceAndStaysOwned()
	{
		PlayerPrefs.SetInt(Const.moneyKey, 1000);
		Load("shop");
		// The MP5 costs exactly 1000 here: the balance goes from 1000 to 0.
		Play("click MP5/Buy");
		Assert.NotNull(GameObject.Find("MP5Equiped"));
		Assert.Null(GameObject.Find("MP5/Buy"));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.weaponMp5Key));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.moneyKey));
		// 2999 is below the AK47's price, so the purchase is refused and nothing changes.
		PlayerPrefs.SetInt(Const.moneyKey, 2999);
		Play("click AK47/Buy");
		Assert.Null(GameObject.Find("AK47Equiped"));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.weaponAK47Key));
		Assert.Equal(2999, PlayerPrefs.GetInt(Const.moneyKey));
		// The reload shows that ownership comes from the saved key and not from scene state.
		Load("shop");
		Assert.NotNull(GameObject.Find("MP5Equiped"));
		Assert.Null(GameObject.Find("MP5/Buy"));
	}

	[Fact]
	public void AmmoLabelsShowClipOverTotal()
	{
		PlayerPrefs.SetInt(Const.mp5NumKey, 45);
		PlayerPrefs.SetInt(Const.ak47NumKey, 12);
		Load("shop");
		Assert.Equal("30/45", Text("MP5Ammo"));
		Assert.Equal("12/0", Text("AK47Ammo"));
	}

	[Fact]
	public void BuyingAmmoAddsAClipForItsPrice()
	{
		// One clip costs 5 and adds 9 rounds (7 goes to 2). The second click, with only 2 left,
		// changes nothing.
		PlayerPrefs.SetInt(Const.moneyKey, 7);
		Load("shop");
		Assert.Equal("0/0", Text("M9Ammo"));
		Play("click M9/Ammo");
		Assert.Equal("9/9", Text("M9Ammo"));
		Assert.Equal(9, PlayerPrefs.GetInt(Const.m9NumKey));
		Assert.Equal(2, PlayerPrefs.GetInt(Const.moneyKey));
		Play("click M9/Ammo");
		Assert.Equal("9/9", Text("M9Ammo"));
		Assert.Equal(9, PlayerPrefs.GetInt(Const.m9NumKey));
		Assert.Equal(2, PlayerPrefs.GetInt(Const.moneyKey));
	}

	[Fact]
	public void ShopBackReturnsToTheMenuAndEscapeToTheMatch()
	{
		Load("shop");
		Play("click Back");
		Assert.Equal("level", Engine.scene);
		Load("shop");
		// Escape in the shop goes to the match, not back to the menu.
		Play("key Escape");
		Assert.Equal("mainplay", Engine.scene);
	}

	[Fact]
	public void ShowcaseShowsSavedGrenadesAndHealthPacks()
	{
		PlayerPrefs.SetInt(Const.grenadeKey, 3);
		Load("shop");
		Assert.Equal("3", Text("Grenades"));
		Assert.Equal("0", Text("HealthPacks"));
	}

	[Fact]
	public void BankToggleShowsTheBankTabAndConfirmAndTurnsItsCollidersOn()
	{
		Load("shop");
		// The collider is taken before the toggle so the test can check that the click enables it.
		BoxCollider pack = Find<onToggleEvent>("BankToggle").colliderDetect[0];
		Assert.Null(GameObject.Find("BankTab"));
		Play("click BankToggle");
		Assert.NotNull(GameObject.Find("BankTab"));
		Assert.NotNull(GameObject.Find("Confirm"));
		Assert.True(pack.enabled);
	}

	[Fact]
	public void ResultButtonReturnsToTheMenu()
	{
		Load("result");
		Play("click Continue");
		Assert.Equal("level", Engine.scene);
	}
}
