/*
 * Makes the body kinematic while a "player"-tagged collider is inside its trigger, and makes it
 * dynamic again when that collider leaves. While the player is there, forces and gravity stop
 * acting on the body.
 */
using UnityEngine;

public class PhysicsKinematicOnTrigger : MonoBehaviour {

    private Rigidbody2D rigidbody_2d;

	// Use this for initialization
	void Start () {
        rigidbody_2d = GetComponent<Rigidbody2D>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag.Equals("player"))
        {
            rigidbody_2d.isKinematic = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("player"))
        {
            rigidbody_2d.isKinematic = false;
        }
    }
}
