/*
 * Drives a body back and forth with a small sideways impulse every frame, capping its speed at
 * speed. Passing leftPos sets isLeft, which pushes toward +x; passing rightPos clears it, which
 * pushes toward -x. In this way the body turns around at each bound.
 */
using UnityEngine;

public class MonsterMoveLeftRightPhysics : MonoBehaviour {

    public float speed;
    public bool isLeft;
    public float leftRotation;
    public float rightRotation;
    public float leftPos;
    public float rightPos;
    private Rigidbody2D rigidbody_2D;

    // Use this for initialization
    void Start () {
        rigidbody_2D = gameObject.GetComponent<Rigidbody2D>();
    }
	
	// Update is called once per frame
	void Update () {
        if (rigidbody_2D.velocity.magnitude > speed)
        {
            // Scales the velocity down to exactly speed while keeping its direction.
            rigidbody_2D.velocity = rigidbody_2D.velocity.normalized * speed;
        }

                // left
        if(transform.position.x < leftPos)
        {
            isLeft = true;
            transform.rotation = new Quaternion(0.0f, 180.0f, 0.0f, transform.rotation.w);
    }
        if(transform.position.x > rightPos)
        {
            isLeft = false;
            transform.rotation = new Quaternion(0.0f, 0.0f, 0.0f, transform.rotation.w);
        }
        if (isLeft)
        {
            rigidbody_2D.AddForce(new Vector2(0.3f, 0.0f), ForceMode2D.Impulse);
        }
        else
        {
            rigidbody_2D.AddForce(new Vector2(-0.3f, 0.0f), ForceMode2D.Impulse);
        }

    }
}
