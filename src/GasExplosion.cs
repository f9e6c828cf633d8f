/*
 * Detonates an object either as a gas canister, triggered by the shared Const.isBoom flag, or as a
 * grenade 2.5 seconds after it appears. The blast sets the hp of each enemy's Status in the radius
 * to 0 and takes 30 from the player's health. A grenade that reaches a "gas" collider sets the
 * flag, so a gas object explodes on a later Update.
 */
using UnityEngine;

public class GasExplosion : MonoBehaviour {
	public GameObject explosionPraticle;
	public AudioClip clip;
	public float explosionRadius;
	public bool gas;
	public bool grenade;
	void Update(){
		if (gas && !grenade) {
				// The flag is shared, so the first gas object to see it explodes and clears it.
				if (Const.isBoom) {
					Explode ();
					Const.isBoom = false;
				}
		} else if(!gas && grenade && !IsInvoking("Explode")){
			// The IsInvoking check keeps only one Explode pending.
			Invoke("Explode",2.5f);
		}
	
	}
		void Explode () {
				if(PlayerPrefs.GetInt(Const.soundKey) == 1)
					AudioSource.PlayClipAtPoint(clip,transform.position);
				// Destroy takes effect at the end of the frame, so the rest of the method can
				// still read this transform.
				Destroy(gameObject);
				Instantiate(explosionPraticle, gameObject.transform.position, gameObject.transform.rotation);
				Vector3 explosionPos = gameObject.transform.position;
			 	if(PlayerPrefs.GetInt(Const.vibrateKey) != 0)
					Handheld.Vibrate();
				Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);
			foreach (Collider hit in colliders) {
				GameObject hitobject = hit.gameObject;
				
				if (hit.collider.tag == "Enemy") {
					Status status = hitobject.GetComponent<Status>();
					status.hp = 0;
					
				}
				if (hit.collider.tag == "Player") {
					GameObject manager = GameObject.Find("GameManager");
					manager.GetComponent<GameManager>()._hp -= 30;
				}
				if (grenade && hit.collider.tag == "gas") {
					Const.isBoom = true;
				}
			}
	}
	
}
