/*
 * Records which "platform"-tagged object the body touches and clears it when contact ends.
 * Meanwhile, every physics step sets the body's rotation to 90 degrees.
 */
using UnityEngine;

public class PlatformInteractable : MonoBehaviour {

    private bool isOnPlatform;
    private Transform platform;
    private Rigidbody2D rigidbody_2d;

	// Use this for initialization
	void Start () {
        rigidbody_2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate () {
     
            // MoveRotation applies this angle within the physics step, so any tilt from collisions
            // is undone each step.
            rigidbody_2d.MoveRotation(90);
            

    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag.Equals("platform"))
        {
            isOnPlatform = true;
            platform = coll.gameObject.transform;
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        if(coll.gameObject.tag.Equals("platform"))
        {
            isOnPlatform = false;
            platform = null;
          }
    }

}
