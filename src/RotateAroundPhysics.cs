/*
 * Moves a body around the circle of radius centered on (target_x, target_y), making one lap every
 * orbitTime seconds and starting positionInDegree degrees from the top. Each physics step derives
 * the angle from elapsed time and sends the body there through MovePosition, so it still interacts
 * with the bodies it meets.
 */
using UnityEngine;

public class RotateAroundPhysics : MonoBehaviour {

    public float target_x;
    public float target_y;
    public float radius;
    public float orbitTime;
    public float positionInDegree;
    public bool isClockWise;

    private Rigidbody2D rigidbody_2d;
    private float angle;
    private float degree;
    private float elapsedTime;

	// Use this for initialization
	void Start () {
        rigidbody_2d = GetComponent<Rigidbody2D>();
        if(isClockWise)
        {
            degree = 360f ;
        }
        else
        {
            degree = -360f ;
        }

        elapsedTime = positionInDegree / 360f * orbitTime;
    }
	
	// Update is called once per frame
	void FixedUpdate ()
    {
         elapsedTime += Time.fixedDeltaTime;

        // Example: with an orbitTime of 8, after 2 s the angle is a quarter of ±360 degrees,
        // converted to radians.
        angle = (elapsedTime / orbitTime) * degree * Mathf.Deg2Rad;

        rigidbody_2d.MovePosition(new Vector2((target_x + (Mathf.Sin(angle) * radius)), (target_y + (Mathf.Cos(angle) * radius))));

        // Subtracting a whole lap keeps elapsedTime inside one orbit without skipping the leftover
        // time.
        if(elapsedTime >= orbitTime)
        {
            elapsedTime -= orbitTime;
        }
	}
}
