/*
 * Handles a headshot: on the first hit while the root's Status hp is above zero, it applies ten
 * times the bullet's damage, plays sound when the sound preference is nonzero, sets the
 * ZombieManager headshot flag and adds 5 to the saved money.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter
{
    private int checkOneTime;
    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        if (RootObject.GetComponent<Status>().hp > 0 && checkOneTime < 1)
        {
            // After the first counted hit, later hits on this instance do nothing.
            checkOneTime++;
            if (RootObject.GetComponent<Status>())
            {
               RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage*10, bullet.transform.forward * bullet.HitForce, 2);
             }
            if (PlayerPrefs.GetInt(Const.soundKey) != 0)
            {
                AddAudio(hit.point);
            }

            base.OnHit(hit, bullet);

            RootObject.GetComponent<ZombieManager>().isHeadShoot = true;

            int mon = PlayerPrefs.GetInt(Const.moneyKey);
            mon += 5;

            Const.zombieHeadshots++;
            Const.moneyEarn += 5;
            PlayerPrefs.SetInt(Const.moneyKey, mon);
        }
        
    }
}
