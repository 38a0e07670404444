/*
 * Moves a Rigidbody2D up, down or to a middle height using forces and gravity rather than
 * interpolation. MoveUp, MoveDown and MoveMid pick a state, make the body dynamic and activate it.
 * FixedUpdate then pushes the body up with impulses when rising, lets gravity pull it when
 * falling, stops at the target height and caps vertical speed. isUp keeps the last direction, so
 * MoveMid knows whether to fall or rise to midPos.
 */
using UnityEngine;

public class PhysicsUpDownControlled : MonoBehaviour {
	public float speed = 1f;
	public float topPos;
	public float bottomPos;
	public float midPos;
	public float forceValue;
	public bool isUp;
	private bool isActive;
	private Rigidbody2D rigidbody_2d;
	private const int IDLE = 0;
	private const int UP = 1;
	private const int DOWN = 2;
	private const int MID = 3;
	private int state;
	
	// Use this for initialization
	void Start () {
		rigidbody_2d = GetComponent<Rigidbody2D>();
		state = UP;
	}
	
	void FixedUpdate () {
		if (isActive) {
			switch(state) {
				case UP:
				rigidbody_2d.AddForce(new Vector2 (0, forceValue), ForceMode2D.Impulse);
				if (rigidbody_2d.position.y >= topPos) {
					isActive = false;
					// Each stop makes the body kinematic and still, holding it against gravity.
					rigidbody_2d.isKinematic = true;
					rigidbody_2d.velocity = new Vector2(0, 0);
					rigidbody_2d.position = new Vector2(rigidbody_2d.position.x, topPos);
				}
				break;
				
				case DOWN:
				if (rigidbody_2d.position.y <= bottomPos) {
					isActive = false;
					rigidbody_2d.isKinematic = true;
					rigidbody_2d.velocity = new Vector2(0, 0);
					rigidbody_2d.position = new Vector2(rigidbody_2d.position.x, bottomPos);
				}
				break;
				
				case MID:
				if (isUp) {
					if (rigidbody_2d.position.y <= midPos) {
					isActive = false;
					rigidbody_2d.isKinematic = true;
					rigidbody_2d.velocity = new Vector2(0, 0);
					rigidbody_2d.position = new Vector2(rigidbody_2d.position.x, midPos);
					}
				}
				else {
					rigidbody_2d.AddForce(new Vector2 (0, forceValue), ForceMode2D.Impulse);
					if (rigidbody_2d.position.y >= midPos) {
						isActive = false;
						rigidbody_2d.isKinematic = true;
						rigidbody_2d.velocity = new Vector2(0, 0);
						rigidbody_2d.position = new Vector2(rigidbody_2d.position.x, midPos);
					}
				}
				break;
			}
			
			// With speed 3 and velocity (0, -5), the result is (0, -3): the direction of vertical
			// motion is kept and horizontal velocity is set to zero.
			if (Mathf.Abs(rigidbody_2d.velocity.y) > speed) {
				rigidbody_2d.velocity = new Vector2 (0,
				                                     rigidbody_2d.velocity.normalized.y * speed);
			}
		}
	}
	
	public void MoveUp() {
		isUp = true;
		state = UP;
		rigidbody_2d.isKinematic = false;
		isActive = true;
	}
	
	public void MoveDown() {
		isUp = false;
		state = DOWN;
		rigidbody_2d.isKinematic = false;
		isActive = true;
	}
	
	public void MoveMid ()
	{
		state = MID;
		rigidbody_2d.isKinematic = false;
		isActive = true;
	}
}
