/*
 * Places the object on a circle of radius around (target_x, target_y) based on elapsed time,
 * making one lap every orbitTime seconds. positionInDegree sets the starting angle, measured from
 * the top.
 */
using UnityEngine;

public class RotateAroundBehaviour : MonoBehaviour {

    public float target_x;
    public float target_y;
    public float radius;
    public float orbitTime;
    public float positionInDegree;
    public bool isClockWise;

    private float m;
    private float angle;
    private float elapsedTime;

	// Use this for initialization
	void Start () {
        if(isClockWise)
        {
            m = 360f;
        }
        else
        {
            m = -360f;
        }

        // Example: 90 degrees with an orbitTime of 4 starts the clock at 1 s, a quarter lap in.
        elapsedTime = positionInDegree / 360f * orbitTime;
    }
	
	// Update is called once per frame
	void FixedUpdate () {

        elapsedTime += Time.fixedDeltaTime;
        angle = (elapsedTime / orbitTime) * m * Mathf.Deg2Rad;

        // An angle of 0 gives sin 0 and cos 1, the point straight above the center; a positive m
        // moves x toward + first, which is clockwise.
        transform.position = new Vector3((target_x + (Mathf.Sin(angle) * radius)), (target_y + (Mathf.Cos(angle) * radius)), transform.position.z);

        if (elapsedTime >= orbitTime)
        {
            elapsedTime -= orbitTime;
        }
    }
}
