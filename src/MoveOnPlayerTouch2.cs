/*
 * Maps a direction code to a unit vector at start. While a "player"-tagged object stays in
 * physical contact, it shifts the transform by speed times the step length each physics step.
 */
using UnityEngine;

public class MoveOnPlayerTouch2 : MonoBehaviour {
    public const int UP = 0;
    public const int DOWN = 1;
    public const int LEFT = 2;
    public const int RIGHT = 3;
    public int direction;
    public float speed;

    private Vector3 directionValue;

    public bool isTouched;
   
    // Use this for initialization
    void Start()

    {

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

    void FixedUpdate()
    {
        if (isTouched)
        {
            // Translate uses the object's own axes by default, so a rotated object moves along its
            // rotated up or right.
            transform.Translate(directionValue * speed *Time.fixedDeltaTime);
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            isTouched = true;
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            isTouched = false;
        }
    }
}
