// Stand-in for the shooter kit the game builds on: the player's gun, its bullet, and the base class
// of the hit boxes that a bullet reports to.
using UnityEngine;

/// <summary>
/// Fires its bullet from its own position and facing while the clip has rounds, no faster than
/// fireRate.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public GameObject bullet;
	public float fireRate = 0.1f;
	public int clipSize = 30;
	public int ammo = 30;
	public bool zoomed;
	public GameObject[] guns = new GameObject[0];
	public int gunIndex;
	float nextShot;

	public void Shoot()
	{
		if (ammo <= 0 || Time.time < nextShot)
			return;
		nextShot = Time.time + fireRate;
		ammo--;
		Instantiate(bullet, transform.position, transform.rotation);
	}

	public void Reload()
	{
		ammo = clipSize;
	}

	public void Zoom()
	{
		zoomed = !zoomed;
	}

	/// <summary>
	/// Shows the next gun in turn.
	/// </summary>
	public void SwitchGun()
	{
		if (guns.Length == 0)
			return;
		guns[gunIndex].SetActive(false);
		gunIndex = (gunIndex + 1) % guns.Length;
		guns[gunIndex].SetActive(true);
	}
}

/// <summary>
/// Flies along its forward and reports to the AS_BulletHiter of the first collider in its way.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
	public int Damage = 10;
	public float HitForce = 100;
	public float Speed = 100;
	public float Range = 100;
	float travelled;

	void Update()
	{
		float step = Speed * Time.deltaTime;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, step))
		{
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter)
				hiter.OnHit(hit, this);
			Destroy(gameObject);
			return;
		}
		transform.position = transform.position + transform.forward * step;
		travelled += step;
		if (travelled > Range)
			Destroy(gameObject);
	}
}

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public AudioClip Sound;

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}

	public void AddAudio(Vector3 point)
	{
		AudioSource.PlayClipAtPoint(Sound, point);
	}
}
