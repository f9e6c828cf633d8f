/*
 * Handles a bullet striking a body collider: while the root's Status hp is above zero, it applies
 * the bullet's damage and push, then runs the base hit handling.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter
{
    int checkHit;

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {

      if (RootObject.GetComponent<Status>().hp > 0)
        {
            if (RootObject.GetComponent<Status>())
            {
                // Random.Range with int arguments excludes its maximum, so the last argument is 0
                // or 1.
                RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage, bullet.transform.forward * bullet.HitForce, Random.Range(0, 2));
            }
            checkHit++;

            // Sound plays on every fourth hit, such as the 4th and 8th.
            if (checkHit % 4 == 0)
            {
                AddAudio(hit.point);
            }
            base.OnHit(hit, bullet);
        }
    }
}
