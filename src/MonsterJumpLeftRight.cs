/*
 * Makes a monster hop back and forth between the x bounds left and right. Each contact with a
 * "tile_top" object pushes it up and sideways in its current direction. Update caps horizontal
 * speed at 8, and past a bound it flips direction and turns to face the other way.
 */
using UnityEngine;

public class MonsterJumpLeftRight : MonoBehaviour
{
    public float left;
    public float right;
    public float leftRotation;
    public float rightRotation;
    public float jumpForceX;
    public float jumpForceY;
    public bool isLeftDirection;

    private Rigidbody2D rigidbody_2D;

    void Start()
    {
        rigidbody_2D = gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if(rigidbody_2D.velocity.x > 8 || rigidbody_2D.velocity.x < -8)
        {
            // Mathf.Sign keeps the direction: an x velocity of -11 becomes -8.
            rigidbody_2D.velocity = new Vector2(Mathf.Sign(rigidbody_2D.velocity.x) * 8, rigidbody_2D.velocity.y);
        }

        if (transform.position.x < left)
        {
            isLeftDirection = false;
            // Zeroing the x velocity at the bound stops further drift outward before the next hop
            // goes the other way.
            rigidbody_2D.velocity = new Vector2(0, rigidbody_2D.velocity.y);
            transform.rotation = Quaternion.Euler(new Vector3(0, rightRotation, 0));
        }
        else if (transform.position.x > right)
        {
            isLeftDirection = true;
            rigidbody_2D.velocity = new Vector2(0, rigidbody_2D.velocity.y);
            transform.rotation = Quaternion.Euler(new Vector3(0, leftRotation, 0));
        }

        
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag.Equals("tile_top"))
        {
            if (isLeftDirection)
            {
                rigidbody_2D.AddForce(new Vector2(-jumpForceX, jumpForceY) , ForceMode2D.Force);
            }
            else
                rigidbody_2D.AddForce(new Vector2(jumpForceX, jumpForceY), ForceMode2D.Force);
        }
    }
}
