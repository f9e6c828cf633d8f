using UnityEngine;

/// <summary>
/// A zombie's health. A hit lowers hp and starts the zombie's hit reaction, which EndHits or
/// WaitEndHitCallback clear.
/// </summary>
public class Status : MonoBehaviour {
	public int hp = 100;

	public void ApplyDamage(int damage, Vector3 force, int suffix){
		hp -= damage;
		ZombieManager zombie = GetComponent<ZombieManager>();
		if(zombie)
			zombie.isHits = true;
	}
}
