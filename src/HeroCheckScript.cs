using UnityEngine;

/// <summary>
/// The hero's hit box, on the object named HeroCheck. The enemies hurt the hero only once it has started.
/// </summary>
public class HeroCheckScript : MonoBehaviour {

    void Start() {
        HeroInfo.IsReadly = true;
        HeroInfo.IsDie = false;
    }

    public void Die(bool isFall) {
        HeroInfo.IsDie = true;
    }
}
