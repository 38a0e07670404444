/*
 * Caps the Rigidbody2D's horizontal speed at maxSpeed every physics step, leaving vertical
 * velocity unchanged.
 */
using UnityEngine;

public class VehicleBehaviour : MonoBehaviour {
	public float maxSpeed;
	private Rigidbody2D rigidbody_2d;
	
	// Use this for initialization
	void Start () {
		rigidbody_2d = GetComponent<Rigidbody2D> ();
	}
	
	void FixedUpdate () {
		if (Mathf.Abs(rigidbody_2d.velocity.x) > maxSpeed) {
			rigidbody_2d.velocity = new Vector2(
				Mathf.Sign(rigidbody_2d.velocity.x) * maxSpeed, rigidbody_2d.velocity.y);
		}
	}
}
