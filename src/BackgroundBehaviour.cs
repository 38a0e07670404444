/*
 * Each physics step, shifts this object along its own x axis by the camera's x change times speed;
 * Start seeds the baseline so the first step counts only real travel.
 */
using UnityEngine;

public class BackgroundBehaviour : MonoBehaviour
{

    public float leftPos;
    public float RightPos;
    /// <summary>
    /// Must be assigned before Start, which reads it.
    /// </summary>
    public Transform cameraTransform;

    //Background, Left,Right position
    //The camera dictandce, moved between two frame
    private float cameraMoveDictance;
    //Camera's last position
    private float cameraLastPos;

    /// <summary>
    /// With speed 0.5, a camera move of 2 units shifts the background 1 unit.
    /// </summary>
    public float speed = 1f;//Background move speed

    void Start()
    {
        //Get camera's position at start
        cameraLastPos = cameraTransform.position.x;
    }

    void FixedUpdate()
    {
        //Get the cameara move dictance from last frame
        cameraMoveDictance = cameraTransform.position.x - cameraLastPos;
        if (cameraMoveDictance != 0.0f)
        {
            //Move the background with the camera, scaled by speed
            transform.Translate(Vector3.right * (cameraMoveDictance * speed));
        }
        //update last camara position
        cameraLastPos = cameraTransform.position.x;
    }
}
