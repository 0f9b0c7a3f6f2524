using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Trigger box on the camera. It lists the ground tiles in view, in order of x, and starts the enemies
/// that come into view.
/// </summary>
public class CameraCheckScript : MonoBehaviour {

    public List<GameObject> groundActives = new List<GameObject>();

    void OnTriggerEnter2D(Collider2D coll) {

        GameObject go = coll.gameObject;

        if (go.tag == "Ground" || go.tag == "GroundMoveDown" || go.tag == "WaterGround") {
            groundActives.Add(go);
            groundActives.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
        }

        EnemyScript enemyScript = go.GetComponent<EnemyScript>();
        if (enemyScript) {
            enemyScript.Active();
        }

        SpinerScript spinerScript = go.GetComponent<SpinerScript>();
        if (spinerScript) {
            spinerScript.isActive = true;
        }

        BossScript bossScript = go.GetComponent<BossScript>();
        if (bossScript) {
            bossScript.isActive = true;
            Common.IsBoss = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll) {
        groundActives.Remove(coll.gameObject);
    }
}
