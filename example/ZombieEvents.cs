using UnityEngine;

/// <summary>
/// Plays what a zombie's clips and the level's layout would in Unity: a zombie that reaches the
/// player stops to attack (zombieIsMoving), each attack clip ends with the ZombieAttack event, and
/// the hit clip with EndHits.
/// </summary>
public class ZombieEvents : MonoBehaviour
{
	public float reach = 1.5f;
	public float attackTime = 1;
	public float hitTime = 0.3f;
	ZombieManager zombie;
	GameObject player;
	float attackClock;
	float hitClock;

	void Start()
	{
		zombie = GetComponent<ZombieManager>();
		player = GameObject.FindGameObjectWithTag("Player");
	}

	void Update()
	{
		if (GetComponent<Status>().hp <= 0 || zombie.zombieType == ZombieManager.zombieKind.None)
			return;
		Vector3 way = player.transform.position - transform.position;
		zombie.zombieIsMoving = new Vector3(way.x, 0, way.z).magnitude > reach;
		if (zombie.isHits)
		{
			hitClock += Time.deltaTime;
			if (hitClock >= hitTime)
			{
				hitClock = 0;
				gameObject.SendMessage("EndHits");
			}
		}
		else if (!zombie.zombieIsMoving)
		{
			attackClock += Time.deltaTime;
			if (attackClock >= attackTime)
			{
				attackClock = 0;
				gameObject.SendMessage("ZombieAttack");
			}
		}
	}
}
