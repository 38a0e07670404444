/*
 * Keeps a body still until an object named "player" collides with it, then pushes it sideways
 * every physics step at capped speed. Hitting a "tile_left" object sends it toward -x, and hitting
 * a "tile_right" object sends it toward +x.
 */
using UnityEngine;

public class MoveLeftRightPhysic : MonoBehaviour {

    public float speed;
    public bool isLeft;
    public bool isActive;

    private Rigidbody2D rigidbody_2D;

    // Use this for initialization
    void Start () {
        // This overrides any value set in the inspector, so only the player's collision can start
        // the motion.
        isActive = false;
        rigidbody_2D = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate () {
        if (isActive)
        {
            // set speed limit
            if (rigidbody_2D.velocity.magnitude > speed)
            {
                rigidbody_2D.velocity = rigidbody_2D.velocity.normalized * speed;
            }

            if (isLeft)
            {
                rigidbody_2D.AddForce(new Vector2(-speed, 0.0f), ForceMode2D.Impulse);
            }
            else
                rigidbody_2D.AddForce(new Vector2(speed, 0.0f), ForceMode2D.Impulse);
        }
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag.Equals("tile_left"))
        {
            isLeft = true;
        }
        if(coll.gameObject.tag.Equals("tile_right"))
        {
            isLeft = false;
        }

        if(coll.gameObject.name.Equals("player"))
        {
            isActive = true;
        }
    }
}
