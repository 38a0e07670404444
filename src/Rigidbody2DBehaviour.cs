/*
 * Can set a custom center of mass at start. Touching a "tile_top" object makes the body dynamic,
 * and leaving contact with a "platform" object makes it kinematic.
 */
using UnityEngine;

public class Rigidbody2DBehaviour : MonoBehaviour {

    public Vector2 center_of_mass;
    public bool changeCenterOfMass;

    private Rigidbody2D rigidbody_2d;

	// Use this for initialization
	void Start () {
        rigidbody_2d = GetComponent<Rigidbody2D>();

            if (changeCenterOfMass)
        {
            // Moving the center of mass changes the point where gravity acts, and so how the body
            // tips and balances.
            GetComponent<Rigidbody2D>().centerOfMass = center_of_mass;
        }
	}

    // Update is called once per frame
    void Update () {
	
	}

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag.Equals("tile_top"))
        {
            rigidbody_2d.isKinematic = false;
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        if(coll.gameObject.tag.Equals("platform"))
        {
            rigidbody_2d.isKinematic = true;
        }
    }

}
