using UnityEngine;

/// <summary>
/// The hero's bullet, on an object tagged HeroBullet. It hits an enemy that counts hits and is then
/// destroyed.
/// </summary>
public class HeroBulletScript : MonoBehaviour {

    public void StartFly(Vector2 speed) {
        GetComponent<Rigidbody2D>().velocity = speed;
    }

    void OnTriggerEnter2D(Collider2D coll) {

        HitScript hitScript = coll.gameObject.GetComponent<HitScript>();
        ControlHeathScript controlHeathScript = coll.gameObject.GetComponent<ControlHeathScript>();

        if (hitScript) {
            hitScript.Hit(1);
        } else if (controlHeathScript) {
            controlHeathScript.Hit(1);
        } else {
            return;
        }

        Destroy(gameObject);
    }
}
