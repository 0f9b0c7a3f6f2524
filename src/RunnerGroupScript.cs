/*
 * Spawns running enemies at the edge of the view. FixedUpdate calls AddEnemy every timeAddEnemy
 * seconds except during the boss, and a coroutine that reschedules itself re-rolls that interval.
 * AddEnemy takes ground from the camera check's active list, keeps only edge pieces lying off
 * screen, and drops an EnemyRun on one of them, running toward the hero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RunnerGroupScript : MonoBehaviour {

    public CameraCheckScript cameraCheckScript;
    float timeCount;
    float timeAddEnemy = 3;
    public Transform heroTransform;

	// Use this for initialization
	void Start () {

        StartCoroutine(RandomNewTimeAddEnemy(0));
	}


    void FixedUpdate() {

        if (Common.IsBoss)
            return;

        timeCount += Time.deltaTime;


        if (timeCount > timeAddEnemy) {
            timeCount = 0;
            AddEnemy();
        }
    }

    void AddEnemy() {
        
        List<GameObject> gameObjects = new List<GameObject>(cameraCheckScript.groundActives);

        for (int i=gameObjects.Count-1;i>=0;i--) {

            if (gameObjects[i].tag == "WaterGround" || gameObjects[i].name=="Bridge") {

                gameObjects.RemoveAt(i);
            }
        }


        // The value -100 stays when the list is too short. With one ground piece, only the
        // first-entry test applies.
        float minPositionX = -100;
        float maxPositionX=-100;

        if (gameObjects.Count > 0) {
            minPositionX = gameObjects[0].transform.position.x;
        }

        if (gameObjects.Count>1) {
            maxPositionX = gameObjects[gameObjects.Count -1].transform.position.x;
        }


        for (int i = gameObjects.Count - 1; i >= 0; i--) {

            float positionX = gameObjects[i].transform.position.x;

            if (positionX != minPositionX && positionX!=maxPositionX) {

                gameObjects.RemoveAt(i);
            
            } else {
                
                // A piece at the first entry's x is kept only left of the view's left side plus
                // 0.96. For example, with camera x 10 and ScreenSize x 6, it is kept if x ≤ 4.96.
                // The continue stops one piece being removed twice when both x values match.
                if (positionX == minPositionX) {
                    if (positionX > Camera.main.transform.position.x - Common.ScreenSize().x + 0.96f) {
                        gameObjects.RemoveAt(i);
                        continue;
                    }
                }


                if (positionX == maxPositionX) {
                    if (positionX < Camera.main.transform.position.x + Common.ScreenSize().x - 0.96f) {
                        gameObjects.RemoveAt(i);
                    }
                }

            }

        }

        if (gameObjects.Count > 0) {
            int randomIndex = UnityEngine.Random.Range(0, gameObjects.Count);
            GameObject go = gameObjects[randomIndex];



            BoxCollider2D boxCollider2D = go.GetComponent<BoxCollider2D>();

           

            


            GameObject enemyClone = Resources.Load<GameObject>("Prefab/EnemyRun");
            GameObject enemy = Instantiate(enemyClone);


            Vector3 position = go.transform.position;
            // The runner stands on top of the ground's collider, 0.545 above its top edge.
            position.y += boxCollider2D.offset.y + boxCollider2D.size.y + 0.545f;
            position.z = -3.3f;

            enemy.transform.parent = this.transform;
            enemy.transform.position = position;
            enemy.GetComponent<RunScript>().isMoveRight = heroTransform.position.x > position.x;

        }

    }

    IEnumerator RandomNewTimeAddEnemy(float delay) {

        yield return new WaitForSeconds(delay);
        // A new interval between 1 and 3 s is drawn every 10 to 14 s; the integer Range excludes
        // 15.
        timeAddEnemy = UnityEngine.Random.Range(1f, 3f);
        StartCoroutine(RandomNewTimeAddEnemy(UnityEngine.Random.Range(10,15)));
    }




	
}
