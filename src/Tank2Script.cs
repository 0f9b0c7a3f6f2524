/*
 * Runs a gun enemy that starts when its inherited isActive is set. It tracks the hero in 30°
 * steps, but turns and fires only while the snapped angle is 0, 30 or 330, that is, with the hero
 * roughly to its left. Bullets leave from gunPosition. Die adds 500 to the score and removes the
 * whole object.
 */
using UnityEngine;

public class Tank2Script : EnemyScript {

    public GameObject gunGO;
    public GameObject gunShotGO;
    public Transform gunPosition;

    public Transform heroTransform;

    float rotateSpeed = 90f;
    float timeShotDelay = 0.5f;

    public float timeResetShot = 2;


    float timeCountShot;
    int numberBulletCount;
    public int numberBullet = 3;

	// Use this for initialization
	void Start () {
	
	}

    void FixedUpdate() {

        if (!isActive)
            return;

        if (isActive) {
            Vector3 dir = heroTransform.position - this.transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 180;
            angle = AroundAngle(angle);
            
            // The timer runs even outside the firing arc, so the first shot after the hero
            // re-enters the arc can come at once.
            timeCountShot += Time.deltaTime;

            // With the 180° shift, 0 means straight left; the snapped values below 45 or above 315
            // are just 0, 30 and 330.
            if (angle<45 || angle>315) {


                float zStep = rotateSpeed * Time.deltaTime;
                gunGO.transform.rotation = Quaternion.RotateTowards(gunGO.transform.rotation, Quaternion.Euler(0, 0, angle), zStep);

                if (timeCountShot > timeShotDelay && numberBulletCount < numberBullet) {
                    timeCountShot = 0;
                    numberBulletCount++;
                    Fire(angle);

                } else if (timeCountShot > timeResetShot) {
                    numberBulletCount = 0;
                    timeCountShot = 0;
                }

            }
        }
    }

    float AroundAngle(float angle) {

        int n = 12;
        float everyX = 360 / n;

        for (int i = 1; i < n; i++) {
            if (angle > i * everyX - everyX / 2 && angle < i * everyX + everyX / 2) {
                return i * everyX;
            }
        }

        return 0;
    }

    void Fire(float angle) {
        gunShotGO.GetComponent<Animator>().SetTrigger("gun");
        GameObject bulletClone = Resources.Load<GameObject>("Prefab/EnemyBulletN");
        Vector2 speed = new Vector2(-3, 0);
        BeginBullet(bulletClone, Common.RotateDegrees(speed, angle));
    }

    void BeginBullet(GameObject bulletClone, Vector2 speed) {

        GameObject bullet = GameObject.Instantiate(bulletClone);

        Vector3 position = gunPosition.position;
        position.z = -3.5f;
        bullet.transform.position = position;

        EnemyBulletScript enemyBulletScript = bullet.GetComponent<EnemyBulletScript>();

        if (enemyBulletScript) {
            enemyBulletScript.StartFly(speed);
        } else {

            for (int i = 0; i < bullet.transform.childCount; i++) {

                bullet.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
            }

        }
    }


    /// <summary>
    /// HitScript's Remove calls this when its explosion chain ends. Unlike Tank1, no wreck remains.
    /// </summary>
    public override void Die() {
        HeroInfo.Score += 500;
        GameObject.Destroy(this.gameObject);
    }

}
