/*
 * Spawns zombieNum zombies as children of this point, so transform.childCount counts the live
 * ones. While fewer than zombiesAttact are alive, Update spawns a random prefab from zombie. It
 * does so once per frame, or with multiZombie once per timerAddZombie seconds, and OnMessage then
 * gives it the path and a RotateTowards message. Once all have spawned and none remain, the point
 * destroys itself.
 */
using System;
using UnityEngine;

public class SpawnerPoint : MonoBehaviour {

	public bool multiZombie = false;

	//Time random point Instance Zombie//
	private float _timeTemp;
	private bool isInstantiate = false;
	private GameObject _zombieIns;
	[Header("SO LUONG ZOMBIE/ DOT TAN CONG")]
	public int zombiesAttact;
	[Header("SO LUONG ZOMBIE")]
	public int zombieNum;
	public float timerAddZombie = 0;

	/// <summary>
	/// Counts spawns, not live zombies; it never decreases, so it caps the total at zombieNum.
	/// </summary>
	private int zombieNumCurrent = 0;
	public GameObject[] zombie;
	public SWS.PathManager pathFinding;
	Transform[] zombieofChild;
	

	// Use this for initialization
	void Start () {
		_timeTemp = Time.time;
		isInstantiate = true;
	}
	
	// Update is called once per frame
	void Update () {

		//Check Number Child//
		if(transform.childCount < zombiesAttact)
		{
			isInstantiate = true;
		}
		else
		{
			isInstantiate = false;
		}

		//Create Zombie//
		if(zombieNumCurrent < zombieNum && isInstantiate == true && multiZombie == false)
		{
				_zombieIns = Instantiate(zombie[UnityEngine.Random.Range(0,zombie.Length)], gameObject.transform.position, gameObject.transform.rotation) as GameObject;
				_zombieIns.transform.parent = gameObject.transform;
				zombieNumCurrent =  zombieNumCurrent + 1;
				isInstantiate = false;

				OnMessage(0);
		}
		else if(zombieNumCurrent < zombieNum && isInstantiate == true && multiZombie == true)
		{
			// E.g. with timerAddZombie 2 and the last spawn at 10 s, the next spawn comes on the
			// first frame after 12 s. Start sets the first reference time.
			if(Time.time > _timeTemp + timerAddZombie)
			{
				_timeTemp = Time.time;
				_zombieIns = Instantiate(zombie[UnityEngine.Random.Range(0,zombie.Length)], gameObject.transform.position, gameObject.transform.rotation) as GameObject;
				_zombieIns.transform.parent = gameObject.transform;
				zombieNumCurrent =  zombieNumCurrent + 1;
				OnMessage(0);
			}
		}

		//Destroy//
		// The spawner waits for its last zombies to go, since destroying it destroys its children.
		if(zombieNumCurrent >= zombieNum && transform.childCount == 0)
		{
			Destroy(gameObject);
		}
	}





	void OnMessage(int indexPath)
	{
		// The new zombie's navMove gets pathFinding as its path. Message option 3 then gets
		// RotateTowards with the zombie itself as the Object argument, written back by
		// FillOptionWithValues.
		SWS.navMove zombieNav = _zombieIns.GetComponent<SWS.navMove> ();
		zombieNav.pathContainer = pathFinding;
		SWS.Messages myMessage = zombieNav.messages;
		SWS.MessageOptions newMessage = myMessage.GetMessageOption (3);
		newMessage.message.Add ("RotateTowards");
		newMessage.type.Add (SWS.MessageOptions.ValueType.Object);
		newMessage.obj.Add (_zombieIns);
		myMessage.FillOptionWithValues (newMessage);
	}
}
