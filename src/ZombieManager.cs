/*
 * Runs one zombie's behaviour by zombieType: Walk and Run drive an Animator through bool
 * parameters, while Ground and Dog cross-fade legacy animation clips. Each frame Update picks
 * move, hit, attack or death from hp and the isHits and zombieIsMoving flags, and stops the
 * NavMeshAgent while the zombie is hit or dead. Death starts DestroyZombie, which pays rewards and
 * removes the object after 3 seconds; an undead Ground zombie instead runs GetupZombie. A zombie
 * starting as None clears Const.isZombieGround, and a destroyed Ground zombie sets it again for
 * SpawnerZombie.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ZombieManager : MonoBehaviour
{
	public enum zombieKind{
		None,
		ZombieWalk,
		ZombieRun,
		ZombieDog,
		ZombieGround,
		ZombieUndead
	}
	public zombieKind zombieType = zombieKind.ZombieWalk;
	
	NavMeshAgent navMesh;
	Animator _zombieAnimator;
	Status _zombieStatus;
	public  bool isHits = false;
	GameObject _player;
	string animHandle;
	public int zombieDamage = 10;
	public AudioClip[] _soundZombieAttack;
	public AudioClip[] _soundOfZombie;

	public float movementSpeedWalk;
	public float movementSpeedRun;
	/// <summary>
	/// Rolled in Start only for None (1 or 2) and Dog (1 to 5); it picks Ground clips such as walk1
	/// and Dog clips such as attack_01.
	/// </summary>
	private int randomStage = 0;
	private bool isDead = false;
	public bool zombieWalk = false;
	public bool zombieRun = false;
	public bool zombieGround = false;
	public bool zombieUndead = false;
	[HideInInspector] public bool isHeadShoot = false;
	/// <summary>
	/// Keeps DestroyZombie's rewards to a single payout even if the coroutine starts more than
	/// once.
	/// </summary>
	private int checkOnceTime = 0;

	public bool zombieIsMoving = true;
	
	void Start()
	{
		// SoundOfZombie first runs after 1 second and then every 6 seconds.
		InvokeRepeating("SoundOfZombie",1,6);
		navMesh = GetComponent<NavMeshAgent> ();
		_zombieAnimator = GetComponent<Animator> ();
		_zombieStatus = GetComponent<Status> ();
		_player = GameObject.FindGameObjectWithTag ("Player");
		
		// A None zombie starts still, with speed 0 and the die clip set to play once; after 3
		// seconds ChangeStage turns it into a walking Ground zombie.
		if(zombieType == zombieKind.None)
		{
			Const.isZombieGround = false;
			randomStage = UnityEngine.Random.Range(1,3);
			navMesh.speed = 0;
			animation["die"].wrapMode = WrapMode.Once;
			Invoke("ChangeStage", 3);
		}
		
		if(zombieType == zombieKind.ZombieWalk)
		{
			animHandle = "walk";
			navMesh.speed = movementSpeedWalk;
		}
		else if(zombieType == zombieKind.ZombieRun)
		{
			animHandle = "run";
			navMesh.speed = movementSpeedRun;
		}
		
		if(zombieType == zombieKind.ZombieDog)
		{
			navMesh.speed = movementSpeedRun;
			randomStage = UnityEngine.Random.Range(1,6);
		}
	}
	
	void Update ()
	{
		//Zombie Walk & Zombie Run//
		if(zombieType == zombieKind.ZombieWalk || zombieType == zombieKind.ZombieRun)
		{
			if (_zombieStatus.hp > 0) {
				if(zombieIsMoving == true){ // di chuyen 
					if(isHits == false)
					{
						_zombieAnimator.SetBool(animHandle, true);
					}
					else
					{
						// Speed stays 0 until EndHits restores it.
						navMesh.speed = 0;
						_zombieAnimator.SetBool("idle", false);
						_zombieAnimator.SetBool("walk", false);
						_zombieAnimator.SetBool("run", false);
						_zombieAnimator.SetBool("crawl", false);
						_zombieAnimator.SetBool("hit", true);
						_zombieAnimator.SetBool("attack", false);
						_zombieAnimator.SetBool("dead", false);
						_zombieAnimator.SetBool("dead2", false);
						
					}
				}
				else //dung, tan cong 
				{
					if(isHits == false)
					{
						RotateTowards(_player);
						_zombieAnimator.SetBool("idle", false);
						_zombieAnimator.SetBool("walk", false);
						_zombieAnimator.SetBool("run", false);
						_zombieAnimator.SetBool("crawl", false);
						_zombieAnimator.SetBool("hit", false);
						_zombieAnimator.SetBool("attack", true);
						_zombieAnimator.SetBool("dead", false);
						_zombieAnimator.SetBool("dead2", false);

					}
					else
					{
						_zombieAnimator.SetBool("idle", false);
						_zombieAnimator.SetBool("walk", false);
						_zombieAnimator.SetBool("run", false);
						_zombieAnimator.SetBool("crawl", false);
						_zombieAnimator.SetBool("hit", true);
						_zombieAnimator.SetBool("attack", false);
						_zombieAnimator.SetBool("dead", false);
						_zombieAnimator.SetBool("dead2", false);
					}
				}
				
			} 
			else 
			{ 
				navMesh.speed = 0;

				_zombieAnimator.SetBool("idle", false);
				_zombieAnimator.SetBool("walk", false);
				_zombieAnimator.SetBool("run", false);
				_zombieAnimator.SetBool("crawl", false);
				_zombieAnimator.SetBool("hit", false);
				_zombieAnimator.SetBool("attack", false);

				// This branch runs every frame while hp is at or below 0; isDead limits the death
				// pose roll and DestroyZombie to one start.
				if(isDead == false)
				{
					int deadPose = UnityEngine.Random.Range(0,2);
					if(deadPose == 0)
					{
						_zombieAnimator.SetBool("dead", true);
						_zombieAnimator.SetBool("dead2", false);
					}
					else
					{
						_zombieAnimator.SetBool("dead", false);
						_zombieAnimator.SetBool("dead2", true);
					}
					StartCoroutine(DestroyZombie());
					isDead = true;
				}
			}
		}
		
		//Zombie Ground//
		if(zombieType == zombieKind.ZombieGround)
		{
			if (_zombieStatus.hp > 0) {
				if (zombieIsMoving == true) {
					if (isHits == false) {
						animation.CrossFade("walk" + randomStage);
					} else {
						navMesh.speed = 0;
						animation.CrossFade ("hit");
						// Update starts this coroutine on each frame that isHits stays true; the
						// first one to finish clears isHits and restores speed.
						StartCoroutine (WaitEndHitCallback (animation ["hit"].length));
					}
				} else {
					if (isHits == false) {
						RotateTowards (_player);
						animation.CrossFade ("attack" + randomStage);
					} else {
						animation.CrossFade ("hit");
						StartCoroutine (WaitEndHitCallback (animation ["hit"].length));
					}
				}
				
			} 
			else {
				navMesh.speed = 0;
				if (isDead == false && zombieUndead == false) {
					animation.CrossFade ("die");
					StartCoroutine (DestroyZombie ());
					isDead = true;
				}

				// An undead zombie plays die, but GetupZombie, not DestroyZombie, decides what
				// happens next.
				if (isDead == false && zombieUndead == true) {
					animation.CrossFade ("die");
					StartCoroutine (GetupZombie ());
					isDead = true;
				}
			}
		}
		
		//Zombie Dog//
		if(zombieType == zombieKind.ZombieDog)
		{
			if (_zombieStatus.hp > 0) {
				if (zombieIsMoving == true) {
					if (isHits == false) {
						animation.CrossFade ("run_fast");
					} else {
						navMesh.speed = 0;
						animation.CrossFade ("hit_01");
						StartCoroutine (WaitEndHitCallback (animation ["hit_01"].length));
					}
				} else {
					if (isHits == false) {
						RotateTowards (_player);
						// randomStage is changed in place here and in the death branch. A roll of
						// 3 becomes 4, so it attacks with attack_04 and dies with death_03; a roll
						// of 4 does the same, and a roll of 5 uses attack_05 and death_05.
						if(randomStage == 3)
						{
							randomStage = randomStage + 1;
						}
						animation.CrossFade("attack_0" + randomStage);
					} else {
						animation.CrossFade ("hit_01");
						StartCoroutine (WaitEndHitCallback (animation ["hit_01"].length));
					}
				}
				
			} 
			else 
			{
				navMesh.speed = 0;
				if(isDead == false)
				{
					if(randomStage == 4)
					{
						randomStage = randomStage - 1;
					}
					animation.CrossFade("death_0" + randomStage);
					StartCoroutine (DestroyZombie ());
					isDead = true;
				}
			}
		}
	}

	void SoundOfZombie()
	{
		// A missing sound key reads as 0, so sound stays off until a nonzero value is stored.
		if(PlayerPrefs.GetInt(Const.soundKey) != 0)
		{
			if (_soundOfZombie != null && _soundOfZombie.Length != 0)
			{
				int rdSound = UnityEngine.Random.Range (0, _soundOfZombie.Length);
				audio.PlayOneShot (_soundOfZombie [rdSound]);
			} 
		}
	}

	void RotateTowards (GameObject target)
	{
		// Zeroing x and z keeps only the yaw, so the zombie turns about the vertical axis. Slerp
		// by deltaTime/20 covers about 1/1200 of the remaining angle per frame at 60 frames per
		// second.
		Vector3 vectorToTarget = (target.transform.position - transform.position).normalized;
		Quaternion rotation = Quaternion.LookRotation(vectorToTarget);
		rotation.x = 0;
		rotation.z = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime / 20);
	}

	IEnumerator GetupZombie()
	{
		yield return new WaitForSeconds (4);

		// Without a headshot, the zombie becomes None while getup2 plays, and Update ignores it.
		// WaitEndGetupCallback then returns it to Ground with hp 100. A headshot removes it with
		// no rewards paid.
		if (isHeadShoot == false) 
		{
			animation.CrossFade ("getup2");
			zombieType = zombieKind.None;
			StartCoroutine (WaitEndGetupCallback(animation["getup2"].length));
		} 
		else 
		{
			Destroy(this.gameObject);
			if(zombieType == zombieKind.ZombieGround)
			{
				Const.isZombieGround = true;
			}
		}
	}
	
	IEnumerator DestroyZombie ()
	{
		if(checkOnceTime < 1)
		{
			// Each kill adds 1 to Const.zombieKill and to GameManager.combatSystem, and 5 to both
			// stored money and Const.moneyEarn.
			Const.zombieKill = Const.zombieKill + 1;
			
			GameManager mng = GameObject.Find("GameManager").GetComponent<GameManager>();
			mng.combatSystem = mng.combatSystem + 1;
			
			int checkCurrentMoney = PlayerPrefs.GetInt(Const.moneyKey);
			checkCurrentMoney = checkCurrentMoney + 5;
			Const.moneyEarn = Const.moneyEarn + 5;
			PlayerPrefs.SetInt (Const.moneyKey, checkCurrentMoney);

			checkOnceTime++;
		}

		yield return new WaitForSeconds (3);
		Destroy(this.gameObject);

		// Destroy takes effect at the end of the frame, so this check still runs and frees the
		// ground slot for SpawnerZombie.
		if(zombieType == zombieKind.ZombieGround)
		{
			Const.isZombieGround = true;
		}
	}
	
	public void ZombieAttack()
	{
		if(PlayerPrefs.GetInt(Const.soundKey) != 0)
		{
			// Only the first two clips are ever chosen, so the array needs at least two entries
			// when sound is on.
			audio.PlayOneShot(_soundZombieAttack[UnityEngine.Random.Range(0,2)]);
		}

		GameObject GM = GameObject.Find ("GameManager");
		// Damage is taken from GameManager._hp before the player's SelfDamage.Damage is called.
		GM.GetComponent<GameManager> ()._hp = GM.GetComponent<GameManager> ()._hp - zombieDamage;
		
		SelfDamage handleDamage = _player.GetComponent<SelfDamage>();
		handleDamage.Damage();
	}
	
	IEnumerator WaitEndGetupCallback(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		
		// Resetting isDead lets the revived zombie die again through the Ground branch.
		_zombieStatus.hp = 100;
		isDead = false;
		
		zombieType = zombieKind.ZombieGround;
	}
	
	IEnumerator WaitEndHitCallback(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		isHits = false;
		// Restores the run speed for dogs and the walk speed for ground zombies.
		navMesh.speed = zombieType == zombieKind.ZombieDog ? movementSpeedRun : movementSpeedWalk;
	}

	//Wait Time Hit//
	public void EndHits()
	{
		Debug.Log ("EndHit");
		isHits = false;
		
		if(zombieType == zombieKind.ZombieWalk)
		{
			navMesh.speed = movementSpeedWalk;
			_zombieAnimator.SetBool("hit",false);
		}
		else if(zombieType == zombieKind.ZombieRun)
		{
			navMesh.speed = movementSpeedRun;
			_zombieAnimator.SetBool("hit",false);
		}

		if(zombieType == zombieKind.ZombieGround)
		{
			Debug.Log("EndHit");
			navMesh.speed = movementSpeedWalk;
			animation.CrossFade("walk" + randomStage);
		}
		
		if(zombieType == zombieKind.ZombieDog)
		{
				navMesh.speed = movementSpeedRun;
				animation.CrossFade("run_fast");
		}
	}
	
	/// <summary>
	/// Start invokes this 3 seconds after a None zombie appears.
	/// </summary>
	public void ChangeStage()
	{
		zombieType = zombieKind.ZombieGround;
		navMesh.speed = movementSpeedWalk;
	}
}
