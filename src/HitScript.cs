/*
 * Counts damage on an enemy. Hit adds to a running total, and once that reaches heath it starts a
 * staggered chain of explosions around the enemy. Tank1Script.Die runs at once; Tank2Script.Die
 * runs when the chain ends.
 */
using UnityEngine;
using System.Collections;

public class HitScript : MonoBehaviour {

    public MonoBehaviour removeScript;
    public int numberEX;
    public int heath;


    int numberBullet =0;

	// Use this for initialization
	void Start () {
	
	}

    public void Hit(int numer) {

        GetComponent<AudioSource>().Play();

        EnemyScript enemyScript = GetComponent<EnemyScript>();

        // The hit sound plays before this check, so inactive enemies still make the sound but take
        // no damage.
        if (!enemyScript.isActive)
            return;

        
        // Once dead, further hits are ignored. For example, with heath 5 and hits of 2 each, the
        // totals go 2, 4, 6, and the third hit kills.
        if (numberBullet >= heath)
            return;

        numberBullet+=numer;

        if (numberBullet >= heath) {

            Die();

            Tank1Script tank1Script = GetComponent<Tank1Script>();
            if (tank1Script) {

                tank1Script.Die();

            }

            GameObject.Destroy(GetComponent<BoxCollider2D>());
        }

    }

    public void Die() {

        float tempDelay=0f;

        // Explosions go off at 0.1 s, 0.2 s and so on. Remove runs with the last one, at numberEX
        // × 0.1 s, or at once when numberEX is 0.
        for (int i = 0; i < numberEX; i++) {
            tempDelay += 0.1f;
            StartCoroutine(Explosive(tempDelay,RandomPos()));
        }

        StartCoroutine(Remove(tempDelay));
    }

    IEnumerator Explosive(float delay, Vector3 position) {

        yield return new WaitForSeconds(delay);
        GameObject explosiveClone = Resources.Load<GameObject>("Prefab/Explosive");
        GameObject go = GameObject.Instantiate(explosiveClone);

        position.z = -4;
        go.transform.position = position;
    }

    IEnumerator Remove(float delay) {

        yield return new WaitForSeconds(delay);

        Tank2Script script= GetComponent<Tank2Script>();
        if (script) {
            script.Die();
        }

    }


    Vector2 RandomPos() {

        Vector2 position = this.transform.position;
        Vector2 boxSize = new Vector2(0.6f, 0.6f);

        return new Vector2(Random.Range(position.x - boxSize.x, position.x + boxSize.x),
            Random.Range(position.y - boxSize.y, position.y + boxSize.y));
    }
}
