/*
 * Drives a turret that fires at the hero. A plain turret shoots bursts from FixedUpdate, aiming at
 * one of eight 45° directions. A hiding one (isHide) instead toggles between positionHide and
 * positionShow on a coroutine cycle and fires one aimed shot each time it shows. Nothing happens
 * until isActive is set from outside and the hero is ready and alive. A hero bullet scores 500 and
 * kills the turret; touching the hero kills the hero.
 */
using UnityEngine;
using System.Collections;

public class SpinerScript : MonoBehaviour {

    public bool isHide;
    public bool canRotate;
   
    bool isDie;

    public Vector3 positionHide;
    public Vector3 positionShow;

    [System.NonSerialized]
    public bool isActive;

    public Transform heroTransform;

    Animator animator;

    float timeShotDelay = 0.5f;
    public float timeResetShot = 2;

    float timeCountShot;
    int numberBulletCount;
    public int numberBullet = 3;
    /// <summary>
    /// Five local muzzle offsets, ordered from top (index 0) to bottom (index 4).
    /// </summary>
    Vector2[] gunPositions;

    GameObject gunPositionGO;
    /// <summary>
    /// Starts true and is flipped by ChangeState. While it is true, a hiding turret sits at
    /// positionHide and ignores collisions.
    /// </summary>
    [System.NonSerialized]
    public bool isMoveHide = true;


    void Start() {
        animator = GetComponent<Animator>();

        if (isHide) {
            animator.SetTrigger("hide");
            this.transform.position = positionHide;
            StartCoroutine(ChangeState(3f));
        }

        gunPositions = new Vector2[5];
        gunPositions[0] = new Vector2(-0.065f, 0.672f);
        gunPositions[1] = new Vector2(0.396f, 0.573f);
        gunPositions[2] = new Vector2(0.573f, 0.179f);
        gunPositions[3] = new Vector2(0.419f, -0.313f);
        gunPositions[4] = new Vector2(0.063f, -0.507f);


        // An empty child used as the muzzle; Fire moves it to the chosen offset before each bullet
        // spawns there.
        gunPositionGO = new GameObject();
        gunPositionGO.transform.parent = this.transform;
    }

    void FixedUpdate() {

        if (!HeroInfo.IsReadly)
            return;

        if (HeroInfo.IsDie)
            return;

        if(isDie)
            return;

        if (!isActive)
            return;

        if (isHide) {
            Vector3 position=transform.position;

            if (isMoveHide) {
                position = positionHide;

            } else {
                position = positionShow;

            }

            position.z = transform.position.z;
            transform.position = position;

            return;
        }



        timeCountShot += Time.deltaTime;

        // Bursts work like this: with numberBullet 3, shots go at about 0.5, 1.0 and 1.5 s. After
        // the third, the counter climbs past timeResetShot (2 s) and resets, so the next burst
        // starts roughly 2.5 s later.
        if (timeCountShot >= timeShotDelay && numberBulletCount < numberBullet) {
            numberBulletCount++;
            timeCountShot = 0;

            Vector3 dir = heroTransform.position - this.transform.position;
            // Adding 180 maps the direction to the range 0–360, where 0 means the hero is straight
            // left, 90 below, 180 right and 270 above.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 180;
           
            int index=IndexAngle(angle);
            Animation(index);

          


        }

        if (timeCountShot > timeResetShot) {
            numberBulletCount = 0;
            timeCountShot = 0;
        }
    }

    int IndexAngle(float angle) {

        int n = 8;
        float everyX = 360 / n;

        // Sector i covers i·45 ± 22.5, so 100° falls in sector 2. Angles near 0 or 360, and exact
        // sector borders, fall through to 0.
        for (int i = 1; i < n; i++) {
            if (angle > i * everyX - everyX / 2 && angle < i * everyX + everyX / 2) {
                return i;
            }
        }

        return 0;
    }

    void Animation(int index) {


        string name = string.Empty;
        // Mirror pairs (1 and 3, 5 and 7) share a trigger; Fire flips localScale.x toward the
        // hero's side.
        if (index == 0) {
            name = "normal";
        }

        if (index == 1) {
            name = "down_2";
        }

        if (index == 2) {
            name ="down_1";
        }

        if (index == 3) {
            name = "down_2";
        }

        if (index == 4) {
            name = "normal";
        }

        if (index == 5) {
            name = "up_2";
        }

        if (index == 6) {
            name = "up_1";
        }

        if (index == 7) {
            name = "up_2";
        }


        float angle = index * 45;

        animator.SetTrigger(name);


        Fire(angle);
    }

    void Fire(float angle) {

        float zoom = this.transform.position.x > heroTransform.position.x ? -1 : 1;
        this.transform.localScale = new Vector3(zoom, 1, 1);

        // Picks the muzzle: 90 (hero below) uses the lowest offset, 270 the highest, the diagonals
        // the offsets between them, and straight sideways the middle one.
        int index = 2;

        if (angle == 90) {
            index = 4;
        }

        if (angle == 270) {
            index = 0;
        }

        if (angle == 45 || angle == 135) {
            index = 3;
        }

        if (angle == 225 || angle == 315) {
            index = 1;
        }

        gunPositionGO.transform.localPosition = gunPositions[index];


        GameObject bulletClone = Resources.Load<GameObject>("Prefab/EnemyBulletN");
        Vector2 speed = new Vector2(-3, 0);
        BeginBullet(bulletClone, Common.RotateDegrees(speed, angle));
    }

    void BeginBullet(GameObject bulletClone, Vector2 speed) {

        GameObject bullet = GameObject.Instantiate(bulletClone);

        Vector3 position = gunPositionGO.transform.position;
        position.z = -3.5f;
        bullet.transform.position = position;

        EnemyBulletScript enemyBulletScript = bullet.GetComponent<EnemyBulletScript>();

        if (enemyBulletScript) {
            enemyBulletScript.StartFly(speed);
        }
        else {

            // Prefabs without EnemyBulletScript are treated as groups whose children each carry a
            // HeroBulletScript.
            for (int i = 0; i < bullet.transform.childCount; i++) {
                
                bullet.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
            }
        }
    }

    IEnumerator ChangeState(float delay) {

        yield return new WaitForSeconds(delay);

        // The toggle runs even while inactive, so an inactive hiding turret keeps alternating its
        // state without animating or firing. When active, shown phases last 3 s and hidden ones 2
        // s.
        isMoveHide = !isMoveHide;

        float nextDelay = 3f;

        if (isActive) {

            if (isMoveHide) {
                animator.SetTrigger("hide");
                nextDelay = 2f;
            } else {

                animator.SetTrigger("show");
                StartCoroutine(HideFire(0.4f));
            }
        }

        StartCoroutine(ChangeState(nextDelay));

    }

    IEnumerator HideFire(float delay) {
        yield return new WaitForSeconds(delay);

        // Rotating turrets aim at one of eight directions. Fixed ones shoot only horizontally,
        // toward whichever side the hero is on.
        if (canRotate) {

            Vector3 dir = heroTransform.position - this.transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 180;

            int index = IndexAngle(angle);
            Animation(index);


        } else {

            if (heroTransform.position.x < this.transform.position.x) {
                Fire(0);
            } else {
                Fire(180);
            }
        }
    }

    IEnumerator Die(float delay) {

        isDie = true;

        // The body gets vertical speed HeroInfo.DieFlySpeed and horizontal speed -1 when
        // localScale.x is positive, else +1. Its collider is removed before the delayed explosion.
        Vector2 velocity = new Vector2(this.transform.localScale.x > 0 ? -1 : 1, HeroInfo.DieFlySpeed);
        GetComponent<Rigidbody2D>().velocity = velocity;

        GameObject.Destroy(GetComponent<BoxCollider2D>());

        yield return new WaitForSeconds(delay);

        GameObject explosiveClone = Resources.Load<GameObject>("Prefab/Explosive");
        GameObject go = GameObject.Instantiate(explosiveClone);
        go.transform.position = this.transform.position;

        GameObject.Destroy(this.gameObject);
    }

    public void Die() {

        StartCoroutine(Die(0.2f));
    }


    void OnTriggerEnter2D(Collider2D coll) {


        if (isHide && isMoveHide) {
            return;
        }

        // Hero bullets are checked before the readiness guards, so the turret can be shot even
        // while the hero is not ready or is dead.
        if (coll.gameObject.tag == "HeroBullet") {

            HeroInfo.Score += 500;
            StartCoroutine(Die(0.2f));
        }


        if (!HeroInfo.IsReadly)
            return;

        if (HeroInfo.IsDie)
            return;

        if (coll.gameObject.name == "HeroCheck") {

            coll.gameObject.GetComponent<HeroCheckScript>().Die(false);
        }

    }
}
