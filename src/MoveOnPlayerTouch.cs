/*
 * Moves a body in one fixed direction while a "player"-tagged collider stays inside its trigger,
 * and stops when that collider leaves. Start maps the direction code to a unit vector. Each
 * physics step then moves the body by speed times the step length through MovePosition.
 */
using UnityEngine;

public class MoveOnPlayerTouch : MonoBehaviour {
    public const int UP = 0;
    public const int DOWN = 1;
    public const int LEFT = 2;
    public const int RIGHT = 3;
    public int direction;
    public float speed;

    private Vector3 directionValue;

    private Rigidbody2D rigidbody_2d;
    public bool isTouched;
   
    void Start()

    { rigidbody_2d = GetComponent<Rigidbody2D>();
        // A code outside 0 to 3 leaves directionValue at zero, so the body never moves.
        switch (direction)
    {
        case UP:
            directionValue = Vector3.up;
            break;
        case DOWN:
            directionValue = Vector3.down;
            break;
        case LEFT:
            directionValue = Vector3.left;
            break;
        case RIGHT:
            directionValue = Vector3.right;
            break;
    }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (isTouched)
        {
                // Example: speed 2 with a 0.02 s step moves the body 0.04 units per step.
                rigidbody_2d.MovePosition(rigidbody_2d.position + (Vector2)directionValue * speed * Time.fixedDeltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            isTouched = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            isTouched = false;
        }
    }
}
