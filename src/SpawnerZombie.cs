/*
 * Spawns a wave of zombies, one per spawn. When fewer Enemy-tagged objects exist than enemyCount
 * and _timeSpawn seconds have passed, it picks one of two kinds. A ground zombie spawns at the
 * last _swap point while the shared Const counter allows; otherwise a walker or runner spawns at
 * another point. Each spawn gets its path and is counted in enemyWave. After zombieNum spawns it
 * destroys the points and itself, first releasing a boss if bossFire is set.
 */
using System;
using UnityEngine;

public class SpawnerZombie : MonoBehaviour {
	
	[Header("BOSS LUA - DUNG BOMB OR GAS TIEU DIET")]
	public bool bossFire = false;
	[Header("SO LUONG ZOMBIE")]
	public int zombieNum;
	[Header("THOI GIAN SINH 1 ZOMBIE")]
	public float _timeSpawn;
	[Header("LOAI ZOMBIE - ZOMBIE THUONG")]
	public GameObject[] _zombie;
	[Header("LOAI ZOMBIE - ZOMBIE DON THO")]
	public GameObject[] _zombieGround;
	[Header("SO LUONG ZOMBIE / TAN CONG")]
	public int enemyCount;
	public int zombieRun;
	public int zombieGround;
	[Header("VI TRI SINH ZOMBIE")]
	public GameObject[] _swap;
	public SWS.PathManager[] pathContainer;
	private float _timeTemp;
	private int enemyWave = 0;
	private GameObject _zombieIns;
	// Use this for initialization
	void Start () {
		_timeTemp = Time.time;
		Const.isZombieGround = true;
	}
	
	void OnMessage(int indexPath)
	{
		SWS.navMove zombieNav = _zombieIns.GetComponent<SWS.navMove> ();
		zombieNav.pathContainer = pathContainer[indexPath];
		SWS.Messages myMessage = zombieNav.messages;
		SWS.MessageOptions newMessage = myMessage.GetMessageOption (3);
		newMessage.message.Add ("RotateTowards");
		newMessage.type.Add (SWS.MessageOptions.ValueType.Object);
		newMessage.obj.Add (_zombieIns);
		myMessage.FillOptionWithValues (newMessage);
	}
	
	// Update is called once per frame
	void Update () {

		// The count covers every Enemy-tagged object in the scene, not only ones spawned here.
		GameObject[] theEnemies = GameObject.FindGameObjectsWithTag("Enemy");

		if(theEnemies.Length < enemyCount && Time.time > _timeTemp + _timeSpawn)
		{
			_timeTemp = Time.time;
			int rdGate = 0;
			int rdGround = UnityEngine.Random.Range(0,2);
			if(rdGround == 1)
			{
				// The check runs before the increment, so a counter at 2 with zombieGround 2 still
				// spawns and moves to 3.
				if(Const.isZombieGround == true && Const.zombieGroundNum <= zombieGround)
				{
					rdGate = _swap.Length - 1;
					_zombieIns = Instantiate (_zombieGround[0], _swap[_swap.Length-1].transform.position,_swap[_swap.Length-1].transform.rotation) as GameObject;
					Const.zombieGroundNum =  Const.zombieGroundNum + 1;
				}
				else
				{
					// Falling back to 0 lets the regular branch below spawn in this same frame.
					rdGround = 0;
				}
			}
			if(rdGround == 0)
			{
				// The upper bound is exclusive, which keeps the last point for ground zombies;
				// with 4 points, regular zombies use 0 to 2.
				rdGate = UnityEngine.Random.Range(0,_swap.Length-1);
				_zombieIns = Instantiate (_zombie[0], _swap[rdGate].transform.position, _swap[rdGate].transform.rotation) as GameObject;
				
				// zombieType set here is read by ZombieManager.Start, which Unity runs after
				// Instantiate returns and before the zombie's first Update.
				ZombieManager zombies = _zombieIns.GetComponent<ZombieManager>();
				
				int randomZombieTypes = UnityEngine.Random.Range(0,2);
				
				if(randomZombieTypes == 0)
				{
					if(Const.ZombieRunNum < zombieRun)
					{
						zombies.zombieType = ZombieManager.zombieKind.ZombieRun;
						Const.ZombieRunNum =  Const.ZombieRunNum + 1;
					}
					else
					{
						zombies.zombieType = ZombieManager.zombieKind.ZombieWalk;
					}
				}
				else
				{
					zombies.zombieType = ZombieManager.zombieKind.ZombieWalk;
				}
			}

			// pathContainer is indexed by the same gate, so it needs an entry for each _swap
			// point.
			OnMessage(rdGate);
			enemyWave++;
		}

		//  DIEU KIEN BOSS LUA  //

		if(enemyWave == zombieNum && bossFire == false)
		{
			for(int i = 0; i < _swap.Length; i++)
			{
				Destroy(_swap[i]);
			}
			Destroy(this.gameObject);
		}
		else if(enemyWave == zombieNum && bossFire == true)
		{
			// The boss is the last _zombieGround prefab. Clearing bossFire sends the next frame to
			// the destroy branch, since enemyWave stays at zombieNum.
			_zombieIns = Instantiate (_zombieGround[_zombieGround.Length -1], _swap[0].transform.position,_swap[0].transform.rotation) as GameObject;
			bossFire = false;
			OnMessage(0);
		}
	}
}
