/*
 * Pushes a body sideways every frame with an impulse of size speed, caps its velocity at that
 * size, and reverses it on contact with a "tile_left" or "tile_right" object. isLeft true pushes
 * toward +x and false toward -x. The rotation is taken from rightRotation or leftRotation to
 * match, at start and after each reversal.
 */
using UnityEngine;

public class MosterLeftRightPhysics : MonoBehaviour {
    public float speed;
    public float leftRotation;
    public float rightRotation;
    public bool isLeft;

    private Rigidbody2D rigidbody_2D;

    // Use this for initialization
    void Start()
    {
        rigidbody_2D = gameObject.GetComponent<Rigidbody2D>();
        if (isLeft)
        {
            transform.rotation = new Quaternion(0.0f, rightRotation, 0.0f, transform.rotation.w);
        }
        else
        {
            transform.rotation = new Quaternion(0.0f, leftRotation, 0.0f, transform.rotation.w);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
        // set speed limit
        if (rigidbody_2D.velocity.magnitude > speed)
        {
            // Because each frame adds a full impulse, this cap is what keeps the speed from
            // growing.
            rigidbody_2D.velocity = rigidbody_2D.velocity.normalized * speed;
        }

        if (isLeft)
        {
            rigidbody_2D.AddForce(new Vector2(speed, 0.0f), ForceMode2D.Impulse);
        }
        else
            rigidbody_2D.AddForce(new Vector2(-speed, 0.0f), ForceMode2D.Impulse);
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag.Equals("tile_left") || coll.gameObject.tag.Equals("tile_right"))
        {
            // Contact with either tag flips the direction, so the tag itself doesn't pick the new
            // way.
            isLeft = !isLeft;

            if(isLeft)
            {
                transform.rotation = new Quaternion(0.0f, rightRotation, 0.0f, transform.rotation.w);
            }
            else
            {
                transform.rotation = new Quaternion(0.0f, leftRotation, 0.0f, transform.rotation.w);
            }


    }
    }
}
