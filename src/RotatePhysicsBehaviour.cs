using UnityEngine;

public class RotatePhysicsBehaviour : MonoBehaviour {

    //The time duration of the whole rotation 
    public float rotationTime;
    //The time elapsed in the current rotation 
    private float elapsedTime;

    //Target angle
    private float angle;

    private Rigidbody2D rigidbody_2d;
    public bool isRight;
	// Use this for initialization
	void Start () {

        rigidbody_2d = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        //Calculate elapsed time and degree
        elapsedTime += Time.fixedDeltaTime;
        angle = (elapsedTime / rotationTime) * 360f;

        if(isRight)
        {
            angle *= -1f;
        }
        
        // Rotate the body

        rigidbody_2d.MoveRotation(angle);

        //Reset when a full rotation is completed

        if (elapsedTime >= rotationTime)
        {
            elapsedTime -= rotationTime;
        }
	}
}
