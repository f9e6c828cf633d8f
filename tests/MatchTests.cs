/*
 * Exercises the mainplay scene end to end through the SceneTest helpers. Each test loads the
 * scene, in several cases after writing PlayerPrefs first, then acts through Play input strings,
 * direct field writes or the Spawn, Aim and Shoot helpers. It advances time with Engine.Frame and
 * Engine.Wait and asserts on component fields, PlayerPrefs, Const statics, found objects, played
 * clips and drawn textures. The properties and helpers look objects up again on every use, so they
 * follow whatever scene the last Load produced.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
	static GameManager Manager { get { return Find<GameManager>("GameManager"); } }
	static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	/// <summary>
	/// A zombie from the level's own spawner, standing still at (x, 0, z) in front of the player.
	/// </summary>
	static GameObject Spawn(float x, float z, int kind = -1)
	{
		SpawnerZombie spawner = Find<SpawnerZombie>("Spawner");
		// A negative kind picks the first walker prefab; 0 or more indexes the ground prefabs, so
		// Spawn(x, z, 1) gives the second ground one. The copy is named with "(Clone)", which is
		// why later lookups use "Zombie(Clone)/Head".
		GameObject prefab = kind < 0 ? spawner._zombie[0] : spawner._zombieGround[kind];
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
	}

	/// <summary>
	/// A tap on fire: one shot, and time for the bullet to land.
	/// </summary>
	static void Shoot()
	{
		// Press and release go in back to back, and the 0.2 s wait runs the frames in which the
		// bullet travels and reports its hit.
		Play("press Fire");
		Play("release Fire");
		Engine.Wait(0.2f);
	}

	static void Aim(GameObject target)
	{
		// LookRotation keeps the player upright and points its forward straight at the target's
		// position.
		Player.transform.rotation = Quaternion.LookRotation(target.transform.position - Player.transform.position);
	}

	[Fact]
	public void FireShootsWhileHeldAndTheGunButtonsReachTheSameGun()
	{
		Load("mainplay");
		GunHanddle gun = Player.GetComponent<GunHanddle>();
		Play("press Fire");
		// Assumes a full clip of 30, so a count above 0 here proves the press alone fired before
		// any time passed.
		int firstShots = 30 - gun.ammo;
		Engine.Wait(0.5f);
		Assert.True(firstShots > 0 && 30 - gun.ammo > firstShots);
		Play("release Fire");
		int left = gun.ammo;
		Engine.Wait(0.5f);
		// Half a second after release, ammo is unchanged, so firing stops with the button.
		Assert.Equal(left, gun.ammo);
		Play("click Reload");
		Assert.Equal(30, gun.ammo);
		Play("click Zoom");
		Assert.True(gun.zoomed);
		Play("click Weapon");
		// One Weapon click moves the index from 0 to 1; SwitchGun wraps it with a modulo.
		Assert.Equal(1, gun.gunIndex);
		Assert.NotNull(GameObject.Find("Guns/MP5"));
	}

	[Fact]
	public void BodyHitsTakeTheBulletsDamageAndSoundOnEveryFourthLiveHit()
	{
		Load("mainplay");
		GameObject zombie = Spawn(0, 10);
		// One frame lets the new zombie run its start-up before it is shot.
		Engine.Frame();
		for (int hit = 1; hit <= 4; hit++)
		{
			Assert.DoesNotContain(Engine.played, clip => clip.name == "hit");
			Shoot();
			// Each body hit takes 10, so after hit 4 the zombie has 100 - 40 = 60 and is still
			// alive.
			Assert.Equal(100 - 10 * hit, zombie.GetComponent<Status>().hp);
		}
		// The "hit" clip is absent before every shot and present exactly once after the fourth, so
		// only every fourth live hit plays it.
		Assert.Single(Engine.played, clip => clip.name == "hit");
	}

	[Fact]
	public void OnlyTheFirstHeadHitCountsAndPays()
	{
		Load("mainplay");
		GameObject zombie = Spawn(0, 10);
		// Raising hp to 1000 keeps the zombie alive, so the head hit's 100 damage shows as 1000 -
		// 100 = 900.
		zombie.GetComponent<Status>().hp = 1000;
		Engine.Frame();
		Aim(GameObject.Find("Zombie(Clone)/Head"));
		Shoot();
		Assert.Equal(900, zombie.GetComponent<Status>().hp);
		Assert.True(zombie.GetComponent<ZombieManager>().isHeadShoot);
		Shoot();
		// The second head shot leaves hp at 900, and money, earnings and the headshot count stay
		// at one payment of 5.
		Assert.Equal(900, zombie.GetComponent<Status>().hp);
		Assert.Equal(5, PlayerPrefs.GetInt(Const.moneyKey));
		Assert.Equal(5, Const.moneyEarn);
		Assert.Equal(1, Const.zombieHeadshots);
	}

	[Fact]
	public void AKilledWalkerDiesPaysOnceAndIsGoneThreeSecondsLater()
	{
		Load("mainplay");
		GameObject zombie = Spawn(0, 10);
		Engine.Frame();
		zombie.GetComponent<Status>().hp = 0;
		Engine.Wait(0.5f);
		Animator animator = zombie.GetComponent<Animator>();
		Assert.True(animator.GetBool("dead") || animator.GetBool("dead2"));
		Assert.Equal(1, Const.zombieKill);
		Assert.Equal(5, Const.moneyEarn);
		Assert.Equal(5, PlayerPrefs.GetInt(Const.moneyKey));
		Assert.Equal(1, Manager.combatSystem);
		// The pose chosen at death must stay the same for the next 30 frames instead of being
		// picked again.
		bool pose = animator.GetBool("dead");
		for (int frame = 0; frame < 30; frame++)
		{
			Engine.Frame();
			Assert.Equal(pose, animator.GetBool("dead"));
		}
		Engine.Wait(1.3f);
		Assert.True(zombie);
		Engine.Wait(0.3f);
		// The zombie is still there at the earlier check and gone 0.3 s later, and the kill count
		// stays 1 through its removal.
		Assert.False(zombie);
		Assert.Equal(1, Const.zombieKill);
	}

	[Fact]
	public void GroundZombiesGetUpAndAnUndeadOneRisesAgainUnlessHeadShot()
	{
		Load("mainplay");
		GameObject ground = Spawn(-3, 10, 0), undead = Spawn(3, 10, 1), headShot = Spawn(0, 10, 1);
		Engine.Frame();
		Assert.Equal(ZombieManager.zombieKind.None, ground.GetComponent<ZombieManager>().zombieType);
		// Kind 0 lies still at first: no type and speed 0, until the 3.1 s wait turns it into a
		// ZombieGround walking at 1.5.
		Assert.Equal(0, ground.GetComponent<NavMeshAgent>().speed);
		Engine.Wait(3.1f);
		Assert.Equal(ZombieManager.zombieKind.ZombieGround, ground.GetComponent<ZombieManager>().zombieType);
		Assert.Equal(1.5f, ground.GetComponent<NavMeshAgent>().speed);
		ground.GetComponent<Status>().hp = 0;
		undead.GetComponent<Status>().hp = 0;
		// Three clones each carry a Hit_Head, so the head is chosen by its RootObject. One head
		// hit deals 100, enough to kill this 100-hp zombie.
		Aim(Object.FindObjectsOfType<Hit_Head>().First(head => head.RootObject == headShot).gameObject);
		Shoot();
		Assert.True(ground.GetComponent<Animation>().IsPlaying("die"));
		Assert.True(undead.GetComponent<Animation>().IsPlaying("die"));
		Engine.Wait(3);
		Assert.False(ground);
		Engine.Wait(1);
		Assert.False(headShot);
		// After 4 s the undead kind-1 zombie is back at 100 hp as a ZombieGround, while the
		// head-shot one and the kind-0 one are gone.
		Assert.Equal(100, undead.GetComponent<Status>().hp);
		Assert.Equal(ZombieManager.zombieKind.ZombieGround, undead.GetComponent<ZombieManager>().zombieType);
	}

	[Fact]
	public void ADogRunsAttacksAndDiesWithItsOwnClips()
	{
		Load("mainplay");
		// The dog is the one DogSpawner places as its child when the scene loads.
		GameObject dog = GameObject.Find("DogSpawner/Dog(Clone)");
		Animation clips = dog.GetComponent<Animation>();
		Assert.True(clips.IsPlaying("run_fast"));
		Engine.Wait(9);
		// Contains with a predicate passes when any of the listed attack clips is playing.
		Assert.Contains(new[] { "attack_01", "attack_02", "attack_04", "attack_05" }, clips.IsPlaying);
		Assert.True(Manager._hp < 100);
		dog.GetComponent<Status>().hp = 0;
		Engine.Frame();
		Assert.Contains(new[] { "death_01", "death_02", "death_03", "death_05" }, clips.IsPlaying);
	}

	[Fact]
	public void AnAttackHurtsThePlayerAndFlashesTheDamage()
	{
		Load("mainplay");
		Spawn(0, 1);
		Engine.Wait(1.2f);
		// A zombie spawned 1 unit away gets one hit in within 1.2 s: 100 - 10 = 90.
		Assert.Equal(90, Manager._hp);
		Assert.Contains(Player.GetComponent<SelfDamage>().damageTexture, Engine.drawn);
	}

	[Fact]
	public void SpawnerZombieSendsZombiesOnTheirGatesPathsThenRemovesItself()
	{
		Engine.Load("mainplay");
		// Removing the dog spawner leaves only this spawner's zombies under the Enemy tag.
		Object.Destroy(GameObject.Find("DogSpawner"));
		SpawnerZombie spawner = GameObject.Find("Spawner").GetComponent<SpawnerZombie>();
		spawner.enemyCount = 1;
		Engine.Wait(7);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
		// The raised hp keeps the player alive through the whole wave, and the cap of 99 no longer
		// limits it.
		Manager._hp = 10000;
		spawner.enemyCount = 99;
		GameObject[] gates = spawner._swap;
		List<GameObject> seen = new List<GameObject>(GameObject.FindGameObjectsWithTag("Enemy"));
		// Starting last one full interval back lets the first new zombie pass the spacing check at
		// once.
		float last = Time.time - spawner._timeSpawn;
		// Loops until the spawner destroys itself, checking each zombie in the frame it first
		// appears.
		while (spawner)
		{
			Engine.Frame();
			foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Enemy").Except(seen))
			{
				seen.Add(zombie);
				Assert.True(Time.time - last >= spawner._timeSpawn);
				last = Time.time;
				// The gate is the one the zombie stands on, within 0.01. Only the last gate gives
				// a lying zombie, and the path container shares the gate's index.
				int gate = System.Array.FindIndex(gates, g => Vector3.Distance(g.transform.position, zombie.transform.position) < 0.01f);
				bool lying = zombie.GetComponent<ZombieManager>().zombieType == ZombieManager.zombieKind.None;
				Assert.Equal(lying, gate == gates.Length - 1);
				SWS.navMove walk = zombie.GetComponent<SWS.navMove>();
				Assert.Same(spawner.pathContainer[gate], walk.pathContainer);
				// Message slot 3 must hold exactly one RotateTowards call, aimed at the zombie
				// itself.
				Assert.Equal("RotateTowards", Assert.Single(walk.messages.list[3].message));
				Assert.Same(zombie, walk.messages.list[3].obj[0]);
			}
		}
		// Six in all, counting the one that appeared under the cap of 1, with no more runners than
		// zombieRun; every gate is destroyed by the end.
		Assert.Equal(6, seen.Count);
		Assert.InRange(seen.Count(z => z.GetComponent<ZombieManager>().zombieType == ZombieManager.zombieKind.ZombieRun), 0, spawner.zombieRun);
		Assert.All(gates, gate => Assert.False(gate));
	}

	[Fact]
	public void SpawnerZombieSendsTheBossOnceWhenBossFireIsSet()
	{
		Engine.Load("mainplay");
		SpawnerZombie spawner = GameObject.Find("Spawner").GetComponent<SpawnerZombie>();
		spawner.bossFire = true;
		spawner.zombieNum = 1;
		spawner.enemyCount = 99;
		Engine.Wait(3.2f);
		GameObject boss = GameObject.Find("FireBoss(Clone)");
		Assert.Same(spawner.pathContainer[0], boss.GetComponent<SWS.navMove>().pathContainer);
		Assert.False(spawner);
		Assert.False(spawner._swap[0]);
		// Single with a predicate requires exactly one FireBoss clone among the enemies, while
		// other enemies may be present.
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"), e => e.name == "FireBoss(Clone)");
	}

	[Fact]
	public void SpawnerPointKeepsFewerThanZombiesAttactThenRemovesItself()
	{
		Load("mainplay");
		GameObject spawner = GameObject.Find("DogSpawner");
		GameObject dog = GameObject.Find("DogSpawner/Dog(Clone)");
		// The point holds one dog at a time, and still only one after a further second.
		Assert.Equal(1, spawner.transform.childCount);
		Assert.Same(spawner.GetComponent<SpawnerPoint>().pathFinding, dog.GetComponent<SWS.navMove>().pathContainer);
		Assert.Equal("RotateTowards", Assert.Single(dog.GetComponent<SWS.navMove>().messages.list[3].message));
		Engine.Wait(1);
		Assert.Equal(1, spawner.transform.childCount);
		dog.GetComponent<Status>().hp = 0;
		Engine.Wait(3.1f);
		// A dog killed with hp 0 is gone within 3.1 s and a second one takes its place; once that
		// one dies too, the point destroys itself.
		Assert.False(dog);
		GameObject last = GameObject.Find("DogSpawner/Dog(Clone)");
		Assert.True(last);
		Engine.Wait(1);
		Assert.True(last);
		last.GetComponent<Status>().hp = 0;
		Engine.Wait(3.1f);
		Assert.False(last);
		Assert.False(spawner);
	}

	[Fact]
	public void AGrenadeKillsEnemiesInReachHurtsThePlayerAndSetsOffGas()
	{
		PlayerPrefs.SetInt(Const.grenadeKey, 2);
		Load("mainplay");
		GameObject near = Spawn(0, 11), far = Spawn(0, 20);
		Player.transform.position = new Vector3(0, 1.5f, 7);
		Play("click Grenade");
		Assert.Equal("1", Text("GrenadeLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.grenadeKey));
		// The player stands at z = 7 and the bomb lands at z = 10. The zombie at z = 11 is 1 unit
		// away and dies; the one at z = 20, 10 units away, keeps 100. The player, 3 units away,
		// drops to 70.
		Assert.Equal(10, GameObject.Find("GrenadeBomb(Clone)").transform.position.z);
		Engine.Wait(2.5f);
		Assert.Equal(0, near.GetComponent<Status>().hp);
		Assert.Equal(100, far.GetComponent<Status>().hp);
		Assert.Equal(70, Manager._hp);
		Assert.Null(GameObject.Find("Gas"));
	}

	[Fact]
	public void AGrenadeExplodesOnceEvenAcrossASlowFrame()
	{
		PlayerPrefs.SetInt(Const.grenadeKey, 1);
		Load("mainplay");
		Player.transform.position = new Vector3(0, 1.5f, 7);
		Play("click Grenade");
		Engine.Wait(2.3f);
		// A single 0.3 s frame carries time past the fuse; hp of exactly 70, not 40, shows the
		// blast hit only once.
		Engine.Frame(0.3f);
		Assert.Null(GameObject.Find("GrenadeBomb(Clone)"));
		Assert.Equal(70, Manager._hp);
	}

	[Fact]
	public void GrenadesShowAtMostNineAndNoneLeftThrowsNothing()
	{
		PlayerPrefs.SetInt(Const.grenadeKey, 12);
		Load("mainplay");
		// A stock of 12 is shown as 9.
		Assert.Equal("9", Text("GrenadeLabel"));
		PlayerPrefs.SetInt(Const.grenadeKey, 0);
		Load("mainplay");
		Play("click Grenade");
		Assert.Null(GameObject.Find("GrenadeBomb(Clone)"));
		Assert.Equal("0", Text("GrenadeLabel"));
		// With none left, the click throws nothing and the stored count stays at 0 instead of
		// going negative.
		Assert.Equal(0, PlayerPrefs.GetInt(Const.grenadeKey));
	}

	[Fact]
	public void HealthPacksHealFiftyUpToAHundredWhileAnyAreLeft()
	{
		PlayerPrefs.SetInt(Const.healthKey, 2);
		Load("mainplay");
		Manager._hp = 30;
		Play("click Health");
		// 30 + 50 = 80 and the stock drops from 2 to 1.
		Assert.Equal(80, Manager._hp);
		Assert.Equal("1", Text("HealthLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt(Const.healthKey));
		Manager._hp = 70;
		Play("click Health");
		// 70 + 50 = 120 is capped at 100, and this click uses up the last pack.
		Assert.Equal(100, Manager._hp);
		Manager._hp = 40;
		Play("click Health");
		// With no packs left, the click leaves hp at 40.
		Assert.Equal(40, Manager._hp);
		Assert.Equal("0", Text("HealthLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt(Const.healthKey));
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(10, 10)]
	public void AnEmptiedLevelCompletesTheMission(int mission, int next)
	{
		PlayerPrefs.SetInt(Const.keyMission, mission);
		Engine.Load("mainplay");
		GameObject.Find("Spawner").GetComponent<SpawnerZombie>().zombieNum = 0;
		GameObject.Find("DogSpawner").GetComponent<SpawnerPoint>().zombieNum = 0;
		Engine.Wait(1.7f);
		Assert.Equal("MISSION COMPLETED", Const.missionLabel);
		Assert.NotNull(GameObject.Find("Completed"));
		Assert.Null(GameObject.Find("HUD"));
		Assert.Equal(mission, Const.mission);
		// Mission 3 stores 4 as the next mission, while mission 10 stays at 10.
		Assert.Equal(next, PlayerPrefs.GetInt(Const.keyMission));
		Engine.Wait(1.6f);
		// The result scene comes up 1.7 + 1.6 = 3.3 s after load.
		Assert.Equal("result", Engine.scene);
		Assert.Equal("MISSION COMPLETED", Text("MissionResult"));
	}

	[Fact]
	public void DyingWithoutDiamondsForARevivesFailsTheMission()
	{
		// One diamond is below the first revive price of 2, so no SaveMe board appears.
		PlayerPrefs.SetInt(Const.diamondKey, 1);
		Load("mainplay");
		Manager._hp = 0;
		Engine.Wait(0.1f);
		Assert.Equal("MISSION FAILED", Const.missionLabel);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("spawner"));
		Assert.NotNull(GameObject.Find("Failed"));
		Assert.Null(GameObject.Find("SaveMe"));
		Engine.Wait(3.8f);
		// Still in mainplay at 3.9 s and in result by 4.1 s.
		Assert.Equal("mainplay", Engine.scene);
		Engine.Wait(0.2f);
		Assert.Equal("result", Engine.scene);
	}

	[Fact]
	public void AcceptingTheReviveRestoresThePlayerForItsPrice()
	{
		PlayerPrefs.SetInt(Const.diamondKey, 10);
		PlayerPrefs.SetInt(Const.grenadeKey, 9);
		PlayerPrefs.SetInt(Const.healthKey, 3);
		Load("mainplay");
		Manager._hp = 0;
		Engine.Frame();
		Assert.Equal("2", Text("SaveMe/Price"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("HUD"));
		Assert.Equal(0, GameObject.Find("SaveMe").transform.localScale.x);
		Engine.Wait(0.5f);
		// The board's scale grows from 0 to 1 within the half second, checked to 3 decimal places.
		Assert.Equal(1, GameObject.Find("SaveMe").transform.localScale.x, 3);
		Play("click SaveMe/Accept");
		Assert.Null(GameObject.Find("SaveMe"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, Manager._hp);
		// The revive costs 2 diamonds (10 to 8) and gives one grenade and one health pack. The
		// stored grenades reach 10, while the label still shows the capped 9.
		Assert.Equal(8, PlayerPrefs.GetInt(Const.diamondKey));
		Assert.Equal("9", Text("GrenadeLabel"));
		Assert.Equal(10, PlayerPrefs.GetInt(Const.grenadeKey));
		Assert.Equal("4", Text("HealthLabel"));
		Assert.Equal(4, PlayerPrefs.GetInt(Const.healthKey));
		Manager._hp = 0;
		Engine.Frame();
		// The second revive in the match costs 4, twice the first.
		Assert.Equal("4", Text("SaveMe/Price"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void DecliningTheReviveEndsTheMatchWithSoundOnOrOff(int sound)
	{
		PlayerPrefs.SetInt(Const.soundKey, sound);
		PlayerPrefs.SetInt(Const.diamondKey, 10);
		Load("mainplay");
		Manager._hp = 0;
		Engine.Frame();
		Play("click SaveMe/Decline");
		Assert.Null(GameObject.Find("SaveMe"));
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("Failed"));
		Engine.Wait(4);
		Assert.Equal("result", Engine.scene);
		Assert.Equal("MISSION FAILED", Text("MissionResult"));
	}

	[Theory]
	[InlineData(2, 1, "doubleKill")]
	[InlineData(3, 1, "tripleKill")]
	[InlineData(4, 1, "quadraKill")]
	[InlineData(2, 0, null)]
	public void KillsWithinHalfASecondPlayAStreakWhenSoundIsOn(int kills, int sound, string streak)
	{
		PlayerPrefs.SetInt(Const.soundKey, sound);
		PlayerPrefs.SetInt(Const.grenadeKey, 1);
		Load("mainplay");
		for (int i = 0; i < kills; i++)
			Spawn(i - 1.5f, 10);
		Play("click Grenade");
		Engine.Wait(3);
		string[] streaks = { "doubleKill", "tripleKill", "quadraKill" };
		// The whole filtered sequence is compared, so only the top streak may play and no lesser
		// one before it; a null streak, with sound off, expects none at all.
		Assert.Equal(streaks.Where(s => s == streak), Engine.played.Select(c => c.name).Where(streaks.Contains));
	}

	[Fact]
	public void TheHealthBarShowsHpAndDeathDrawsTheDeadOverlay()
	{
		Load("mainplay");
		Manager._hp = 70;
		Engine.Frame();
		// 70 hp fills the bar to 0.7, checked to 4 decimal places.
		Assert.Equal(0.7f, Find<UIProgressBar>("HealthBar").value, 4);
		Assert.DoesNotContain(Manager.deadTexure, Engine.drawn);
		Manager._hp = 0;
		Engine.Frame();
		Assert.Contains(Manager.deadTexure, Engine.drawn);
		Assert.True(Find<Animator>("FPSCamera").enabled);
	}

	[Fact]
	public void LeavingAMatchAsksFirstAndCancelGoesBackToThePauseBoard()
	{
		Load("mainplay");
		Play("click Pause");
		Play("click Settings");
		Play("click Cancel");
		Assert.NotNull(GameObject.Find("PauseBoard"));
		Play("click Exit");
		Play("click No");
		Assert.Null(GameObject.Find("ConfirmExitBoard"));
		Assert.NotNull(GameObject.Find("PauseBoard"));
		Play("click Exit");
		// The scale is forced to 0 before Yes to show that leaving the match restores it to 1.
		Time.timeScale = 0;
		Play("click Yes");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("level", Engine.scene);
	}
}
