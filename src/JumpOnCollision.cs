/*
 * Pushes the object upward by jumpForce whenever it collides with an object tagged tag_jump, and
 * tilts it to downRotation while falling and to upRotation otherwise.
 */
using UnityEngine;

public class JumpOnCollision : MonoBehaviour {

	public float jumpForce;
	public float upRotation;
	public float downRotation;
	public string tag_jump;
	private Rigidbody2D rigidbody_2D;

	// Use this for initialization
	void Start () {
		rigidbody_2D = gameObject.GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (rigidbody_2D.velocity.y < 0) {
			transform.rotation = Quaternion.Euler (new Vector3(0, 0, downRotation));
		} else {
			transform.rotation = Quaternion.Euler (new Vector3(0, 0, upRotation));
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag.Equals (tag_jump)) {
			rigidbody_2D.AddForce (new Vector2 (0, jumpForce));
		}
	}
}
