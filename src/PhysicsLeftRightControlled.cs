/*
 * Drives a Rigidbody2D horizontally to leftPos or rightPos with MovePosition in FixedUpdate, so
 * the movement goes through the physics step. MoveLeft and MoveRight capture the body's position,
 * the target and the start time. Start must have run first so the rigidbody reference exists.
 */
using UnityEngine;

public class PhysicsLeftRightControlled : MonoBehaviour {
	public float speed = 1f;
	public float leftPos;
	public float rightPos;
	private float midPos;
	private int state;
	private Rigidbody2D rigidbody_2d;
	public const int MIDDLE = 0;
	public const int MOVE_LEFT = 1;
	public const int MOVE_RIGHT = 2;
	public bool isAutoMid;
	private bool isActive;
	
	private Vector2 startMarker;
	private Vector2 endMarker;
	private float startTime;
	private float journeyLength;
	
	// Use this for initialization
	void Start () {
		rigidbody_2d = GetComponent<Rigidbody2D> ();
		midPos = rigidbody_2d.position.x;
	}
	
	void FixedUpdate () {
		if (isActive) {
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			rigidbody_2d.MovePosition (Vector2.Lerp (startMarker, endMarker, fracJourney));
			if (fracJourney >= 1) {
				isActive = false;
			}
			
		}
	}
	
	public void MoveLeft() {
		startMarker = rigidbody_2d.position;
		endMarker = new Vector2(leftPos,
		                        rigidbody_2d.position.y);
		// Every call starts a fresh journey from the current position, so the speed stays the same
		// whatever the remaining distance.
		journeyLength = Vector2.Distance(startMarker, endMarker);
		startTime = Time.time;
		isActive = true;
	}
	
	public void MoveRight() {
		startMarker = rigidbody_2d.position;
		endMarker = new Vector2(rightPos,
		                        rigidbody_2d.position.y);
		journeyLength = Vector2.Distance(startMarker, endMarker);
		startTime = Time.time;
		isActive = true;
	}
}
