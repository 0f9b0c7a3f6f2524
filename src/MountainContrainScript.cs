/*
 * Moves this object sideways against the main camera's horizontal movement, scaled by speed, which
 * gives a parallax effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class MountainContrainScript : MonoBehaviour
{
    [Range(0.0f,1.0f)]
	public float delta;

    private Vector3 lastCameraPos;

    public float speed = 1;

    void Start()
    {
        lastCameraPos = Camera.main.transform.position;
    }
    void FixedUpdate()
    {
        UpdateMountain();
        // This is stored after the move, so each step uses only the camera's movement since the
        // last step.
        lastCameraPos = Camera.main.transform.position;
    }
    private void UpdateMountain()
    {
        Vector3 cameraPos = Camera.main.transform.position;
        Vector3 change = cameraPos - lastCameraPos;
        // For example, if the camera moves +2 in x and speed is 0.5, the object moves by -1.
        change *= speed;

        Vector3 position = this.transform.position;
        position.x -= change.x;

        this.transform.position = position;
    }
    private void AddMountain(float positionX)
    {
       
    }
}
