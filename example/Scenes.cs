using UnityEngine;

/// <summary>
/// Builds each scene the scripts load, as the editor's scene files would: the objects, names, tags
/// and references the scripts look up. Missing art (clips, textures) is a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each entry builds its scene afresh when called, so both shop names share one builder and
	/// differ only in the starting tab.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["level"] = Level;
		Engine.scenes["shop"] = () => Shop(false);
		Engine.scenes["shop2"] = () => Shop(true);
		Engine.scenes["loading"] = Loading;
		Engine.scenes["mainplay"] = MainPlay;
		Engine.scenes["result"] = Result;
	}

	/// <summary>
	/// A parent that tests false by Unity's bool check, null or destroyed, leaves the new object at
	/// the scene root.
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if (parent)
			made.transform.parent = parent.transform;
		return made;
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static void Level()
	{
		GameObject menu = Make("Menu", null);
		ControllLevelManager mission = Add<ControllLevelManager>("Mission", menu);
		mission.mission = true;
		mission.missionLabel = Label("MissionLabel", mission.gameObject, "");
		ControllLevelManager shop = Add<ControllLevelManager>("Shop", menu);
		ControllLevelManager setting = Add<ControllLevelManager>("Setting", menu);
		ControllLevelManager more = Add<ControllLevelManager>("More", menu);
		ControllLevelManager exit = Add<ControllLevelManager>("Exit", menu);
		shop.shop = setting.setting = more.more = exit.exit = true;
		// Clicks reach disabled scripts, as in Unity; only the Mission button's manager listens for
		// Escape, so one press opens one dialog.
		shop.enabled = setting.enabled = more.enabled = exit.enabled = false;
		// The level menu's settings board has no pause board to go back to, so it gets null.
		setting.settingBoard = Settings(menu, null);
		Coins(menu);
		Add<GemOnLevelManager>("Money", menu).money = true;
		Add<GemOnLevelManager>("Diamond", menu).diamond = true;
		Add<GemOnLevelManager>("Gem", menu).gem = true;
	}

	static GameObject Settings(GameObject parent, GameObject pauseBoard)
	{
		GameObject board = Make("SettingBoard", parent);
		// Order matters: only the first three entries, Sound, Music and Vibrate, get a label,
		// chosen by index.
		string[] names = { "Sound", "Music", "Vibrate", "Sensitivity", "Accept", "Cancel" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject button = Make(names[i], board);
			if (names[i] == "Sensitivity")
				button.AddComponent<UISlider>();
			onSettings settings = button.AddComponent<onSettings>();
			settings.settingBoard = board;
			settings.pauseBoard = pauseBoard;
			if (i < 3)
				settings.label = Label(names[i] + "Label", button, "");
		}
		// The board is hidden only after all its buttons are wired.
		board.SetActive(false);
		return board;
	}

	static void Coins(GameObject parent)
	{
		CoinManager coins = Add<CoinManager>("Coins", parent);
		coins.money = Label("MoneyLabel", coins.gameObject, "");
		coins.diamond = Label("DiamondLabel", coins.gameObject, "");
	}

	/// <summary>
	/// "shop2" is the same shop opened on its bank tab.
	/// </summary>
	static void Shop(bool bank)
	{
		GameObject shop = Make("Shop", null);
		Coins(shop);
		ShowCaseScript showcase = Add<ShowCaseScript>("Showcase", shop);
		showcase.labelGrenade = Label("Grenades", showcase.gameObject, "");
		showcase.labelHealth = Label("HealthPacks", showcase.gameObject, "");
		foreach (string gun in new[] { "M9", "MP5", "AK47", "M16", "MK11" })
		{
			GameObject row = Make(gun, shop);
			ShopManager ammo = Add<ShopManager>("Ammo", row);
			ammo.labelAmmo = Label(gun + "Ammo", ammo.gameObject, "");
			Arm(ammo, gun);
			// M9 gets an ammo row only, with no Buy button and no equipped label.
			if (gun == "M9")
				continue;
			ShopManager buy = Add<ShopManager>("Buy", row);
			buy.buy = buy.gameObject;
			// The equipped label hangs off the row, not the Buy button, and starts hidden.
			buy.equiped = Label(gun + "Equiped", row, "EQUIPPED").gameObject;
			buy.equiped.SetActive(false);
			Arm(buy, gun);
		}
		Add<ControllShopManager>("Back", shop).back = true;
		GameObject bankTab = Make("BankTab", shop);
		Label("BankLabel", bankTab, "BANK");
		// The coin pack's collider starts disabled; onToggleEvent receives it in colliderDetect.
		BoxCollider pack = Add<BoxCollider>("CoinPack", bankTab);
		pack.enabled = false;
		GameObject confirm = Label("Confirm", shop, "CONFIRM").gameObject;
		UIToggle toggle = Add<UIToggle>("BankToggle", shop);
		onToggleEvent toggleEvent = toggle.gameObject.AddComponent<onToggleEvent>();
		toggleEvent.bankTab = bankTab;
		toggleEvent.confirm = confirm;
		toggleEvent.colliderDetect = new[] { pack };
		EventDelegate.Add(toggle.onChange, toggleEvent.AcceptEventBuyCoin);
		// Visibility is set after the toggle is wired: the tab is shown for "shop2" and hidden for
		// "shop".
		bankTab.SetActive(bank);
		confirm.SetActive(false);
	}

	static void Arm(ShopManager row, string gun)
	{
		// Exactly one flag is set for each of the five listed names; any other name sets none.
		row.m9 = gun == "M9";
		row.mp5 = gun == "MP5";
		row.ak47 = gun == "AK47";
		row.m16 = gun == "M16";
		row.m11 = gun == "MK11";
	}

	/// <summary>
	/// The loading screen leads into the match once it has shown.
	/// </summary>
	static void Loading()
	{
		Label("Loading", null, "LOADING");
		Application.LoadLevel("mainplay");
	}

	static void Result()
	{
		GameObject result = Make("Result", null);
		// Reads the statics left by the match, giving for example "KILLS 3 HEADSHOTS 1 MONEY 5".
		Label("MissionResult", result, Const.missionLabel);
		Label("Score", result, "KILLS " + Const.zombieKill + " HEADSHOTS " + Const.zombieHeadshots + " MONEY " + Const.moneyEarn);
		Add<onResult>("Continue", result);
	}

	/// <summary>
	/// The player stands at the origin facing +z; zombies come from gates 25 to 40 m ahead, in the
	/// line of fire, since the console player does not aim.
	/// </summary>
	static void MainPlay()
	{
		GameObject explosion = Engine.Prefab("Explosion");
		GameObject player = Make("Player", 0, 1.5f, 0);
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.AddComponent<SelfDamage>().damageTexture = new Texture2D(1, 1);
		GunHanddle gun = player.AddComponent<GunHanddle>();
		// AS_Bullet goes on the shared bullet prefab, so every instantiated copy carries it.
		gun.bullet = Engine.Prefab("Bullet");
		gun.bullet.AddComponent<AS_Bullet>();
		GameObject guns = Make("Guns", null);
		gun.guns = new[] { Make("M9", guns), Make("MP5", guns) };
		// Only the M9 starts active; MP5 is index 1, the gun the Weapon button switches to.
		gun.guns[1].SetActive(false);
		Make("FPSCamera", null).AddComponent<Animator>().enabled = false;
		// GrenadePos sits 10 m ahead; the grenade tests expect the bomb at z 10.
		Make("GrenadePos", 0, 1, 10);
		// The gas can stands 4 m to the side of the line of fire, at z 13, and explodes with
		// radius 4.
		GameObject gas = Make("Gas", 4, 0.5f, 13);
		gas.tag = "gas";
		gas.AddComponent<Collider>();
		Explosive(gas, explosion, 4).gas = true;

		GameObject hud = Make("HUD", null);
		Add<onShoot>("Fire", hud);
		Add<onReload>("Reload", hud);
		Add<onZoom>("Zoom", hud);
		Add<onChangeWeapons>("Weapon", hud);
		onGrenade grenade = Add<onGrenade>("Grenade", hud);
		grenade.labelGrenade = Label("GrenadeLabel", grenade.gameObject, "");
		grenade.grenade = Engine.Prefab("GrenadeBomb");
		// The grenade's blast radius is 5 m.
		Explosive(grenade.grenade, explosion, 5).grenade = true;
		onHealth health = Add<onHealth>("Health", hud);
		health.labelHealth = Label("HealthLabel", health.gameObject, "");

		// The revive popup starts shown, so its UIScaleAnimation hides it on waking.
		GameObject saveMe = Make("SaveMe", null);
		UIScaleAnimation anim = saveMe.AddComponent<UIScaleAnimation>();
		ConfirmSaveMe accept = Add<ConfirmSaveMe>("Accept", saveMe);
		ConfirmSaveMe decline = Add<ConfirmSaveMe>("Decline", saveMe);
		accept.accept = decline.cancel = true;
		accept.anim = decline.anim = anim;
		accept.grenade = grenade;
		accept.health = health;
		accept.labelGrenade = grenade.labelGrenade;
		accept.labelHealth = health.labelHealth;

		// The pause menu's boards, switched by ConfirmExit's cancel, which hides one board and shows another.
		GameObject pauseBoard = Make("PauseBoard", null);
		GameObject exitBoard = Make("ConfirmExitBoard", null);
		// Each Switch button hides its own board and shows the next one; Resume leads back to the
		// HUD.
		Switch("Pause", hud, pauseBoard);
		Switch("Resume", pauseBoard, hud);
		// The match has its own settings board at the root, which returns to the pause board.
		Switch("Settings", pauseBoard, Settings(null, pauseBoard));
		Switch("Exit", pauseBoard, exitBoard);
		Switch("No", exitBoard, pauseBoard);
		Add<ConfirmExit>("Yes", exitBoard).accept = true;
		pauseBoard.SetActive(false);
		exitBoard.SetActive(false);

		GameManager manager = Add<GameManager>("GameManager", null);
		manager.gameObject.AddComponent<AudioSource>();
		// The HUD goes in ui; the match tests expect it gone once the match ends or the revive
		// popup shows.
		manager.ui = new[] { hud };
		manager.gun = new[] { guns };
		manager._heathBar = Add<UIProgressBar>("HealthBar", hud);
		manager.fadingCompleted = Label("Completed", null, "MISSION COMPLETED").gameObject;
		manager.fadingMissionFailed = Label("Failed", null, "MISSION FAILED").gameObject;
		manager.fadingCompleted.SetActive(false);
		manager.fadingMissionFailed.SetActive(false);
		manager.deadTexure = new Texture2D(1, 1);
		manager.popUpSaveMe = saveMe;
		manager.priceSaveMe = Label("Price", saveMe, "");
		manager.onDead = new AudioClip("dead");
		manager.doubleKill = new AudioClip("doubleKill");
		manager.tripleKill = new AudioClip("tripleKill");
		manager.quadraKill = new AudioClip("quadraKill");

		AudioClip hitSound = new AudioClip("hit");
		SpawnerZombie spawner = Add<SpawnerZombie>("Spawner", null);
		spawner.gameObject.tag = "spawner";
		// Six zombies in all, spaced 3 s apart, with enemyCount as the cap on how many are alive
		// at once; at most zombieRun of them run.
		spawner.zombieNum = 6;
		spawner._timeSpawn = 3;
		spawner.enemyCount = 3;
		spawner.zombieRun = 2;
		spawner.zombieGround = 1;
		spawner._swap = new GameObject[3];
		spawner.pathContainer = new SWS.PathManager[3];
		for (int i = 0; i < 3; i++)
		{
			// Gates stand at z 30, 35 and 40, on the line of fire.
			spawner._swap[i] = Make("Gate" + i, 0, 0, 30 + i * 5);
			spawner.pathContainer[i] = Path("Path" + i, spawner._swap[i].transform.position);
		}
		// In _zombieGround, index 0 is the lying zombie and index 1 the undead FireBoss; the tests
		// pick them by that index.
		spawner._zombie = new[] { Zombie("Zombie", ZombieManager.zombieKind.ZombieWalk, false, hitSound) };
		spawner._zombieGround = new[] { Zombie("GroundZombie", ZombieManager.zombieKind.None, false, hitSound), Zombie("FireBoss", ZombieManager.zombieKind.None, true, hitSound) };
		// Dogs start nearest, at z 25: two in all, one at a time.
		SpawnerPoint dogs = Make("DogSpawner", 0, 0, 25).AddComponent<SpawnerPoint>();
		dogs.gameObject.tag = "spawner";
		dogs.zombie = new[] { Zombie("Dog", ZombieManager.zombieKind.ZombieDog, false, hitSound) };
		dogs.zombiesAttact = 1;
		dogs.zombieNum = 2;
		dogs.pathFinding = Path("DogPath", dogs.transform.position);
	}

	static GasExplosion Explosive(GameObject body, GameObject explosion, float radius)
	{
		GasExplosion explosive = body.AddComponent<GasExplosion>();
		explosive.explosionPraticle = explosion;
		explosive.clip = new AudioClip("explosion");
		explosive.explosionRadius = radius;
		return explosive;
	}

	static void Switch(string name, GameObject board, GameObject next)
	{
		ConfirmExit button = Add<ConfirmExit>(name, board);
		button.cancel = true;
		button.confirmExitBoard = board;
		button.pauseBoard = next;
	}

	/// <summary>
	/// Four waypoints from the start straight to just within a zombie's reach of the player.
	/// </summary>
	static SWS.PathManager Path(string name, Vector3 start)
	{
		SWS.PathManager path = Add<SWS.PathManager>(name, null);
		// The end is on the ground, 1.2 m from the origin toward the start. A start directly above
		// the origin gives a zero direction, so that path ends at the origin. From gate (0, 0, 30)
		// the waypoints fall at z 30, 20.4, 10.8 and 1.2.
		Vector3 end = new Vector3(start.x, 0, start.z).normalized * 1.2f;
		path.waypoints = new Transform[4];
		for (int i = 0; i < 4; i++)
			path.waypoints[i] = Make(name + "Point" + i, path.gameObject).transform;
		for (int i = 0; i < 4; i++)
			path.waypoints[i].position = start + (end - start) * (i / 3f);
		return path;
	}

	/// <summary>
	/// A zombie prefab: its root (tag Enemy) takes grenades; its Body and Head hit boxes take bullets.
	/// </summary>
	static GameObject Zombie(string name, ZombieManager.zombieKind kind, bool undead, AudioClip hitSound)
	{
		GameObject zombie = Engine.Prefab(name);
		zombie.tag = "Enemy";
		zombie.AddComponent<Collider>();
		zombie.AddComponent<Status>();
		zombie.AddComponent<NavMeshAgent>();
		zombie.AddComponent<SWS.navMove>();
		zombie.AddComponent<Animator>();
		zombie.AddComponent<Animation>();
		zombie.AddComponent<AudioSource>();
		ZombieManager manager = zombie.AddComponent<ZombieManager>();
		manager.zombieType = kind;
		manager.zombieUndead = undead;
		manager.movementSpeedWalk = 1.5f;
		manager.movementSpeedRun = 3;
		manager._soundZombieAttack = new[] { new AudioClip("attack1"), new AudioClip("attack2") };
		manager._soundOfZombie = new[] { new AudioClip("groan") };
		zombie.AddComponent<ZombieEvents>();
		HitBox(Add<Hit_Body>("Body", zombie), 1.2f, 0.5f, hitSound);
		HitBox(Add<Hit_Head>("Head", zombie), 1.8f, 0.25f, hitSound);
		return zombie;
	}

	static void HitBox(AS_BulletHiter box, float height, float radius, AudioClip hitSound)
	{
		box.transform.localPosition = new Vector3(0, height, 0);
		box.gameObject.AddComponent<Collider>().radius = radius;
		// RootObject is taken from the parent, so a hit box must be made under its zombie, as Add
		// does here.
		box.RootObject = box.transform.parent.gameObject;
		box.Sound = hitSound;
	}
}
