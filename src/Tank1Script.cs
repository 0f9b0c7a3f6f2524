/*
 * Controls a tank that wakes up when Active is called: its doors open, the gun appears after 0.8
 * s, and shooting starts 0.8 s later. While active, it turns the gun toward the hero, snapped to
 * 30° steps, at 90° per second, and fires bursts in that snapped direction. Die leaves a wreck:
 * the gun is frozen, the sprite is swapped and this component is removed.
 */
using UnityEngine;
using System.Collections;

public class Tank1Script : EnemyScript {

    public GameObject gunGO;
    public GameObject leftDoorGO;
    public GameObject rightDoorGO;
    public Transform heroTransform;

    /// <summary>
    /// Degrees per second the gun may turn toward its target. The bullet uses the snapped angle at
    /// once, so it can leave before the barrel lines up.
    /// </summary>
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

        if (isActive) {
            Vector3 dir = heroTransform.position - this.transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 180;
            angle = AroundAngle(angle);
            float zStep = rotateSpeed * Time.deltaTime;
            gunGO.transform.rotation = Quaternion.RotateTowards(gunGO.transform.rotation, Quaternion.Euler(0, 0, angle), zStep);


            timeCountShot += Time.deltaTime;


            // The reset is only tested on frames when no shot fires. With numberBullet 3, the
            // third shot is followed by a pause until the counter passes timeResetShot.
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

    /// <summary>
    /// Does not set isActive directly; GunOpen does that after the door and gun delays.
    /// </summary>
    public override void Active() {

        leftDoorGO.GetComponent<Animator>().SetTrigger("open");
        rightDoorGO.GetComponent<Animator>().SetTrigger("open");

        StartCoroutine(GunOpen());
     
    }

    IEnumerator GunOpen() {

        yield return new WaitForSeconds(0.8f);
        gunGO.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        isActive = true;

    }

    float AroundAngle(float angle) {

        int n = 12;
        float everyX = 360 / n;

        // Twelve 30° sectors: 100° lies in 75–105 and becomes 90. Values within 15° of 0 or 360,
        // or exactly on a border, give 0.
        for (int i = 1; i < n; i++) {
            if (angle > i * everyX - everyX / 2 && angle < i * everyX + everyX / 2) {
                return i * everyX;
            }
        }

        return 0;
    }

    void Fire(float angle) {
        gunGO.GetComponent<Animator>().SetTrigger("gun");
        GameObject bulletClone =Resources.Load<GameObject>("Prefab/EnemyBulletN");
        Vector2 speed = new Vector2(-3, 0);
        BeginBullet(bulletClone, Common.RotateDegrees(speed, angle));
    }

    void BeginBullet(GameObject bulletClone,Vector2 speed) {

        GameObject bullet = GameObject.Instantiate(bulletClone);

        Vector3 position = this.transform.position;
        position.z = -3.5f;
        bullet.transform.position = position;

        EnemyBulletScript enemyBulletScript = bullet.GetComponent<EnemyBulletScript>();

        if (enemyBulletScript) {
            enemyBulletScript.StartFly(speed);
        } else {

            for (int i = 0; i < bullet.transform.childCount;i++) {

                bullet.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
            }

        }
    }


    public override void Die() {

        HeroInfo.Score += 300;

        gunGO.GetComponent<Animator>().enabled = false;
        gunGO.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        gunGO.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Image/Tank_1/tank_destroy");
        GameObject.Destroy(this);
    }


}
