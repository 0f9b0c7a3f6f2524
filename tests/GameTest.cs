/*
 * Base for the game's tests. Its constructor wipes the engine and the static game, sound and ad
 * state that would otherwise carry from one test into the next, and the assembly attribute stops
 * tests from running in parallel over that shared state. The helpers build hero bullets, fire them
 * through Engine.Touch, place prefab copies, and read back Animator triggers and effect clones.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and a new game.
/// </summary>
public abstract class GameTest {

    protected GameTest() {
        Engine.Reset();
        HeroInfo.Score = 0;
        HeroInfo.IsGameFinish = false;
        HeroInfo.IsReadly = false;
        HeroInfo.IsDie = false;
        Common.IsSoundOn = true;
        Common.IsRated = false;
        Common.IsBoss = false;
        AudioListener.volume = 1;
        Ads.Interstitial.shown.Clear();
    }

    /// <summary>
    /// A bare hero bullet with its tag, body, trigger collider and script, at rest until it is
    /// touched or given a velocity.
    /// </summary>
    protected static GameObject HeroBullet() {
        GameObject go = new GameObject("HeroBullet");
        go.tag = "HeroBullet";
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        go.AddComponent<HeroBulletScript>();
        return go;
    }

    /// <summary>
    /// Each bullet is a new object, so n bullets means n separate hits.
    /// </summary>
    protected static void Shoot(GameObject target, int bullets) {
        for (int i = 0; i < bullets; i++) {
            Engine.Touch(HeroBullet(), target);
        }
    }

    /// <summary>
    /// Loads Resources/Prefab/&lt;name&gt;.txt through the Resources stub, which builds each prefab
    /// once and caches it, then places a copy at (x, y, 0).
    /// </summary>
    protected static GameObject Spawn(string prefab, float x, float y) {
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("Prefab/" + prefab));
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    protected static List<string> Triggers(GameObject go) {
        return go.GetComponent<Animator>().triggers;
    }

    /// <summary>
    /// The effects left in the scene that are clones of the prefab.
    /// </summary>
    protected static List<GameObject> Effects(string prefab) {
        // Copies are named after their prefab with "(Clone)" added, so effects whose objects carry
        // any other name are left out.
        return Engine.FindAll<Animator>().ConvertAll(a => a.gameObject).FindAll(go => go.name == prefab + "(Clone)");
    }
}
