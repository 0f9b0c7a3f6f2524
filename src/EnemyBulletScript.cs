/*
 * Moves an enemy bullet. StartFly sets its Rigidbody2D velocity, and FixedUpdate destroys it once
 * it leaves the camera's rectangle. Touching the hero's check collider spawns a small explosion,
 * removes the bullet and kills the hero.
 */
using UnityEngine;

public class EnemyBulletScript : MonoBehaviour {

    Rigidbody2D rigid2D;

    void Start() {



	}

    void FixedUpdate() {
     
        Vector2 cameraSize = Common.ScreenSize();
        Vector2 position = this.transform.position;
        Vector2 cameraPosition=Camera.main.transform.position;

        // The rectangle spans Common.ScreenSize on each side of the camera centre. For example, a
        // camera at x 10 with size x 6 keeps bullets between x 4 and 16.
        if (position.x < cameraPosition.x -cameraSize.x 
            || position.x > cameraPosition.x + cameraSize.x
            || position.y < cameraPosition.y - cameraSize.y
            || position.y > cameraPosition.y + cameraSize.y ) {

            GameObject.Destroy(this.gameObject);
        }


    }

    public void StartFly(Vector2 speed) {

        rigid2D = GetComponent<Rigidbody2D>();
        rigid2D.velocity = speed;
    }

    void OnTriggerEnter2D(Collider2D coll) {

        // Hits are ignored until the hero is ready and while it is dead.
        if (!HeroInfo.IsReadly)
            return;

        if (HeroInfo.IsDie)
            return;


        if (coll.gameObject.name == "HeroCheck") {

            BulletEx();

            HeroCheckScript heroCheckScript = coll.gameObject.GetComponent<HeroCheckScript>();

            heroCheckScript.Die(false);
        }
  
    }

    void BulletEx() {

        GameObject explosiveClone = Resources.Load<GameObject>("Prefab/BulletExplosive");
        GameObject go=GameObject.Instantiate(explosiveClone);
        go.transform.position = this.transform.position;
        GameObject.Destroy(this.gameObject);
    }

}
