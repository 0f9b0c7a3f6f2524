/*
 * Runs a two-gunned boss. Start hooks the health callbacks of the left and right guns to Die and
 * the callback of the core (lightGO) to BossDie. While isActive, FixedUpdate fires every 0.3 s,
 * alternating sides. Losing a gun scores 1000 and explodes it. Losing the core scores 10000 and
 * scatters 40 timed explosions, then plays the core's death, shows overShows, kills the spinner
 * and finally flags the game as finished.
 */
using UnityEngine;
using System.Collections;

public class BossScript : MonoBehaviour {
 
    public bool isActive;
    public SpinerScript spinerDie;
    public GameObject lightGO;
    public GameObject leftGO;
    public GameObject rightGO;
    public GameObject[] overShows;
    public GameObject obsHero;
    /// <summary>
    /// Seconds between volleys; FixedUpdate fires once timeCount passes this value, then restarts
    /// the count from zero.
    /// </summary>
    float timeFire=0.3f;

    /// <summary>
    /// Which side takes the current turn. Fire flips it before choosing, and it starts false, so
    /// turns go left, right, left and so on.
    /// </summary>
    bool leftFire;
    float timeCount;

    public GameObject leftFirePos;
    public GameObject rightFirePos;

	// Use this for initialization
	void Start () {

        leftGO.GetComponent<ControlHeathScript>().heathControl = Die;
        rightGO.GetComponent<ControlHeathScript>().heathControl = Die;
        lightGO.GetComponent<ControlHeathScript>().heathControl = BossDie;
    }



    void FixedUpdate() {

        if (!isActive)
            return;

        timeCount += Time.deltaTime;

        if (timeCount > timeFire) {

            timeCount = 0;
            Fire();
        }
    }

    void Fire() {

        leftFire = !leftFire;
       
        GameObject goSub = null;

        if (leftFire) {
            goSub = leftGO;
        } else {
            goSub = rightGO;
        }
        ControlHeathScript controlHeathScript = goSub.GetComponent<ControlHeathScript>();

        // A dead or missing side still uses up its turn, so with one gun left the boss shoots only
        // every second interval, about every 0.6 s.
        if (!controlHeathScript || controlHeathScript.IsDie()) {
            return;
        }


        goSub.GetComponent<Animator>().SetTrigger("shot");

        Vector3 position;

        if (leftFire) {
            position = leftFirePos.transform.position;
        } else {
            position = rightFirePos.transform.position;
        }

     

        GameObject bulletClone = Resources.Load<GameObject>("Prefab/BossBullet");
        GameObject go = Instantiate(bulletClone);


        position.z = -4;
        go.transform.position = position;

        // The random integer becomes the x component of the bullet's velocity; the y component is
        // fixed at 1.
        int angle = UnityEngine.Random.Range(-1, -8);

        go.GetComponent<BossBulletScript>().StartFly(new Vector2(angle,1));


    }

    void Die(ControlHeathScript sc) {

        HeroInfo.Score += 1000;

        sc.GetComponent<Animator>().SetTrigger("die");
        PolygonCollider2D polygonCollider2D = sc.GetComponent<PolygonCollider2D>();
        if (polygonCollider2D) {

            polygonCollider2D.enabled = false;
        }

        // The explosion appears at once (delay 0) at the muzzle of whichever side died.
        StartCoroutine(AddExplosive(0, sc.gameObject == leftGO
            ? leftFirePos.transform.position : rightFirePos.transform.position));
      
    }


    void BossDie(ControlHeathScript sc) {
        HeroInfo.Score += 10000;
        GameObject.Destroy(obsHero);
       
        PolygonCollider2D polygonCollider2D = sc.GetComponent<PolygonCollider2D>();

        if (polygonCollider2D) {

            polygonCollider2D.enabled = false;
        }

        Vector2 position = this.transform.position;
        Vector2 boxSize = new Vector2(2, 3);

        float delay=0;

        // 40 explosions are spaced 0.05 s apart at random points within ±2 x and ±3 y of the boss.
        // delay ends near 2.0 s.
        for (int i = 0; i < 40; i++) {

            Vector2 explosivePosition = new Vector2(Random.Range(position.x - boxSize.x, position.x + boxSize.x),
           Random.Range(position.y - boxSize.y, position.y + boxSize.y));

           
            // The integer Range(1, 3) yields 1 or 2, so each explosion is drawn at normal or
            // double scale.
            StartCoroutine(AddExplosive(delay, explosivePosition,UnityEngine.Random.Range(1,3)));
            delay += 0.05f; 

        }


        // With delay at 2.0 s after the loop, the core's death and the overShows come at about
        // 1.33 s, while the scattered explosions are still going.
        StartCoroutine(BossExplosive(delay * 2f / 3f));
        // The game-finish flag is set about 4 s after the core dies, which is two seconds after
        // the last explosion.
        StartCoroutine(HeroWalk(delay + 2));
       
    }

    IEnumerator HeroWalk(float delay) {

        yield return new WaitForSeconds(delay);
        HeroInfo.IsGameFinish = true;
    }

    IEnumerator BossExplosive(float delay) {

        yield return new WaitForSeconds(delay);
        lightGO.GetComponent<Animator>().SetTrigger("die");

        foreach (GameObject go in overShows) {
            go.SetActive(true);
        }
       
        // spinerDie is optional; an unset reference is skipped.
        if (spinerDie) {
            spinerDie.Die();
        }

    }

  
    IEnumerator AddExplosive(float delay, Vector3 position,float scale = 1) {

        yield return new WaitForSeconds(delay);
        GameObject explosiveClone = Resources.Load<GameObject>("Prefab/Explosive");
        GameObject go = Instantiate(explosiveClone);

        position.z = -4.7f;
        go.transform.position = position;
        go.transform.localScale = new Vector3(scale, scale, scale);
    }

}
