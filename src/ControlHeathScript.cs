using UnityEngine;

/// <summary>
/// Counts hits on a boss part against heath. When the total reaches heath, heathControl runs once.
/// </summary>
public class ControlHeathScript : MonoBehaviour {

    public int heath;
    public System.Action<ControlHeathScript> heathControl;

    int numberBullet = 0;

    public void Hit(int numer) {

        if (numberBullet >= heath)
            return;

        numberBullet += numer;

        if (numberBullet >= heath) {
            heathControl(this);
        }
    }

    public bool IsDie() {
        return numberBullet >= heath;
    }
}
