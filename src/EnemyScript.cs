/*
 * Base enemy: Active raises isActive, and Die does nothing unless overridden.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
    public bool isActive;
    
    public virtual void Active() {
        isActive = true;
    }

    public virtual void Die() { 
    }


}
