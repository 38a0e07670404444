/*
 * When an object tagged "player" enters this trigger, it makes the linked Rigidbody2D
 * non-kinematic so physics starts moving the trap.
 */
using UnityEngine;

public class TrapActivator : MonoBehaviour {
    public Rigidbody2D rigidbody_2d;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D (Collider2D coll)
    {
        if (coll.gameObject.tag.Equals ("player")) {
            rigidbody_2d.isKinematic = false;
        }
    }
}
